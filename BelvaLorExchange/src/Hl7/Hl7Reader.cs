namespace BelvaLor.Exchange.Hl7
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Text;

  using BelvaLor.Info;
  using BelvaLor.Utils;

  using Kernel.Settings;

  /// <summary>
  /// Einlesen von HL7-Dateien mit PatientEnstammdaten
  /// </summary>
  /// <example>
  ///  HL7-Datei lesen und HL7-Benutzen des Readers
  ///  <code>
  ///  string filename = @"C:\temp\Testdatei.hl7";
  ///  Hl7Reader reader = new Hl7Reader(filename, receivingApplication, Hl7FileEncoding.UTF8);
  ///  int sizeCm = reader.GroesseCm;
  /// </code>
  /// </example>
  public class Hl7Reader
  {
    /// <summary>
    /// für optionale Filterung der Receiving Application auf einen definierten Wert (MSH-5)
    /// </summary>
    public readonly string ReceivingApplication = null!;
  

    /// <summary>
    /// Gefundene Messgröße.
    /// </summary>
    public int GroesseCm { get; private set; }

    /// <summary>
    /// Gefundene Messgewicht.
    /// </summary>
    public double GewichtKg { get; private set; }

    /// <summary>
    /// Dateiname
    /// </summary>
    public string Filename { get; private set; } = null!;

    /// <summary>
    /// Patientennummer
    /// </summary>
    public string Patientennummer { get; private set; } = string.Empty;

    /// <summary>
    /// Name.
    /// </summary>
    public string Name { get; private set; } = string.Empty;

    /// <summary>
    /// Vorname
    /// </summary>
    public string Vorname { get; private set; } = string.Empty;

    /// <summary>
    /// Falllnummer
    /// </summary>
    public string Fallnummer { get; private set; } = string.Empty;

    /// <summary>
    /// Geburtsdatum
    /// </summary>
    public DateTime Geburtsdatum { get; private set; } = DateTime.MinValue;

    /// <summary>
    /// Titel
    /// </summary>
    public string Titel { get; private set; } = string.Empty;

    /// <summary>
    /// Wongort.
    /// </summary>
    public string Wohnort { get; private set; } = string.Empty;

    /// <summary>
    /// Postleitzah.
    /// </summary>
    public string Postleitzahl { get; private set; } = string.Empty;

    /// <summary>
    /// Straße.
    /// </summary>
    public string Strasse { get; private set; } = string.Empty;

    /// <summary>
    /// Land.
    /// </summary>
    public string Land { get; private set; } = string.Empty;

    /// <summary>
    /// Geschlecht.
    /// </summary>
    public SexEnum Geschlecht { get; private set; } = SexEnum.Unknown;

    /// <summary>
    /// Behandelnder Arzt.
    /// </summary>
    public string BehandelnderArzt { get; private set; } = string.Empty;

    /// <summary>
    /// String-Encoder.
    /// </summary>
    private Encoding _encoding = Encoding.GetEncoding(1252);

    /// <summary>
    /// Initialisiert eine Instanz der <see cref="Hl7Reader"/> Klasse.
    /// </summary>
    /// <param name="filename">HL7-Datei</param>
    /// <param name="receivingApplication">für optionale Filterung der Receiving Application auf einen definierten Wert (MSH-5)</param>
    /// <param name="hl7FileEncoding">Filenencoding</param>
    public Hl7Reader(string filename, string receivingApplication, Hl7FileEncoding hl7FileEncoding)
    {
      // Null and empty file names are both rejected here, so the file check below always gets a
      // non-empty path.
      if (string.IsNullOrEmpty(filename))
      {
        throw new ArgumentNullException("filename");
      }

      if (!File.Exists(filename))
      {
        throw new FileNotFoundException("HL7-Datei nicht gefunden.", filename);
      }

      Filename = filename;
      ReceivingApplication = receivingApplication;

      // Any encoding value other than Utf8 falls back to code page 1252, the same encoding the
      // field starts with.
      if (Hl7FileEncoding.UTF8 == hl7FileEncoding)
      {
        _encoding = System.Text.Encoding.UTF8;
      }
      else
      {
        _encoding = System.Text.Encoding.GetEncoding(1252);
      }

      // All properties are filled while the constructor runs; once it returns the reader holds no
      // open file.
      this.analyzeFile();
    }

    /// <summary>
    /// Prüft die Datei auf das Vorhandensein der nötigen Daten eines Patienten.
    /// </summary>
    /// <returns>Gibt true zurück wenn die Datei alle Pflichtdaten enthält.</returns>
    public bool IsValid()
    {
      if (isEmpty(Patientennummer))
      {
        return false;
      }

      if (isEmpty(Name))
      {
        return false;
      }

      if (isEmpty(Vorname))
      {
        return false;
      }

      // DateTime.MinValue is the "not found" marker, so a real birth date of that day would be
      // taken as missing.
      if (DateTime.MinValue == Geburtsdatum)
      {
        return false;
      }

      // Fails when no PID line was read or its PID-8 holds no male or female code.
      if (SexEnum.Unknown == Geschlecht)
      {
        return false;
      }

      // Unlike the GDT reader, an HL7 file also needs a case number from PV1-19 to be valid.
      if (isEmpty(Fallnummer))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Prüft einen String auf inhaltslosigkeit.
    /// </summary>
    /// <param name="field">String.</param>
    /// <returns>true wenn der übergebene String keinen Inhalt hat.</returns>
    private bool isEmpty(string field)
    {
      return Converter.IsNullOrEmpty(field);
    }

    /// <summary>
    /// Datei nach HL7-Segmenten durchsuchen und Daten extrahieren
    /// </summary>
    private void analyzeFile()
    {
      using StreamReader reader = new(Filename, _encoding, true);
      // Only the first line decides: it must be an MSH segment for the configured receiving
      // application with a listed ADT type, or reading stops.
      bool isSupported = false;
      int lineCount = 0;
      
      while (reader.Peek() >= 0)
      {
        lineCount++;

        // Each segment is split on '|' alone; apart from PID, which is padded, a line without
        // enough fields throws ArgumentOutOfRangeException at the index lookup below.
        List<string> dissected = dissect(reader.ReadLine());

        switch (dissected[0].ToUpper())
        {
          case "MSH":
            // Index 4 is MSH-5 because the MSH field separator itself counts as MSH-1 and is not a
            // split result.
            string receivingApplication = dissected[4];
            string messageType = string.Join("^", dissected[8].ToUpper().Split('^').Take(2));
            // The comparison calls ToUpper on ReceivingApplication, so a null filter value throws
            // here; the match ignores case.
            if (receivingApplication.ToUpper() == ReceivingApplication.ToUpper() && isExpectedAdtRequest(messageType))
            {
              isSupported = true;
            }

            break;

          case "PID":
            while (dissected.Count < 12)
            {
              dissected.Add(string.Empty);
            }

            Patientennummer = dissected[2];
            // PID-5 as "Name^Vorname"; a name without '^' throws on parsedName[1].
            string[] parsedName = dissected[5].Split('^');
            Name = parsedName[0];
            Vorname = parsedName[1];
            Geburtsdatum = toDateTime(dissected[7]);
            Geschlecht = getGender(dissected[8].ToUpper());
            // PID-11 is split on "^^" first, e.g. "Street 1^^Town^^12345^DE" gives street, town
            // and "12345^DE", which is split again on '^'.
            Strasse = getValue(dissected[11], 0, ["^^"]);
            Wohnort = getValue(dissected[11], 1, ["^^"]);
            string plzLand = getValue(dissected[11], 2, ["^^"]);
            Postleitzahl = getValue(plzLand, 0, ["^"]);
            Land = getValue(plzLand, 1, ["^"]);
            // Country is cut to at most three characters, e.g. "DEU " stays "DEU" and "Germany"
            // becomes "Ger".
            if (Land.Length >= 3)
            {
              // DIN 5008 max. 3 Zeichen
              Land = Land.Substring(0, 3).Trim();
            }
          
            break;

          case "PV1":
            string referringDoctor = dissected[7];
            // PV1-7 split on "^^^": part 1 is taken as the title, part 0 holds "x^lastname^id",
            // split again on '^'.
            string providerTitle = getValue(referringDoctor, 1, ["^^^"]);
            string providerFirstname = getValue(referringDoctor, 0, ["^^^"]);
            string providerLastName = getValue(providerFirstname, 1, ["^"]);
            string providerId = getValue(providerFirstname, 2, ["^"]);
            // Trim removes the spaces left over when title or id are empty.
            BehandelnderArzt = (providerTitle + " " + providerId + " " + providerLastName).Trim();
            Fallnummer = dissected[19];
            break;

          case "OBX":
            // Only OBX lines whose unit field (index 6) is "CM" set the height; weight is never
            // read from HL7, so GewichtKg stays 0.
            if (dissected[6].ToUpper() == "CM")
            {
              string height = dissected[5];
              GroesseCm = Converter.ToInt(height);
            }

            break;
        }

        // Abbruchbedingung nach Auswertung der erste Zeile
        if (!isSupported && lineCount > 0)
        {
          break;
        }
      }

      reader.Close();
    }

    private static bool isExpectedAdtRequest(string messageType)
    {
      // Contains is case-sensitive, which is why the caller upper-cases the message type first.
      HashSet<string> adtA01Types =
      [
        "ADT^A01", "ADT^A02", "ADT^A03", "ADT^A04", "ADT^A05", "ADT^A06", "ADT^A07", "ADT^A08", "ADT^A11", "ADT^A31"
      ];

      return adtA01Types.Contains(messageType);
    }

    private static SexEnum getGender(string gender)
    {
      // Both "F" and the German "W" mean female and "M" male; every other code, including empty,
      // stays Unknown.
      if (gender.ToUpper() == "F" || gender.ToUpper() == "W")
      {
        return SexEnum.Female;
      }

      return gender.ToUpper() == "M" ? SexEnum.Male : SexEnum.Unknown;
    }

    /// <summary>
    /// Wert nach Splittung holen.
    /// </summary>
    /// <param name="line">Eingabezeile.</param>
    /// <param name="index">Index.</param>
    /// <param name="splitter">Splitter.</param>
    /// <returns>Wert oder leerstring wenn es ich nicht gefunden wurde.</returns>
    private static string getValue(string line, int index, string[] splitter)
    {
      // With StringSplitOptions.None, empty parts are kept, so index positions stay fixed even
      // when fields are empty.
      string[] split = line.Split(splitter, StringSplitOptions.None);
      string value = string.Empty;
      if (split.Length > index)
      {
        value = split[index];
      }

      return value;
    }

    /// <summary>
    /// Text in Datum konvertieren.
    /// </summary>
    /// <param name="text">Text.</param>
    /// <returns>Gibt ein DateTime eines Textes der in 'yyyyMMdd' wandelbar ist zurück.</returns>
    private static DateTime toDateTime(string text)
    {
      // Only the first eight characters are parsed, so "19800101120000" is accepted; text shorter
      // than eight characters or an invalid date throws.
      return DateTime.ParseExact(text.Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Zerlegung eines HL7-Segments nach '|'
    /// </summary>
    /// <param name="s1">Zu zerlegender String.</param>
    /// <returns>HL7-Segment als Array.</returns>
    private static List<string> dissect(string s1)
    {
      return Enumerable.Select(new[] { s1 }, s => s.Split('|')).FirstOrDefault().ToList();
    }
  }
}
