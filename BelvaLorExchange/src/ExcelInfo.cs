/*
 * Turns one spreadsheet row (a DataRow) into a flat record of patient master data plus an optional
 * body measurement, with all parsing done in the constructor. Most columns are read through
 * getRow, which falls back to a default when a column is missing, and getExistingColumn, which
 * picks the first of several alternative column names. Numbers go through getFormatedNumber, which
 * normalises the decimal separator before converting. A measurement is assumed only when a
 * "Datum/Uhrzeit" column holds a date, and then height, weight and the RARF values must be
 * positive or an ArgumentException is thrown.
 */
using System;
using System.Data;
using BelvaLor.Info;
using BelvaLor.Utils;
using BelvaLor.BusinessLogic;

namespace BelvaLor.Exchange
{
	/// <summary>
	/// Messdatensätze aus Exceltabelle
	/// </summary>
	public class ExcelInfo
	{
    /// <summary>
    /// The row being parsed; getRow and getExistingColumn read from it and from its table's
    /// columns, so it must be set before either is called.
    /// </summary>
    private DataRow _row;
    /// <summary>
    /// True only when the table has a "Datum/Uhrzeit" column whose value is not DateTime.MinValue;
    /// it decides whether the measurement values are read and checked.
    /// </summary>
    public Boolean HasMeasurement
    {
      get;
      private set;
      
    }
    //patientendaten
    public Guid Pid
    {
      get;
      set;
    }
    public string Name
    {
      get;
      private set;
    }
    public string Firstname
    {
      get;
      private set;
    }
    public DateTime Birthdate
    {
      get;
      private set ;
    }
    /// <summary>
    /// Set only when the birthdate has to be derived and neither a birthdate nor "Alter bei
    /// Messung" is usable, so the "alter" column is read; in every other case it stays 0.
    /// </summary>
    public Int32 Age
    {
      get;
      private set;
    }
    public SexEnum Sex
    {
      get;
      private set;
    }
    public string Title
    {
      get;
      private set;
    }
    public string VersicherungsNr
    {
      get;
      private set;
    }
    public string Hausarzt
    {
      get;
      private set;
    }
    //Adressen
    public string Street
    {
      get;
      private set;
    }
    public string Postcode
    {
      get;
      private set;
    }
    public string City
    {
      get;
      private set;
    }
    public string Country
    {
      get;
      private set;
    }
    public string Language
    {
      get;
      private set;
    }
    public string Phone
    {
      get;
      private set;
    }
    public string Fax
    {
      get;
      private set;
    }
    public string Email
    {
      get;
      private set;
    }
    //weitere Daten
    private DateTime _aufDate;
    /// <summary>
    /// The setter maps DateTime.MinValue to the current time, so an unset date never stays at the
    /// minimum.
    /// </summary>
    public DateTime AufDate
    {
      get { return _aufDate; }
        set
        {
          if (DateTime.MinValue == value)
          {
            _aufDate = DateTime.Now;
          }
          else
          {
            _aufDate=value;
          }
        }
      
    }
    public bool HasDefibrilator
    {
      get;
      private set;
    }
    public bool HasHeartSch
    {
      get;
      private set;
    }
    public string Notice
    {
      get;
      private set;
    }

    //Messdatensatz
    private DateTime _measureDate;
    public DateTime MeasureDate
    {
      get { return _measureDate; }
      set { _measureDate = value; }
    }

    private Int32 _height_cm ;
    /// <summary>
    /// Größe
    /// </summary>
    public Int32 Height_cm
    {
      get { return _height_cm; }
      set { _height_cm = value; }
    }

    private Double _weight_kg;
    /// <summary>
    /// Gewicht
    /// </summary>
    public Double Weight_kg
    {
      get { return _weight_kg; }
      set { _weight_kg = value; }
    }

    #region measure Haupt Messwerte
    private int _rzRARF;
    /// <summary>
    /// Rz-Wert des Ganzkörpermesswertes
    /// </summary>
    public Int32 RzRARF
    {
      get { return _rzRARF; }
      set { _rzRARF = value; }
    }

    private int _xcRARF;
    /// <summary>
    /// Xc-Wert des Ganzkörpermesswertes
    /// </summary>
    public Int32 XcRARF
    {
      get { return _xcRARF; }
      set { _xcRARF = value; }
    }

    private UInt32 _rzRALA;
    /// <summary>
    /// Rz-Wert des Oberkörpermesswertes
    /// </summary>
    public UInt32 RzRALA
    {
      get { return _rzRALA; }
      set { _rzRALA = value; }
    }

    private UInt32 _xcRALA;
    /// <summary>
    /// Xc-Wert des Oberkörpermesswertes
    /// </summary>
    public UInt32 XcRALA
    {
      get { return _xcRALA; }
      set { _xcRALA = value; }
    }

    private int _rzRFLF;
    /// <summary>
    /// Rz-Wert des Unterkörpermesswertes
    /// </summary>
    public Int32 RzRFLF
    {
      get { return _rzRFLF; }
      set { _rzRFLF = value; }
    }

    private int _xcRFLF;
    /// <summary>
    /// Xc-Wert des Unterkörpermesswertes
    /// </summary>
    public Int32 XcRFLF
    {
      get { return _xcRFLF; }
      set { _xcRFLF = value; }
    }

    private UInt32 _rzLALF;
    /// <summary>
    /// Rz-Wert des Beine-Messwertes
    /// </summary>
    public UInt32 RzLALF
    {
      get { return _rzLALF; }
      set { _rzLALF = value; }
    }

    private UInt32 _xcLALF;
    /// <summary>
    /// Xc-Wert des Beine-Messwertes
    /// </summary>
    public UInt32 XcLALF
    {
      get { return _xcLALF; }
      set { _xcLALF = value; }
    }

    private Int32 _bellyLength;
    /// <summary>
    /// Bauchumfang in cm
    /// </summary>
    public Int32 BellyLength
    {
      get { return _bellyLength; }
      set { _bellyLength = value; }
    }

	  private string _measure_GUID;
	  /// <summary>
	  /// GUID des Messdatensatzes
	  /// </summary>
	  public string Measure_GUID
	  {
		  get { return _measure_GUID; }
		  set { _measure_GUID = value; }
	  }
    #endregion
	  /// <summary>
	  /// Notiz
	  /// </summary>
    public string Notiz
    {
      get;
      set;
    }

    /// <summary>
		/// Konstruktor
		/// </summary>
    /// <param name="row"></param>
    public ExcelInfo(DataRow row)
		{
      _measure_GUID = Guid.NewGuid().ToString();
      _row = row;

      #region Patient
      #region id
      // A missing Pid column or a value Converter.ToGuid cannot convert leaves Guid.Empty instead
      // of failing the row.
      try
      {
        Pid = Converter.ToGuid(row["Pid"]);
      }
      catch (Exception )
      {
        Pid = Guid.Empty;
      }
      //beim Export von Patient + Messung eine beliebige ID vergeben
      string midField="MID";
      // getRow returns the fresh Guid only when the MID column is missing; an existing MID that is
      // empty or equal to Guid.Empty is replaced by the check below.
      _measure_GUID = getRow(midField, Guid.NewGuid().ToString());
      //man kann nicht direkt mit ToGuid umwandeln,
      //deshalb ist eine neue Guid erlaubt
      if(string.IsNullOrEmpty(_measure_GUID)
        ||(_measure_GUID == Guid.Empty.ToString()))
      {
        _measure_GUID = Guid.NewGuid().ToString();
      }
      #endregion
      //PATIENT
      Name = Converter.ToString(row["name"]);
      Firstname = Converter.ToString(row["vorname"]);
      // Returns an empty string when neither column exists; indexing the row with it throws and
      // the catch below sets DateTime.MinValue.
      string birthdateField=getExistingColumn( new string[] { "Geburtsdatum", "geb-datum" });
      try
      {
        Birthdate = Converter.ToDateTime(row[birthdateField]);
        Int32 age = Info.Time.GetAge(Birthdate);
        // A birthdate that gives a negative age, for example one after today, is moved back a
        // century: 2030-05-01 becomes 1930-05-01.
        if (0 > age)
        {
          Birthdate = Birthdate.AddYears(-100);
        }
      }
      catch (Exception )
      {
        Birthdate = DateTime.MinValue;
      }
      HasMeasurement = true;

      string msrdateField= "Datum/Uhrzeit";
      if (!_row.Table.Columns.Contains(msrdateField))
      {
        HasMeasurement = false;
      }
      else
      { 
        _measureDate=Converter.ToDateTime(row[msrdateField]);
        if (DateTime.MinValue == _measureDate)
        {
          HasMeasurement = false;
        }
      }
      // Without a birthdate the age comes from "Alter bei Messung", then from "alter", and is
      // subtracted from the measurement date. Without a measurement there is no reference date, so
      // it throws. Example: measured 2015-03-10 at age 40 gives 1975-03-10.
      if (DateTime.MinValue == Birthdate)
      {
        if (!HasMeasurement)
        {
          throw new ArgumentException("Birthdate or Age excepted");
        }
        Int32 measureAge = Converter.ToInt32(getRow("Alter bei Messung", "0"));

        if(0>=measureAge )
        {
          // Direct indexing, so a missing alter column throws here rather than giving the
          // "Birthdate or Age" message.
          Age = Converter.ToInt32(row["alter"]);
          if(0>=Age)
          {
            throw new ArgumentException("Birthdate or Age excepted");
          }
          measureAge = Age;
        }
        Birthdate = _measureDate.AddYears(-1 * measureAge);
      }
      //geschlecht
      string stringSex=Converter.ToString(row["geschlecht"]).ToUpper();
      Int32 sex=0;
      // For numeric codes only 1 is male and every other number female; for text only "M" (any
      // case, because of ToUpper) is male, and anything else, including empty, is female.
      if (Int32.TryParse(stringSex, out sex))
      {
        Sex = (sex == 1 ? SexEnum.Male : SexEnum.Female);
      }
      else
      {
        Sex = ("M" == stringSex ? SexEnum.Male : SexEnum.Female);
      }

      //Versicherungsnr
      VersicherungsNr = getRow("VersicherungsNr", "");
      //Hausarzt
      Hausarzt = getRow("Hausarzt", "");
      
      Title = getRow("titel","");
      Postcode = getRow("plz", "");
      City = getRow("ort", "");
      string addressField=getExistingColumn(new string[] { "Strasse", "Straße" });
      string address = string.Empty;
      if (!string.IsNullOrEmpty(addressField))
      {
        address = getRow(addressField, "");

        string houseField = getExistingColumn(new string[] { "Hausnummer", "Hausnr", 
          "Hausnr." });
        if (!string.IsNullOrEmpty(houseField))
        {
          string house = getRow(houseField, "");
          address = string.Format("{0} {1}", address, house);
        }
      }
      // The anschrift column is used only when the combined string is empty, that is when no
      // street column exists, or the street is empty and no house-number column exists. An empty
      // street with a house number gives a space plus the number, which is not empty.
      if (string.IsNullOrEmpty(address))
      {
        address = getRow("anschrift", "");
      }
      Street = address.Trim();
      // These defaults apply only when the column is missing; an existing empty cell gives an
      // empty string.
      Country = getRow("land", "D");
      Language = getRow("sprache", "de-DE");
      Phone = getRow("telefon", "");
      Fax = getRow("fax", "");
      Email = getRow("email", "");
      //das Aufnahmedatum wird nicht eingelesen,
      //Sicherungskopien werden auch an einem anderen Tag erstellt
        AufDate = DateTime.Now;
      // A missing column counts as "0" before Converter.ToBool.
      HasDefibrilator= Converter.ToBool(getRow("Defibrilator", "0"));
      HasHeartSch = Converter.ToBool(getRow("HerzSchrittmacher", "0"));
      #endregion

      #region Messwerte
      // With none of the three columns, getRow fails on the empty name and returns "", which
      // getFormatedNumber turns into 0. The Int32 cast drops any fraction, so "175,6" becomes 175.
      string heightField= getExistingColumn(new string[] { "größe (cm)", "größe", "groesse"});
      _height_cm = (Int32)getFormatedNumber(getRow(heightField ,""));
      // A height rejected by PlausibilityChecker becomes 0, which is accepted when there is no
      // measurement but rejected by throwExpectedException when there is one.
      try
      {
        PlausibilityChecker.CheckHeight(_height_cm);
      }
      catch
      {
        _height_cm = 0;
      }
      if (HasMeasurement)
      {
        throwExpectedException(_height_cm, "Größe");
        // These columns are indexed directly, so each must exist when a measurement is present;
        // only height, weight and the two RARF values are checked for being positive.
        _weight_kg = getFormatedNumber(row["gewicht"]);
        throwExpectedException(_weight_kg, "Gewicht");
        _rzRARF = (Int32)getFormatedNumber(row["RARF Rz"]);
        throwExpectedException(_rzRARF, "RARF Rz");
        _xcRARF = (Int32)getFormatedNumber(row["RARF Xc"]);
        throwExpectedException(_xcRARF, "RARF Xc");
        _rzRALA = (UInt32)getFormatedNumber(row["RALA Rz"]);
        _xcRALA = (UInt32)getFormatedNumber(row["RALA Xc"]);
        _rzRFLF = (Int32)getFormatedNumber(row["RFLF Rz"]);
        _xcRFLF = (Int32)getFormatedNumber(row["RFLF Xc"]);
        _rzLALF = (UInt32)getFormatedNumber(row["LALF Rz"]);
        _xcLALF = (UInt32)getFormatedNumber(row["LALF Xc"]);
        // Bauchumfang is optional: a missing column is caught and gives 0.
        try
        {
          _bellyLength = (Int32)getFormatedNumber(row["Bauchumfang"]);
        }
        catch
        {
          _bellyLength = 0;
        }
        // Read only with a measurement; otherwise Notiz stays null.
        Notiz = getRow("Notiz", "");
      }
      #endregion
		}
    /// <summary>
    /// ersten Spaltennamen im Array finden und zurückgeben
    /// </summary>
    /// <param name="columns"></param>
    /// <returns></returns>
    private string getExistingColumn(string[] columns)
    {
      // Candidates are tried in array order, so earlier names win when several columns exist; an
      // empty string means none was found.
      foreach(string column in columns)
      {
        if (_row.Table.Columns.Contains(column))
        { 
          return column; 
        }
      }
      return string.Empty;
    }
    private void throwExpectedException(double val, string fieldName)
    {
      // Zero counts as invalid as well, so blank or unparsable values that became 0 are rejected.
      if (0 >= val)
      {
        throw new ArgumentException(fieldName + " ist ungültig");
      }
    }
    /// <summary>
    /// Zahlen in double Wert umwandeln
    /// Fangen das Dezimalzeichenproblem ab
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    private double getFormatedNumber(object input)
    {
      double ret = 0;

      string s = Converter.ToString(input);
      // Empty input gives 0 rather than a conversion error.
      if ((null == s) || (0 == s.Length))
      {
        return ret;
      }

			// Whichever of '.' and ',' is not the separator from Sys.GetCommaSeperator is replaced
			// by it, so "72.5" on a system using ',' becomes "72,5" before conversion.
			char sysComma = Sys.GetCommaSeperator();
			char otherComma = '.';
			if ('.' == sysComma)
			{
				otherComma = ',';
			}
      s = s.Replace(otherComma, sysComma);

      // Text that still cannot be converted gives 0, which throwExpectedException then rejects for
      // the checked fields.
      try
      {
        ret = Converter.ToDouble(s);
      }
      catch (Exception ) 
      {
        ret = 0;
      }
      return ret;
    }
    private string getRow(string name)
    {
      return getRow(name, string.Empty);
    }
    /// <summary>
    /// liest den Wert eines Feldes
    /// </summary>
    /// <param name="columnName">Feldname</param>
    /// <param name="defaultValue">Defaultwert, wenn das Feld nicht gefunden wurde</param>
    /// <returns></returns>
    private string getRow(string columnName,string defaultValue)
    { 
      string ret=defaultValue;
      // Any exception from the indexer, such as a missing column, yields the default; a column
      // that exists never does.
      try
      {
        ret = Converter.ToString(_row[columnName]);
      }
      catch
      {
        ret=defaultValue;
      }
      return ret;
    }
  }
}
