/*
 * Imports patient measurements from the first worksheet of an Excel file into the patient store.
 * The constructor opens the Excel connection and builds one query for the first sheet, and each
 * read of RecordsToImport and each import runs that query again. The import rejects the file
 * unless its first row parses into an XlsInfo, then creates one import category. For each row it
 * matches an existing patient by name, first name and age or builds a new one, adds one
 * measurement, recalculates and saves. Rows that fail to parse are added to the error list and do
 * not stop the import.
 */
using System;
using System.Data.OleDb;
using System.IO;

using BelvaLor.Core;
using BelvaLor.Core.Logging;
using BelvaLor.BusinessLogic;
using BelvaLor.Info;
using BelvaLor.Utils;
using System.Data;

namespace BelvaLor.Exchange
{
    /// <summary>
    /// with this class data can be imported from Excel format
    /// </summary>
    public class XlsImporter : Importer
    {
        /// <summary>
        /// The connection is opened in the constructor and stays open until Dispose closes it.
        /// </summary>
        private MicrosoftExcelClient _excelClient;
        /// <summary>
        /// Built once from the first sheet name; other sheets are never read.
        /// </summary>
        private string _query;

        public override int RecordsToImport
        {
            get 
            { 
                // Each read reruns the full sheet query and disposes the table, so counting costs
                // a complete read; a null table counts as 0.
                using(DataTable dt = getMeasures()) 
                {
                    if (dt != null) return dt.Rows.Count;
                    else return 0;
                }
            }
        }

        public override event System.EventHandler OnPatientImportedEvent;
        public override event System.EventHandler OnMeasurementImportedEvent;

        public XlsImporter(bool useSun, string filename, string defaultPrintLanguage) : base(useSun, defaultPrintLanguage)
        {
            if (filename == null || filename.Length == 0)
                throw new System.ArgumentException("Filename expected.");

            _excelClient = new MicrosoftExcelClient(filename);
            // Opened before the sheet names are requested, because the name lookup goes through
            // the same connection.
            _excelClient.OpenConnection();
            string[] sheets = _excelClient.GetExcelSheetNames();
            if (0 == sheets.Length)
                throw new BelvaLorException("No Wookbooks found in Excelfile.");

            // For example, a first sheet named "Data" gives "SELECT * FROM [Data$]".
            _query = string.Format("SELECT * FROM [{0}$]", sheets[0]);
        }

        /// <summary>
        /// Dispose resoucrce
        /// </summary>
        public override void Dispose()
        {
            base.Dispose ();
            // Base cleanup runs first; a failure to close the connection is logged and swallowed
            // so Dispose does not throw.
            try
            {
                _excelClient.CloseConnection ();
            }
            catch (Exception ex)
            {
                Logger.Instance.Write("Can't close excelfile.", ex);
            }       
        }


        /// <summary>
        /// runs the import
        /// </summary>
        public override void Execute()
        {
            doImport ();
        }
#region Check Structure XLS

        /// <summary>
        /// Only row 0 is test-parsed, so a file whose first row lacks a measure date is rejected
        /// even if later rows are valid; a null or empty table also returns false.
        /// </summary>
        private bool checkStructure(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
                return false;
            try
            {
                new XlsInfo(dt.Rows[0]);
            }
            catch (Exception)
            {
                return false;
            }                  
            return true;
        }

#endregion

        private void doImport()
        {
            // The table is disposed in the finally block whether the loop completes, is cancelled
            // or throws.
            DataTable dt = getMeasures();
            try
            {
                // A null result ends the import silently, before any category is created.
                if (dt == null)
                    return;

                if (!checkStructure(dt))
                    throw new FileFormatException("Nicht unterstütztes Format!");

                // The category name joins the file name with the current short date and time;
                // every imported patient is moved into this category through GRUPPE_ID below.
                FileInfo fi = new FileInfo(_excelClient.FileName);
                // Creat import category with date as name!
                Guid import_id = BelvaLor.BusinessLogic.Category.ImportCategory(fi.Name+"_" + System.DateTime.Now.ToShortDateString() + "_" + System.DateTime.Now.ToShortTimeString(), "import from xls", ROOT_PK, 0);

                PatientManager pm = new PatientManager();

                for (int n=0; n<dt.Rows.Count; n++)
                {
                    // Checked before each row; rows already saved stay saved, and the finally
                    // block still disposes the table.
                    if (_cancelImport) return;

                    DataRow row = dt.Rows[n];
                    
                    XlsInfo xlsInfo = null;
                    try
                    {
                        xlsInfo = new XlsInfo(row);
                    }
                    catch (Exception ex)
                    {
                        // The reported row is n+2, so the first data row (n = 0) is reported as
                        // row 2, the row below the header line.
                        XlsError error = new XlsError(n+2, Converter.ToString(row["name"]), Converter.ToString(row["vorname"]), ex.Message);
                        _errorList.Add(error);
                    }

                    if (xlsInfo != null)
                    {
                        PatientInfo pi = null;

                        // Matching uses age at the measure date rather than the birthdate,
                        // together with name and first name.
                        int age = Time.GetAge (xlsInfo.Birthdate, xlsInfo.MeasureDate);
                        pi = PatientManager.GetPatientByNameAge(xlsInfo.Name, xlsInfo.Firstname, age);

                        if (pi != null)
                        {
                            // On a match, name, birthdate, sex and admission date are left
                            // unchanged, and LAST_INV only moves forward to a later measure date.
                            pi.RECORD_STATUS = RecordStatus.Updated;
                            if (pi.LAST_INV < xlsInfo.MeasureDate)
                                pi.LAST_INV = xlsInfo.MeasureDate;
                        }
                        else
                        {
                            pi = new PatientInfo();

                            pi.NAME = xlsInfo.Name;
                            pi.VORNAME = xlsInfo.Firstname;
                            pi.GEB_DATUM = xlsInfo.Birthdate;
                            pi.GESCHLECHT = xlsInfo.Sex;
                            pi.AUF_DATUM = xlsInfo.AufDate;
                            pi.LAST_INV = xlsInfo.MeasureDate;

                            pi.PRINT_LANG = DefaultPrintLanguage;

                            pi.RECORD_STATUS = RecordStatus.New; // new record
                        }
                        #region common for update and insert
                        // These fields are overwritten on both paths: a matched patient is
                        // undeleted and moved to the import category, and contact fields take the
                        // sheet's values even when they are empty.
                        pi.DELETED = 0;
                        pi.GRUPPE_ID = import_id;
                        pi.TITEL = xlsInfo.Title;
                        pi.ANSCHRIFT = xlsInfo.Street;
                        pi.PLZ = xlsInfo.Postcode;
                        pi.ORT = xlsInfo.City;
                        pi.Country = xlsInfo.Country;
                        pi.TELEFON = xlsInfo.Phone;
                        pi.FAX = xlsInfo.Fax;
                        pi.E_MAIL = xlsInfo.Email;
                        pi.BEMERK = xlsInfo.Notice;

                        // The flags are stored as short values, 1 for true and 0 for false.
                        pi.HERZ_SCH = (short)(xlsInfo.HasHeartSch ? 1 : 0);
                        pi.DEFIBRILATOR = (short)(xlsInfo.HasDefibrilator ? 1 : 0);

                        // Each row contributes exactly one measurement. Height arrives already
                        // truncated to whole centimetres by XlsInfo.
                        MeasureInfo mi_current = new MeasureInfo();
                        mi_current.Sitzung_Nr = 1; // immer letze Sitzung
                        mi_current.Datum = xlsInfo.MeasureDate;
                        mi_current.Groesse = xlsInfo.Height_cm;
                        mi_current.Gewicht = xlsInfo.Weight_kg;
                        mi_current.RzRARB = xlsInfo.Rz;
                        mi_current.XcRARB = xlsInfo.Xc;

                        pi.MeasureList.Add(mi_current);
                        // Recalculation runs after the new measurement is in the list, using the
                        // segmental flag held by the base class.
                        Recalculation.Recalculate(pi, _calculateSegmentalMeasureWithSun);
                        #endregion

                        // Target weight and BMI are derived only when no manual target is set
                        // (value 0), from the last entry of MeasureList.
                        if (pi.ManualTargetWeight == 0)
                        {
                            MeasureInfo mInfo = pi.MeasureList[pi.MeasureList.Count-1] as MeasureInfo;
                            if (mInfo != null)
                            {
                                double targetWeight = getTargetWeight(pi.RealAge, mInfo.Gewicht, mInfo.Groesse, mInfo.RzRARB, mInfo.XcRARB, pi.GESCHLECHT);
                                double targetBMI = getTargetBMI((double)mInfo.Groesse, targetWeight);
                                pi.ZIELGEWICHT = targetWeight;
                                pi.ZIELBMI = targetBMI;
                            }
                        }


                        // Whether to insert or update follows from the status set on the match
                        // branch above.
                        if (RecordStatus.New == pi.RECORD_STATUS)
                            pm.Create(pi);
                        else 
                            pm.Update (pi);

                        // Raised after each save, with the patient as sender.
                        if (OnPatientImportedEvent != null)
                            // Send the get patient - event
                            OnPatientImportedEvent(pi, System.EventArgs.Empty);

                    }

                }
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
            }
        }

        /// <summary>
        /// Each call reruns the query; the caller owns and must dispose the returned table.
        /// </summary>
        private DataTable getMeasures()
        {
            return _excelClient.ReadForSpecificQuery(_query);
        }
    }

    /// <summary>
    /// Maps one worksheet row to typed fields. The constructor throws when the measure date is
    /// missing, when both birthdate and a positive age are missing, or when a required column is
    /// absent or unconvertible. Required columns are name, vorname, Messungsdatum, geschlecht,
    /// groesse, gewicht, rz and xc, plus alter when no birthdate is given. Every other column falls
    /// back to a default. Age is filled only when the birthdate had to be derived from it.
    /// </summary>
    public class XlsInfo
	{
		#region MEMBERS
	    private string _name;
	    private string _firstname;
	    private DateTime _birthdate;
	    private int _age;
	    private SexEnum _sex;
	    private string _title;
	    private string _street;
	    private string _postcode;
	    private string _city;
	    private string _country;
	    private string _phone;
	    private string _fax;
	    private string _email;
	    private DateTime _aufDate;
	    private bool _hasHeartInsufficiency;
	    private bool _hasDiabetes;
	    private bool _hasDefibrilator;
	    private bool _hasHeartSch;
	    private string _notice;
	    private DateTime _measureDate;
	    private int _height_cm;
	    private double _weight_kg;
	    private int _rz;
	    private int _xc;

		#endregion
		
		
		#region PROPERTIES

        public string Name {get{return _name;} set{_name = value;}}

        public string Firstname {get{return _firstname;} set{_firstname = value;}}

        public DateTime Birthdate {get{return _birthdate;} set{_birthdate = value;}}

        public int Age{get{return _age;} set{_age = value;}}

        public SexEnum Sex{get{return _sex;} set{_sex = value;}}

        public string Title {get{return _title;} set{_title = value;}}

        public string Street {get{return _street;} set{_street = value;}}

        public string Postcode {get{return _postcode;} set{_postcode = value;}}

        public string City {get{return _city;} set{_city = value;}}

        public string Country {get{return _country;} set{_country = value;}}

        public string Phone {get{return _phone;} set{_phone = value;}}

        public string Fax {get{return _fax;} set{_fax = value;}}

        public string Email {get{return _email;} set{_email = value;}}

	    /// <summary>
	    /// A MinValue assignment is replaced with the current time, so AufDate never holds
	    /// MinValue.
	    /// </summary>
	    public DateTime AufDate { get{return _aufDate;}
		    set
            {
                if (DateTime.MinValue == value)
                    _aufDate = DateTime.Now;
                else
                    _aufDate = value;
            }
	    }

	    public bool HasHeartInsufficiency {get{return _hasHeartInsufficiency;} set{_hasHeartInsufficiency = value;}}

	    public bool HasDiabetes {get{return _hasDiabetes;} set{_hasDiabetes = value;}}

	    public bool HasDefibrilator {get{return _hasDefibrilator;} set{_hasDefibrilator = value;}}

        public bool HasHeartSch {get{return _hasHeartSch;} set{_hasHeartSch = value;}}

	    public string Notice {get{return _notice;} set{_notice = value;}}

	    public DateTime MeasureDate {get{return _measureDate;} set{_measureDate = value;}}

	    public int Height_cm {get{return _height_cm;} set{_height_cm = value;}}

	    public double Weight_kg {get{return _weight_kg;} set{_weight_kg = value;}}

	    public int Rz {get{return _rz;} set{_rz = value;}}

        public int Xc {get{return _xc;} set{_xc = value;}}

		#endregion
		
		
		#region METHODS
		
        public XlsInfo(DataRow row)
        {
            _name = Converter.ToString(row["name"]);
            _firstname = Converter.ToString(row["vorname"]);

            _measureDate = Converter.ToDateTime(row["Messungsdatum"]);
            // A converted MinValue counts as missing; this is the check that rejects a row
            // outright.
            if (DateTime.MinValue == _measureDate)
                throw new System.ArgumentException("Date of measure expected.");

            // A birthdate that fails to convert is treated the same as a missing one.
            try
            {
                _birthdate = Converter.ToDateTime(row["geb-datum"]);
            }
            catch (Exception)
            {
                _birthdate = DateTime.MinValue;
            }

            // The fallback reads the alter column. For example, age 40 gives a birthdate exactly
            // 40 years before the measure date, and age 0 or below throws.
            if (DateTime.MinValue == _birthdate)
            {
                _age = Converter.ToInt32(row["alter"]);
                if (0 >= _age )
                    throw new System.ArgumentException("Birthdate or Age excepted");

                _birthdate = _measureDate.AddYears(-1 * _age);

            }

            // A numeric value of 1 means Male and any other number means Female. Text is
            // upper-cased first, so "m" means Male, while "W", an empty value or anything else
            // means Female.
            string sex = Converter.ToString(row["geschlecht"]).ToUpper();
            int nSex = 0;
            if (int.TryParse(sex, out nSex))
                _sex = (1 == nSex) ? SexEnum.Male : SexEnum.Female;
            else
                _sex = (sex == "M") ? SexEnum.Male : SexEnum.Female;

            _title = getRow (row, "titel");
            _street = getRow (row, "strasse");
            _postcode = getRow (row, "plz");
            _city = getRow (row, "ort");

            // The DataRow indexer throws ArgumentException for an absent column, so only a missing
            // land column defaults to "D"; conversion errors still propagate.
            try
            {
                _country = Converter.ToString (row["land"]);
            }
            catch(System.ArgumentException)
            {
                _country = "D";
            }
            _phone = getRow (row, "telefon");
            _fax = getRow (row, "fax");
            _email = getRow (row, "email");

            // A missing or unconvertible admission date becomes the current time, and the setter
            // also replaces a MinValue result.
            try
            {
                AufDate = Converter.ToDateTime(row["aufnahmedatum"]);
            }
            catch(Exception)
            {
                AufDate = DateTime.Now;
            }

            // The flag columns default to "0", and so to false, when absent or unreadable.
            _hasHeartInsufficiency = Converter.ToBool(getRow (row, "HerzInsuffizienz", "0"));
            _hasDiabetes = Converter.ToBool(getRow (row, "Diabetes", "0"));
            _hasDefibrilator = Converter.ToBool(getRow (row, "Defibrilator", "0"));
            _hasHeartSch = Converter.ToBool(getRow (row, "HerzSchrittmacher", "0"));
            _notice = getRow (row, "Notiz");

            // Height, Rz and Xc are read as double and truncated toward zero, so 172.9 becomes
            // 172.
            _height_cm = (int)Converter.ToDouble(row["groesse"]);
            _weight_kg = Converter.ToDouble(row["gewicht"]);
            _rz = (int)Converter.ToDouble(row["rz"]);
            _xc = (int)Converter.ToDouble(row["xc"]); 
        }

        private string getRow(DataRow row, string name)
        {
            return getRow(row, name, string.Empty);
        }
        /// <summary>
        /// Any exception, such as an absent column or a failed conversion, yields the default
        /// value, which is an empty string in the two-argument overload.
        /// </summary>
        private string getRow(DataRow row, string name, string defaultValue)
        {
            string result = defaultValue;
            try
            {
                result = Converter.ToString(row[name]);
            }
            catch 
            {
                result = defaultValue;
            }
            return result;
        }

		#endregion
	}
}
