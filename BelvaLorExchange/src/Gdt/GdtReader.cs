using System;
using System.IO;
using System.Text;
using BelvaLor.Info;
using BelvaLor.Utils;

namespace BelvaLor.Exchange.Gdt
{
  /// <summary>
  /// Einlesen von GDT-Dateien mit PatientEnstammdaten
  /// (Version 3.0)
  /// </summary>
  /// <example>
  ///  GDT-Datei lesen und dessen Reader benutzen
  ///  <code>
  ///  string filename = @"C:\temp\Testdatei.gdt";
  ///  GdtReader reader = new GdtReader(filename);
  ///  int sizeCm = reader.GroesseCm;
  /// </code>
  /// </example>
  public class GdtReader
  {
    /// <summary>
    /// Gibt die minimale Zeilenlänge an (Länge + 4 Stellen Kennung).
    /// </summary>
    private const int MIN_LINE_LENGTH = 7;

    /// <summary>
    /// Dateiname mit Pfad.
    /// </summary>
    private string _filename = null!;

    /// <summary>
    /// Patientennummer.
    /// </summary>
    private string _patientenNummer = null!;

    /// <summary>
    /// Name.
    /// </summary>
    private string _name = null!;

    /// <summary>
    /// Vorname.
    /// </summary>
    private string _vorname = null!;

    /// <summary>
    /// Titel.
    /// </summary>
    private string _titel = null!;

    /// <summary>
    /// Wohnort.
    /// </summary>
    private string _wohnort = null!;

    /// <summary>
    /// Postleitzahl.
    /// </summary>
    private string _postleitzahl = null!;

    /// <summary>
    /// Straße.
    /// </summary>
    private string _strasse = null!;

    /// <summary>
    /// Größe in CM.
    /// </summary>
    private int _groesseCm = 0;

    /// <summary>
    /// Gewicht in KG.
    /// </summary>
    private double _gewichtKg = 0.0;

    /// <summary>
    /// String-Encoder.
    /// </summary>
    private readonly Encoding ENCODING = System.Text.Encoding.GetEncoding(1252);

    /// <summary>
    /// Geburtsdatum.
    /// </summary>
    private DateTime _geburtsdatum = DateTime.MinValue;

    /// <summary>
    /// Angegebenes Geschlecht.
    /// </summary>
    private SexEnum _geschlecht = SexEnum.Unknown;

    /// <summary>
    /// Patientennummer
    /// </summary>
    public String Patientennummer
    {
      get { return _patientenNummer; }
    }

    /// <summary>
    /// Name.
    /// </summary>
    public String Name
    {
      get { return _name; }
    }

    /// <summary>
    /// Vorname
    /// </summary>
    public String Vorname
    {
      get { return _vorname; }
    }

    /// <summary>
    /// Geburtsdatum
    /// </summary>
    public DateTime Geburtsdatum
    {
      get { return _geburtsdatum; }
    }

    /// <summary>
    /// Titel
    /// </summary>
    public String Titel
    {
      get { return _titel; }
    }

    /// <summary>
    /// Wongort.
    /// </summary>
    public String Wohnort
    {
      get { return _wohnort; }
    }

    /// <summary>
    /// Postleitzah.
    /// </summary>
    public String Postleitzahl
    {
      get { return _postleitzahl; }
    }

    /// <summary>
    /// Straße.
    /// </summary>
    public String Strasse
    {
      get { return _strasse; }
    }

    /// <summary>
    /// Geschlecht.
    /// </summary>
    public SexEnum Geschlecht
    {
      get { return _geschlecht; }
    }

    /// <summary>
    /// Gefundene Messgröße.
    /// </summary>
    public int GroesseCm
    {
      get { return _groesseCm; }
    }

    /// <summary>
    /// Gefundene Messgewicht.
    /// </summary>
    public double GewichtKg
    {
      get { return _gewichtKg; }
    }
    /// <summary>
    /// Initalisiert eine Instanz der <see cref="GdtReader"/> Klasse.
    /// </summary>
    /// <param name="filename">GDT-Datei</param>
    public GdtReader(string filename)
    {
      // Null and empty names are both rejected before the existence check.
      if (String.IsNullOrEmpty(filename))
        throw new ArgumentNullException("filename");
      if (!File.Exists(filename))
        throw new FileNotFoundException("GDT-Datei nicht gefunden.", filename);

      _filename = filename;
      analyzeFile();
    }

    /// <summary>
    /// Prüft die Datei auf das Vorhandensein der nötigen Daten eines Patienten.
    /// </summary>
    /// <returns>Gibt true zurück wenn die Datei alle Pflichtdaten enthält.</returns>
    public bool IsValid()
    {
      // Unlike the HL7 reader, no case number is required here.
      if (isEmpty(_patientenNummer))
        return false;
      if (isEmpty(_name))
        return false;
      if (isEmpty(_vorname))
        return false;
      // DateTime.MinValue marks a birth date that was not found or had the wrong length.
      if (_geburtsdatum == DateTime.MinValue)
        return false;
      // Unknown stays when 3110 is missing or not 1 or 2.
      if (_geschlecht == SexEnum.Unknown)
        return false;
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
    /// Datei nach GDT-Zeilen durchsuchen und Daten extrahieren
    /// </summary>
    private void analyzeFile()
    {
      using (StreamReader reader = new StreamReader(_filename, this.ENCODING, true))
      {
        bool isK_GDT_Datei = false;
        int lineCount = 0;
        while (reader.Peek() >= 0)
        {
          lineCount++;
          string line = reader.ReadLine();
          // ist eine GDT-Datei erste Zeile muss stimmen
          if (!isK_GDT_Datei && lineCount == 1)
          {
            isK_GDT_Datei = analyzeFirstLine(line);
          }
          else if (!isK_GDT_Datei && lineCount > 1)
            break;   // keine passende GDT-Datei
          else if (isK_GDT_Datei)
          {
            analyzeLine(line);
          }
        }
        reader.Close();
      }
    }

    /// <summary>
    /// Prüft ob der erste Satz unserer gewünschten Anwendung enspricht.
    /// </summary>
    /// <param name="line">Eingabezeile.</param>
    /// <returns>true wenn es sich um einen Steuerdatensatz der Software BelvaLor handelt.</returns>
    private bool analyzeFirstLine(string line)
    {
      // Überprüfung obe es sich um einen 8000 Steuerdatensatz handelt
      bool isK_GDT_Datei = checkSatzType(line);

      return isK_GDT_Datei;
    }

    /// <summary>
    /// Analysiert eine GDT-Zeile
    /// </summary>
    /// <param name="line">Zeile</param>
    private void analyzeLine(string line)
    {
      if (MIN_LINE_LENGTH > line.Length)
        return;
      // The record type sits at positions 3 to 6, after the three-digit length, e.g.
      // "0173101Meier" gives 3101.
      int satzart = Converter.ToInt32(line.Substring(3, 4));
      switch (satzart)
      {
        case 3000:
          // PatientenNummer
          _patientenNummer = getInhalt(line);
          break;
        case 3101:
          // Name
          _name = getInhalt(line);
          break;
        case 3102:
          // Vorname
          _vorname = getInhalt(line);
          break;
        case 3103:
          // Geburtsdatum
          string inhalt = getInhalt(line);
          // Only exactly eight characters DDMMYYYY are taken; an impossible date such as
          // "31022000" leaves the birth date unset.
          if (inhalt.Length == 8)
          {
            string tag = inhalt.Substring(0, 2);
            string monat = inhalt.Substring(2, 2);
            string jahr = inhalt.Substring(4, 4);
            int tagZahl = Converter.ToInt(tag);
            int monatZahl = Converter.ToInt(monat);
            int jahrZahl = Converter.ToInt(jahr);
            if (jahrZahl >= 1 && jahrZahl <= 9999 && monatZahl >= 1 && monatZahl <= 12
                && tagZahl >= 1 && tagZahl <= DateTime.DaysInMonth(jahrZahl, monatZahl))
              _geburtsdatum = new DateTime(jahrZahl, monatZahl, tagZahl);
          }
          break;
        case 3104:
          // Titel
          _titel = getInhalt(line);
          break;
        case 3106:
          // Wohnort + oder Stadt oder Ort
          string wohnort = getInhalt(line);
          // The text up to the first space counts as postal code, e.g. "12345 Berlin"; a leading
          // space or no space leaves the postal code unset.
          int index = wohnort.IndexOf(" ");
          if (0 < index)
          {
            _postleitzahl = wohnort.Substring(0, index);
            _wohnort = wohnort.Substring(index + 1, wohnort.Length - index - 1);
          }
          else
            _wohnort = wohnort;
          break;
        case 3107:
          // Straße mit Hausnummer
          _strasse = getInhalt(line);
          break;
        case 3110:
          // Geschlecht
          int geschlecht = Converter.ToInt(getInhalt(line));
          if (geschlecht == 1)
          {
            _geschlecht = SexEnum.Male;
          }
          else if (geschlecht == 2)
          {
            _geschlecht = SexEnum.Female;
          }
          break;
        case 3623:
          // Gewicht
          string gewicht = getInhalt(line);
          // The file always uses a point, so it is turned into the system separator before
          // converting, e.g. "72.50" becomes "72,50" under German settings.
          gewicht = getValueWithSystemComma(gewicht);
          _gewichtKg = Converter.ToDouble(gewicht);
          break;
        case 3622:
          // Größe
          string groesse = getInhalt(line);
          groesse = getValueWithSystemComma(groesse);
          // Height is cut down, not rounded, e.g. "180.90" gives 180.
          _groesseCm = (int)Converter.ToDouble(groesse);
          break;
      }
    }
    /// <summary>
    /// Inhalt holen.
    /// </summary>
    /// <param name="line">Eingabezeile.</param>
    /// <returns>Den Inhalt der Zeile.</returns>
    private string getInhalt(string line)
    {
      int rest = line.Length;
      rest -= MIN_LINE_LENGTH;
      // The content starts after the seven characters of length and type; a line with nothing
      // after them gives an empty string.
      if (MIN_LINE_LENGTH >= line.Length || 0 >= rest)
        return String.Empty;
      // The trailing CRLF was already removed by ReadLine, so the length field is not used here.
      return line.Substring(MIN_LINE_LENGTH, rest);
    }
    /// <summary>
    /// Austausch des Dezimaltrennzeichen seitens der Eingabetabelle auf aktuell installieres Trennzeichen.
    /// </summary>
    /// <param name="val">Wert.</param>
    /// <returns>Konvertierung des Dezimalwertes aus der Textdatei auf das hier im Programm verwendete Trennzeichen.</returns>
    private string getValueWithSystemComma(string val)
    {
      char comma = Sys.GetCommaSeperator();
      return val.Replace('.', comma);
    }
    /// <summary>
    /// Prüfung ob es sich um einen Steuerdatensatz von BelvaLor handelt.
    /// </summary>
    /// <param name="line">Eingabezeile.</param>
    /// <returns>true wenn es sich um einen Steuerdatensatz von BelvaLor handelt.</returns>
    private bool checkSatzType(string line)
    {
      // At least eleven characters are needed for the type and the first four content digits.
      if (11 > line.Length)
        return false;
      // Prüfung ob es sich um eine 8000
      int satzart = Converter.ToInt32(line.Substring(3, 4));
      if (8000 == satzart)
      {
        // Prüfung ob es sich um eine 6302
        int satzartK = Converter.ToInt32(line.Substring(MIN_LINE_LENGTH, 4));
        if (6302 == satzartK)
        {
          return true;
        }
      }
      return false;
    }
  }
}
