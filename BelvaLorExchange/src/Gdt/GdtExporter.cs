/*
 * Builds GDT text records, each a three-digit length, a four-digit record type, a payload and CR
 * LF, and writes them in code page 1252, either for one patient with one measurement or for a list
 * of patients. Every record goes through appendSatz, which adds its length to _dateilaenge. Each
 * export therefore builds all records twice. The first pass only sums the lengths into _fileSize,
 * and the second pass writes the file, so the 8100 header record can carry the total size.
 * createHeader, createPatient and createMeasure return strings and share _counter, _fileSize and
 * _dateilaenge, so these must be reset between passes.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using BelvaLor.BusinessLogic;
using BelvaLor.BusinessLogic.Percentile;
using BelvaLor.Core;
using BelvaLor.Core.Logging;
using BelvaLor.Info;

namespace BelvaLor.Exchange.Gdt
{
  /// <summary>
  /// K-GDT-Exporter (Version 2.10)
  /// </summary>
  public class GdtExporter : BaseExporter
  {
    #region Freigabedefinitionen

    /// <summary>
    /// Zeilenumbruch am Ende eines Satzes.
    /// </summary>
    private const string CRNL = "\r\n";

    /// <summary>
    /// Die minimale Satzlänge in Bytes zum absoluten Kennzeichen
    /// </summary>
    private const int MIN_LENGTH = 9;

    #endregion Freigabedefinitionen

    #region variable

    /// <summary>
    /// Der Dateiname.
    /// </summary>
    private string _fileNameWithoutExtension;

    /// <summary>
    /// Lokale Iterator-Variable.
    /// </summary>
    private uint _counter;

    /// <summary>
    /// Länge der einzelnen Dateien.
    /// </summary>
    private int _dateilaenge;

    /// <summary>
    /// Patienteninformationen für einen Einzelexport.
    /// </summary>
    private PatientInfo _patientInfo = null!;

    /// <summary>
    /// Messungsdaten für einen Einzelexport.
    /// </summary>
    private MeasureInfo _measureInfo = null!;

    /// <summary>
    /// Dateiname des Images für einen Einzelexport.
    /// </summary>
    private string? _imageFilename;

    /// <summary>
    /// String-Encoder.
    /// </summary>
    private readonly Encoding ENCODING = System.Text.Encoding.GetEncoding(1252);

    /// <summary>
    /// Größe der letzten Datei für Einzelexport.
    /// </summary>
    private int _fileSize;

    #endregion variable

    #region Events

    /// <inheritdoc/>
    public override event EventHandler OnPatientExportEvent = null!;

    /// <inheritdoc/>
    public override event EventHandler OnMeasurementExportEvent = null!;

    #endregion Events

    /// <summary>
    /// Patienten und Messungsdaten zu exportierung laden.
    /// </summary>
    /// <param name="patientInfo">Patient.</param>
    /// <param name="measureInfo">Messungen.</param>
    /// <param name="imageFilename">Dateiname des Images.</param>
    public void LoadExportPatientWithMeasure(PatientInfo patientInfo, MeasureInfo measureInfo, string imageFilename)
    {
      // The parameter names given to the exceptions are "Patient" and "Messung", not the C#
      // parameter names.
      if (patientInfo == null)
      {
        throw new ArgumentNullException("Patient");
      }

      if (measureInfo == null)
      {
        throw new ArgumentNullException("Messung");
      }

      // This class never clears these fields, so every later StartExport call on this instance
      // takes the single-patient path.
      _patientInfo = patientInfo;
      _measureInfo = measureInfo;
      _imageFilename = imageFilename;
    }
    /// <summary>
    /// Initialisiert eine neue Instanz der K_GDT_Export-Klasse
    /// </summary>
    /// <param name="fileNameWithoutExtension">filename without extension</param>
    public GdtExporter(string fileNameWithoutExtension)
    {
      // The multi-patient export appends ".001" to this name, while the single-patient export uses
      // it exactly as given.
      _fileNameWithoutExtension = fileNameWithoutExtension;
      _dateilaenge = 0;
    }

    /// <summary>
    /// Exportstart.
    /// </summary>
    /// <exception cref="BelvaLorException">Keine Patienten zum Export angegeben</exception>
    public override void StartExport()
    {
      // Both objects must be present; with only one of them set, the list export below runs
      // instead.
      if (_patientInfo != null && _measureInfo != null)
      {
        startPatientWithMeasureExport();
        return;
      }

      // The list is later cast to ArrayList in both passes.
      if (_PatientsToExport == null)
      {
        throw new BelvaLorException("No Patients to export!");
      }

      // A first pass adds up _dateilaenge so the 8100 header of the written file carries its size.
      _fileSize = 0;
      _dateilaenge = 0;
      _counter = 0;
      // In this pass the 8100 record holds "00000", and the written header uses the same
      // five-digit width, so the counted and written headers have equal length while the size has
      // at most five digits.
      this.createHeader();
      foreach (PatientInfo patient in (ArrayList)_PatientsToExport)
      {
        // Incrementing before createPatient numbers patients from 1, so a fallback ID reads
        // "BDC1", "BDC2" and so on, identically in both passes.
        _counter++;
        this.createPatient(patient);
      }

      // _dateilaenge now holds the byte total of header and all patients; createHeader reads it
      // from _fileSize during the write pass.
      _fileSize = _dateilaenge;
      // Resetting both values makes the write pass restart the count and produce the same BDC
      // numbers as the counting pass.
      _dateilaenge = 0;
      _counter = 0;
      Logger.Instance.Write("Export GDT-results to '" + _fileNameWithoutExtension + ".001'.");
      // The file is overwritten (append false) and encoded as Windows-1252, where each character
      // becomes one byte, so the character-based record lengths equal byte lengths.
      using (StreamWriter writer = new(_fileNameWithoutExtension + ".001", false, this.ENCODING))
      {
        writer.Write(this.createHeader());

        foreach (PatientInfo patient in (ArrayList)_PatientsToExport)
        {
          _counter++;

          // The event fires only in the write pass, once per patient, with the patient as sender
          // and before that patient's records are written.
          if (OnPatientExportEvent != null)
          {
            OnPatientExportEvent(patient, EventArgs.Empty);
          }

          writer.Write(this.createPatient(patient));
        }

        writer.Flush();
        writer.Close();
      }
    }

    /// <summary>
    /// Einzeldatei-Export-Beginn.
    /// </summary>
    private void startPatientWithMeasureExport()
    {
      // _counter is not reset here, so a fallback patient ID uses whatever value the instance
      // currently holds; both passes see the same value.
      _dateilaenge = 0;

      var sb = new StringBuilder();

      // This StringBuilder is never written; building it only fills _dateilaenge with the size of
      // the whole file.
      sb.Append(createHeader(6310));

      sb.Append(createPatient(_patientInfo));

      sb.Append(createMeasure(_patientInfo, _measureInfo));

      // _fileSize must be set before the second createHeader(6310) call so the 8100 record carries
      // the real size.
      _fileSize = _dateilaenge;

      _dateilaenge = 0;

      Logger.Instance.Write("Export GDT-results to '" + _fileNameWithoutExtension + "'.");
      // No extension is added here, unlike the ".001" of the list export.
      using (StreamWriter writer = new(_fileNameWithoutExtension, false, this.ENCODING))
      {
        writer.Write(this.createHeader(6310));

        writer.Write(this.createPatient(_patientInfo));

        writer.Write(this.createMeasure(_patientInfo, _measureInfo));

        writer.Flush();
        writer.Close();
      }
    }

    /// <summary>
    /// Erstellung des GDT-Headers für die Einzeldatei.
    /// </summary>
    /// <param name="satz">.</param>
    /// <returns>Datei-Header.</returns>
    private string createHeader(uint satz)
    {
      var sb = new StringBuilder();

      int satzart = 8000;
      // The record kind is padded to four digits; for 6310 the record is "013" + "8000" + "6310" +
      // CR LF, because 9 + 4 = 13.
      string satzNutzdaten = string.Format("{0:D4}", satz);
      int length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      satzart = 8100;
      // For example, a size of 1234 becomes "01234", giving a record length of 14.
      satzNutzdaten = string.Format("{0:D5}", _fileSize);
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      satzart = 9218;
      // The GDT version is written as a fixed five-character payload.
      satzNutzdaten = "02.10";
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      return sb.ToString();
    }

    /// <summary>
    /// Erstellung des GDT-Headers
    /// </summary>
    /// <returns>Datei-Header.</returns>
    private string createHeader()
    {
      // 6301 marks the multi-patient header; the single-patient export passes 6310 directly.
      return this.createHeader(6301);
    }

    /// <summary>
    /// Erstellung der GDT-Patient-Einträge.
    /// </summary>
    /// <param name="patientInfo">Patient.</param>
    /// <returns>Patienteninformations-Eintrag.</returns>
    private string createPatient(PatientInfo patientInfo)
    {
      var sb = new StringBuilder();

      int satzart = 3000;
      // The fallback ID is "BDC" plus the current _counter, and it applies only when no non-empty
      // GdtImportReference exists.
      string satzNutzdaten = "BDC" + _counter.ToString();
      if (patientInfo.GdtImportReference != null && 0 < patientInfo.GdtImportReference.Length)
      {
        satzNutzdaten = patientInfo.GdtImportReference;
      }

      int length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      satzart = 3101;
      satzNutzdaten = patientInfo.NAME;
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      satzart = 3102;
      satzNutzdaten = patientInfo.VORNAME;
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      satzart = 3103;
      // Day and month are padded to two digits and the year to four, giving an eight-character
      // DDMMYYYY payload, which is what GdtReader requires for 3103.
      satzNutzdaten = string.Format("{0:D2}{1:D2}{2:D4}", patientInfo.GEB_DATUM.Day, patientInfo.GEB_DATUM.Month, patientInfo.GEB_DATUM.Year);
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      // Titel optional
      if (patientInfo.TITEL != null && 0 < patientInfo.TITEL.Length)
      {
        satzart = 3104;
        satzNutzdaten = patientInfo.TITEL;
        length = MIN_LENGTH + satzNutzdaten.Length;
        this.appendSatz(sb, length, satzart, satzNutzdaten);
      }

      // Ort optional
      if (patientInfo.ORT != null && 0 < patientInfo.ORT.Length)
      {
        satzart = 3106;
        // The record is written only when ORT is non-empty; PLZ and ORT are joined by one space,
        // and GdtReader splits 3106 at the first space back into postcode and place.
        satzNutzdaten = patientInfo.PLZ + " " + patientInfo.ORT;
        length = MIN_LENGTH + satzNutzdaten.Length;
        this.appendSatz(sb, length, satzart, satzNutzdaten);
      }

      // Anschrift optional
      if (patientInfo.ANSCHRIFT != null && 0 < patientInfo.ANSCHRIFT.Length)
      {
        satzart = 3107;
        satzNutzdaten = patientInfo.ANSCHRIFT;
        length = MIN_LENGTH + satzNutzdaten.Length;
        this.appendSatz(sb, length, satzart, satzNutzdaten);
      }

      satzart = 3110;
      // Every value other than Male, including an unknown sex, is written as "2".
      satzNutzdaten = patientInfo.GESCHLECHT == SexEnum.Male ? "1" : "2";
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      satzart = 3622;
      // hier kann nur mit einem Punkt formatiert werden, ansonsten wird
      // beim lesen nicht die richtig Groesse erkannt
      satzNutzdaten = patientInfo.ST_GROESSE.ToString("N0") + ".00";
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      return sb.ToString();
    }

    /// <summary>
    /// Erstellung der GDT-Messungseinträge.
    /// </summary>
    /// <param name="patientInfo">Patient.</param>
    /// <param name="measureInfo">Messungen.</param>
    /// <returns>Messungseinträge.</returns>
    private string createMeasure(PatientInfo patientInfo, MeasureInfo measureInfo)
    {
      var sb = new StringBuilder();

      int satzart = 3623;
      // N2 gives two decimals in the current culture, and any comma becomes a dot; for example,
      // 72.5 with a German culture gives "72,50" and then "72.50".
      string satzNutzdaten = measureInfo.Gewicht.ToString("N2").Replace(',', '.');
      int length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      satzart = 6200;
      satzNutzdaten = string.Format("{0:D2}{1:D2}{2:D4}", measureInfo.Datum.Day, measureInfo.Datum.Month, measureInfo.Datum.Year);
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      satzart = 6201;
      // Hour, minute and second are each padded to two digits, giving HHMMSS with hours from 00 to
      // 23.
      satzNutzdaten = string.Format("{0:D2}{1:D2}{2:D2}", measureInfo.Datum.Hour, measureInfo.Datum.Minute, measureInfo.Datum.Second);
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      // Grundumsatz
      this.appendWert(sb, "BMR", "Grundumsatz", measureInfo.Bmr, "kcal", double.NaN, double.NaN);

      // BCM
      string hint = string.Empty;
      // Only LimitLow and LimitHigh of the returned setting are used; the hint filled through the
      // ref parameter is discarded.
      BarSettingInfo barSetting = BarHelper.GetBcmSettings(patientInfo.GESCHLECHT, measureInfo.Groesse, measureInfo.Age, measureInfo.Bcm, ref hint);
      this.appendWert(sb, "BCM", "aktive Körperzellmasse", measureInfo.Bcm, "kg", barSetting.LimitLow, barSetting.LimitHigh);

      // Zellanteil
      BarSettingInfo cellshareSetting = BarHelper.GetCellshareSettings(patientInfo.GESCHLECHT, measureInfo.Age, measureInfo.Zellanteil);
      // Übergabe der errechneten Zellanteil-Grenzen statt der gespeicherten aufgrund der alten Formel-Berechnungen.
      this.appendWert(sb, "Zellanteil", "Zellanteil", measureInfo.Zellanteil, "%", cellshareSetting.LimitLow, cellshareSetting.LimitHigh);

      // Phasenwinkel
      BarSettingInfo paSetting = BarHelper.GetPASettings(patientInfo.GESCHLECHT, measureInfo.PaRARB, measureInfo.Age, measureInfo.Bmi);
      // Each measurement value becomes an 8410/8411/8420 group, followed by unit and limit records
      // where these are present.
      this.appendWert(sb, "PA", "Phasenwinkel", measureInfo.PaRARB, "°", paSetting.LimitLow, paSetting.LimitHigh);

      // Extracelluläre Wasser:
      BarSettingInfo settingInfo = BarHelper.GetEcwSettings(patientInfo.GESCHLECHT, measureInfo.Age, measureInfo.EcwPercent);
      this.appendWert(sb, "ECW", "Extracelluläres Wasser", measureInfo.EcwPercent, "%", settingInfo.LimitLow, settingInfo.LimitHigh);

      // Fettmasse
      BarSettingInfo fmSetting = BarHelper.GetFMSettings(patientInfo, measureInfo.Age, measureInfo.Groesse, measureInfo.Fm);
      this.appendWert(sb, "FM", "Fettmasse", measureInfo.Fm, "kg", fmSetting.LimitLow, fmSetting.LimitHigh);

      // ECM/BCM-Quotient
      double value = 0.9;

      // The ECM/BCM reference stays 0.9 unless the age is 19 or less; then it is the P50 value for
      // sex and age.
      if (19 >= _measureInfo.Age)
      {
        int age = _measureInfo.Age;
        if (10 > age)
        {
          // Ages below 10 are raised to 10 before the lookup, so a measured age of 7 uses the
          // value for age 10.
          age = 10;
        }
        value = EcmDivBcm.GetP50(patientInfo.GESCHLECHT, age);
      }

      // The same reference value is passed as both lower and upper limit, so records 8461 and 8462
      // carry identical numbers.
      this.appendWert(sb, "ECM/BCM", "ECM/BCM Quotient", measureInfo.EcmDivBcm, string.Empty, value, value);

      // files im Kommunikations-Verzeichnis
      satzart = 6302;
      // The count 1 is padded to six digits, "000001", a record length of 15.
      satzNutzdaten = string.Format("{0:D6}", 1);
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      satzart = 6303;
      satzNutzdaten = "PDF";
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      satzart = 6304;
      satzNutzdaten = "Messergebnisse";
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      satzart = 6305;
      // This is the image file name stored by LoadExportPatientWithMeasure.
      satzNutzdaten = _imageFilename!;
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(sb, length, satzart, satzNutzdaten);

      return sb.ToString();
    }

    /// <summary>
    /// Messungswert für GDT-file aneigen.
    /// </summary>
    /// <param name="builder">Zeile.</param>
    /// <param name="ident">Kürzel.</param>
    /// <param name="bezeichnung">Bezeichnung.</param>
    /// <param name="wert">Wert.</param>
    /// <param name="einheit">Einheit.</param>
    /// <param name="untergrenze">Untergrenze.</param>
    /// <param name="obergenze">Obergrenze.</param>
    private void appendWert(StringBuilder builder, string ident, string bezeichnung, double wert, string einheit, double untergrenze, double obergenze)
    {
      // Identifier, name and value are always written; unit and limits are written only when
      // given.
      int satzart = 8410;
      string satzNutzdaten = ident;
      int length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(builder, length, satzart, satzNutzdaten);

      satzart = 8411;
      satzNutzdaten = bezeichnung;
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(builder, length, satzart, satzNutzdaten);

      satzart = 8420;
      // The format "0.00" rounds to two decimals in the current culture, and any comma becomes a
      // dot; for example, 5.678 gives "5.68".
      satzNutzdaten = string.Format("{0:0.00}", wert).Replace(',', '.');
      length = MIN_LENGTH + satzNutzdaten.Length;
      this.appendSatz(builder, length, satzart, satzNutzdaten);

      // Einheit optional
      if (einheit != null && 0 < einheit.Length)
      {
        satzart = 8421;
        satzNutzdaten = einheit;
        length = MIN_LENGTH + satzNutzdaten.Length;
        this.appendSatz(builder, length, satzart, satzNutzdaten);
      }

      // Untergrenze optional
      if (!double.IsNaN(untergrenze))
      {
        // Passing double.NaN, as the BMR call does, omits the lower-limit record.
        satzart = 8461;
        satzNutzdaten = string.Format("{0:0.00}", untergrenze).Replace(',', '.');
        length = MIN_LENGTH + satzNutzdaten.Length;
        this.appendSatz(builder, length, satzart, satzNutzdaten);
      }

      // Obergrenze optional
      if (!double.IsNaN(obergenze))
      {
        // Passing double.NaN omits the upper-limit record in the same way.
        satzart = 8462;
        satzNutzdaten = string.Format("{0:0.00}", obergenze).Replace(',', '.');
        length = MIN_LENGTH + satzNutzdaten.Length;
        this.appendSatz(builder, length, satzart, satzNutzdaten);
      }
    }

    /// <summary>
    /// Anhängung eines Datenfelds.
    /// </summary>
    /// <param name="builder">Zeile.</param>
    /// <param name="length">Gesamtlänge.</param>
    /// <param name="satzart">Satzart.</param>
    /// <param name="satz">Nutzinhalt.</param>
    private void appendSatz(StringBuilder builder, int length, int satzart, string satz)
    {
      // Callers pass length as MIN_LENGTH plus the payload length, and this running sum is what
      // both export paths copy into _fileSize.
      _dateilaenge += length;
      // For example, length 12, record type 6303 and payload "PDF" give "0126303PDF" followed by
      // CR LF, exactly 12 characters.
      builder.AppendFormat("{0:D3}{1:D4}{2}{3}", length, satzart, satz, CRNL);
    }
  }
}
