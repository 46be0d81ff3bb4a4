namespace BelvaLor.Exchange.Gdt
{
	/// <summary>
	/// Numeric field identifiers of GDT lines. The enum value equals the field code written in the
	/// line.
	/// </summary>
	public enum GdtFeldTypeEnum : int //Feldkennung
	{
		Satzidentifikation = 8000, //(Wiederholfeld)
		Satzlaenge = 8100, //(wiederholfeld)
		VersionGdt = 9218, //(wiederholfeld)

		// Patientendaten
		Patientennummer = 3000, //(wiederholfeld)

		NamePatient = 3101, // (wiederholfeld)
		VornamePatient = 3102, //(wiederholfeld)

		GeburtsdatumPatient = 3103, //(wiederholfeld)
		TitelPatient = 3104, //(wiederholfeld)
		WohnortPatient = 3106, //(wiederholfeld)
		StrassePatient = 3107, //(wiederholfeld)
		GeschlechtPatient = 3110, //(wiederholfeld)
		GroessePatient = 3622, //(wiederholfeld)
		GewichtPatient = 3623, //(wiederholfeld)
		MuttersprachePatient = 3628, //(wiederholfeld)

		// Messwerte
		MessungsDatum = 6200, //(wiederholfeld)
		MessungsUhrzeit = 6201, //(wiederholfeld)

		DateiArchivierungskenner = 6302, //(wiederholfeld)
		Dateiformat = 6303, //(wiederholfeld)
		Dateiinhalt = 6304, //(wiederholfeld)
		DateiVerweis = 6305, //(wiederholfeld)

		TestIdent = 8410, //(wiederholfeld)
		TestBezeichnung = 8411, //(wiederholfeld)

		TestErgebnisWert = 8420, //(wiederholfeld)
		TestEinheit = 8421, //(wiederholfeld)

		TestNormalwertUntergrenze = 8461, //(wiederholfeld)
		TestNormalwertObergrenze = 8462
	}
}
