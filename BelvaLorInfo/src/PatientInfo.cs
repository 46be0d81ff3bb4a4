/*
 * Holds one patient's master data, built either empty or from a database DataRow whose columns are
 * copied field by field. Columns read outside a try block must exist, since DataRow's string
 * indexer throws ArgumentException for an unknown column. Columns read inside a try block fall
 * back to a default when they are absent. String properties marked with MaxLength send their value
 * through CheckAttributes from PersistenceObject, which cuts it to that length. The birth-date
 * setter keeps Age and RealAge in step, the row constructor derives TF from the measurement count
 * and the time since LAST_INV, and CompareTo sorts patients by NAME.
 */
using System;
using System.Data;
using BelvaLor.Utils;

namespace BelvaLor.Info
{
    public class PatientInfo: PersistenceObject, IComparable
    {
        /// <summary>
        /// Orders patients by NAME alone, using the string's own culture-sensitive CompareTo, so
        /// two patients with the same surname compare equal. NAME must be set on this instance,
        /// because the default constructor leaves it null and calling CompareTo on null throws.
        /// Passing anything that is not a PatientInfo, including null, throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is PatientInfo)
            {
                PatientInfo wpi = (PatientInfo)obj;
                return this.NAME.CompareTo(wpi.NAME);
            }
            else
            {
                throw new ArgumentException("object is not a patient");
            }
        }


        /// <summary>
        /// Creates a blank patient with an empty id and an empty measure list, so MeasureList is
        /// never null. NAME, GEB_DATUM and the other fields keep their type defaults.
        /// </summary>
        public PatientInfo()
        {
            PATIENT_ID = Guid.Empty;
            _measureList = new MeasureCollection();
            RECORD_STATUS = 1;
        }

        /// <summary>
        /// Copies one database row into the object. Each try block catches only ArgumentException,
        /// which is what the indexer throws for a missing column, so other failures still
        /// propagate. The exceptions are the Country, bmi and weight reads, which catch everything.
        /// </summary>
        public PatientInfo(DataRow row)
        {
            try
            {
                PATIENT_ID = Converter.ToGuid(row["patient_pk"]);
            }
            catch (ArgumentException)
            {
                // When there is no patient_pk column, the record gets a fresh Guid. It is
                // therefore treated as a distinct patient rather than sharing Guid.Empty with
                // others.
                PATIENT_ID = Guid.NewGuid();
            }
            
            try
            {
                GRUPPE_ID = Converter.ToGuid(row["category_fk"]);
            }
            catch (ArgumentException)
            {
                // When the category column is missing, the patient falls back to one fixed
                // category id.
                GRUPPE_ID = Converter.ToGuid("{98FA39A0-E619-428A-83B2-82E1F335FD8D}");
            }
            // Direct (short) casts unbox the stored object, so they only succeed when the column
            // holds exactly an Int16. A DBNull or any other numeric type throws
            // InvalidCastException. The Converter calls used elsewhere do not have this
            // restriction.
            DELETED = (short)row["DELETED"];
            TITEL = row["TITEL"].ToString();
            ANSCHRIFT = row["ANSCHRIFT"].ToString();

            try
            {
                // This catch takes any exception, so a missing column or a failed conversion
                // leaves Country as "-".
                Country = System.Convert.ToString(row["Country"]);
            }
            catch
            {
                Country = "-";
            }

            PLZ = row["PLZ"].ToString();
            ORT = row["ORT"].ToString();
            TELEFON = row["TELEFON"].ToString();
            FAX = row["FAX"].ToString();
            ANZ_MESSUNG = Converter.ToShort(row["ANZ_MESSUNG"]);
            ST_GEW = Converter.ToDouble(row["ST_GEW"]);
            ST_GROESSE = Converter.ToDouble(row["ST_GROESSE"]);
            BLUTHODR = row["BLUTHODR"].ToString();
            DIABETES1 = (short)row["DIABETES1"];
            DIABETES2B = (short)row["DIABETES2B"];
            ER_CHOLESTERIN = (short)row["ER_CHOLESTERIN"];
            SCHILDDRUESE = row["SCHILDDRUESE"].ToString();
            ER_HARNSAEURE = (short)row["ER_HARNSAEURE"];
            ER_BLUTFETT = (short)row["ER_BLUTFETT"];
            GESUNDHZST = row["GESUNDHZST"].ToString();
            ALLERGIEN = row["ALLERGIEN"].ToString();
            MEDIKAMENT = row["MEDIKAMENT"].ToString();
            ANZ_DIAET = Converter.ToShort(row["ANZ_DIAET"]);
            GEWICHT_W = Converter.ToDecimal(row["GEWICHT_W"]);
            UEBGEW_SEIT = Converter.ToDecimal(row["UEBGEW_SEIT"]);
            UEBGEW_GRUND = row["UEBGEW_GRUND"].ToString();
            FAM_UEBG_V = (short)row["FAM_UEBG_V"];
            FAM_UEBG_M = (short)row["FAM_UEBG_M"];
            FAM_UEBG_P = (short)row["FAM_UEBG_P"];
            FAM_UEBG_B = (short)row["FAM_UEBG_B"];
            FAM_UEBG_S = (short)row["FAM_UEBG_S"];
            ZIELBMI = Converter.ToDouble(row["ZIELBMI"]);
            CALCFUNCTION = Converter.ToShort(row["CALCFUNCTION"]);
            ALKOHOL = row["ALKOHOL"].ToString();
            LAST_STA_INV = Converter.ToDateTime(row["LAST_STA_INV"].ToString());
            AUF_DATUM = Converter.ToDateTime(row["AUF_DATUM"].ToString());
            VERSTOPFUNG = row["VERSTOPFUNG"].ToString();
            E_MAIL = row["E_MAIL"].ToString();
            LAST_INV = Converter.ToDateTime(row["LAST_INV"]);
            BEMERK = row["BEMERK"].ToString();
            PAL = Converter.ToShort(row["PAL"]);
            // Assigning through the GEB_DATUM setter applies the year adjustment there and
            // recomputes Age and RealAge from the stored value.
            GEB_DATUM = Converter.ToDateTime(row["GEB_DATUM"]);
            ZIELGEWICHT = Converter.ToDouble(row["ZIELGEWICHT"]);
            try
            {
                // ManualTargetWeight is 0 when the column is absent.
                ManualTargetWeight = Converter.ToInt32(row["ManualTargetWeight"]);
            }
            catch (ArgumentException)
            {
                ManualTargetWeight = 0;
            }
            // Only the exact string "M" gives Male. Lower-case "m", an empty value or anything
            // else becomes Female.
            GESCHLECHT = (row["GESCHLECHT"].ToString() == "M") ? SexEnum.Male : SexEnum.Female;
            // Keeps the sex as loaded, so later code can compare Old_Sex with a changed
            // GESCHLECHT.
            _old_Sex = GESCHLECHT;
            ANZ_STA_MES = Converter.ToInt32(row["ANZ_STA_MES"]);
            HERZ_SCH = Converter.ToShort(row["HERZ_SCH"]);
            DEFIBRILATOR = Converter.ToShort(row["DEFIBRILATOR"]);

            NAME = row["NAME"].ToString();
            VORNAME = row["VORNAME"].ToString();
            PRINT_LANG = row["PRINT_LANG"].ToString();
            IMPORT_REF = Converter.ToInt32(row["import_ref"]);

            RECORD_STATUS = Converter.ToInt32(row["record_status"]);


            // Recomputes both ages from the already adjusted birth date.
            _age = Time.GetAge(this.GEB_DATUM);
            _realAge = Time.GetRealAge(this.GEB_DATUM);
            _measureList = new MeasureCollection();

            // TF is computed only when the last measurement date is after 1 Jan 1960. Otherwise it
            // keeps its default of 0.
            if (new DateTime(1960, 1, 1) < LAST_INV)
            {
                try
                {
                    DateTime d1 = LAST_INV;
                    DateTime d2 = DateTime.Now;
                    TimeSpan ts = d2.Subtract(d1);

                    // TF equals the measurement count times the square root of the weeks since
                    // LAST_INV. For example, 3 measurements with the last one 28 days ago gives
                    // sqrt(28/7) = 2, so TF = 6.
                    double getdiv2 = Math.Sqrt(ts.TotalDays / 7d);
                    _tF = ANZ_MESSUNG * getdiv2;
                }
                catch (Exception)
                {
                    _tF = 0;
                }
            }

            try
            {
                // The default of 7 matches the field initializer for _prdPos.
                _prdPos = Converter.ToInt32(row["PrdPos"]);
            }
            catch (ArgumentException)
            {
                _prdPos = 7;
            }
            try
            {
                // Both bmi and weight fall back to 0 on any exception, not only when the column is
                // missing.
                _bmi = Converter.ToDouble(row["bmi"]);
            }
            catch
            {
                _bmi = 0;
            }
            try
            {
                _weight = Converter.ToDouble(row["weight"]);
            }
            catch
            {
                _weight = 0;
            }
            try
            {
                // Writes the field directly, so the Nullable(false) check in the Issuer_fkey
                // setter is not run here. A missing column gives 2.
                _issuer_fkey = Converter.ToUint(row["issuer_fkey"]);
            }
            catch (ArgumentException)
            {
                _issuer_fkey = 2;
            }
            try
            {
                // A missing column turns progress control on, since NoProgressControl then becomes
                // false.
                _noProgressControl = Converter.ToBool(row["noprogresscontrol"]);
            }
            catch (ArgumentException)
            {
                _noProgressControl = false;
            }
            try
            {
                // getFoodType maps the stored text to FoodTypes. Empty or DBNull values give None.
                this._foodtype = getFoodType(row["foodtype"]);
            }
            catch (ArgumentException)
            {
                _foodtype = FoodTypes.None;
            }
            try
            {
                // Both target-weight bounds default to 0 when their columns are absent.
                _targetWeightFrom = Converter.ToDouble(row["targetWeightFrom"]);
            }
            catch (ArgumentException)
            {
                _targetWeightFrom = 0;
            }
            try
            {
                _targetWeightTo = Converter.ToDouble(row["targetWeightTo"]);
            }
            catch (ArgumentException)
            {
                _targetWeightTo = 0;
            }

            
            // Hausarzt and the other auto-properties below carry MaxLength, but their setters do
            // not call CheckAttributes, so they store the text at its full length.
            try
            {
                Hausarzt = row["hausarzt"].ToString();
            }
            catch (ArgumentException)
            {
                Hausarzt =  String.Empty;
            }
            try
            {
                Krankenkasse = row["krankenkasse"].ToString();
            }
            catch (ArgumentException)
            {
                Krankenkasse =  String.Empty;
            }
            try
            {
                string ctypeStr = row["constitution"].ToString();
                // Enum.Parse ignores case here. An empty or unknown name throws ArgumentException
                // and gives Mischtypus. A numeric string parses to that number even when no enum
                // member has that value.
                ConstitutionType = (ConstitutionTypeEnum)Enum.Parse(typeof(ConstitutionTypeEnum), ctypeStr, true);
            }
            catch (ArgumentException)
            {
                ConstitutionType = ConstitutionTypeEnum.Mischtypus;
            }
            try
            {
                // When the column is absent, the change time becomes the time of loading.
                Changed_at = Converter.ToDateTime(row["changed_at"]);
            }
            catch (ArgumentException)
            {
                Changed_at = DateTime.Now;
            }
            try
            {
                VersicherungsNr = row["versicherungsnr"].ToString();
            }
            catch (ArgumentException)
            {
                VersicherungsNr = String.Empty;
            }
            try
            {
                Matchcode = row["matchcode"].ToString();
            }
            catch (ArgumentException)
            {
                Matchcode = String.Empty;
            }
            try
            {
                AttendingDoctor = Converter.ToString(row["AttendingDoctor"]);
            }
            catch (ArgumentException)
            {
                AttendingDoctor = String.Empty;
            }
            try
            {
                Hospital = Converter.ToString(row["Hospital"]);
            }
            catch (ArgumentException)
            {
                Hospital = String.Empty;
            }
            try
            {
                HospitalWard = Converter.ToString(row["HospitalWard"]);
            }
            catch (ArgumentException)
            {
                HospitalWard = String.Empty;
            }
            try
            {
                HospitalRoom = Converter.ToString(row["HospitalRoom"]);
            }
            catch (ArgumentException)
            {
                HospitalRoom = String.Empty;
            }
            try
            {
                MeasuringPerson = Converter.ToString(row["MeasuringPerson"]);
            }
            catch (ArgumentException)
            {
                MeasuringPerson = String.Empty;
            }
            try
            {
                // Assigns the field directly, which skips the 12-character cut that the
                // GdtImportReference setter applies.
                _gdtImportReference = Converter.ToString(row["gdtimport_ref"]);
            }
            catch (ArgumentException)
            {
                _gdtImportReference = String.Empty;
            }
            try
            {
                // Both HL7 identifiers go through their setters and are therefore cut to 255
                // characters.
                Hl7PatientID    = Converter.ToString(row["Hl7PatientID"]);
            }
            catch (ArgumentException)
            {
                Hl7PatientID = String.Empty;
            }
            try
            {
                Hl7VisitNumber  = Converter.ToString(row["Hl7VisitNumber"]);
            }
            catch (ArgumentException)
            {
                Hl7VisitNumber = String.Empty;
            }

            try
            {
                // A missing column sets Hl7CreatedAt to the time of loading.
                Hl7CreatedAt = Converter.ToDateTime(row["Hl7CreatedAt"]);
            }
            catch (ArgumentException)
            {
                Hl7CreatedAt = DateTime.Now;
            }
        }

        #region Properties
        private int _age;
        /// <summary>
        /// Read-only. It changes only through the GEB_DATUM setter or the row constructor.
        /// </summary>
        public int Age
        {
            get { return _age;}
        }


        /// <summary>
        /// Filled alongside Age from the same birth date, through Time.GetRealAge.
        /// </summary>
        private double _realAge;
        /// <summary>
        /// Eigentlich das Alter anhand des Geburtsdatum,
        /// wird nur noch benutzt um zu prüfen, 
        /// ob es was anderes als "age" ist.
        /// </summary>
        [Obsolete("Bitte nicht mehr benutzen!")]
        public double RealAge
        {
            get { return _realAge; }
        }



        public System.Guid PATIENT_ID { get; set; }

        private string _anschrift;
        /// <summary>
        /// The setter sends the value through CheckAttributes, which cuts strings longer than 60
        /// characters down to the first 60. The same pattern applies to every CheckAttributes
        /// setter below, each with its own limit.
        /// </summary>
        [MaxLength(60)]
        public string ANSCHRIFT
        {
            get { return _anschrift; }
            set
            {
                value = (string)CheckAttributes("ANSCHRIFT", value);

                _anschrift = value;
            }
        }

        private string _plz;
        [MaxLength(6)]
        public string PLZ
        {
            get { return _plz; }
            set
            {
                value = (string)CheckAttributes("PLZ", value);

                _plz = value;
            }
        }

        private string _ort;
        [MaxLength(50)]
        public string ORT
        {
            get { return _ort; }
            set
            {
                value = (string)CheckAttributes("ORT", value);

                _ort = value;
            }
        }

        private string _telefon;
        [MaxLength(30)]
        public string TELEFON
        {
            get { return _telefon; }
            set
            {
                value = (string)CheckAttributes("TELEFON", value);

                _telefon = value;
            }
        }

        private string _fax;
        [MaxLength(30)]
        public string FAX
        {
            get { return _fax; }
            set
            {
                value = (string)CheckAttributes("FAX", value);

                _fax = value;
            }
        }

        public short ANZ_MESSUNG { get; set; }
        public System.Guid GRUPPE_ID { get; set; }

        private string _e_mail;
        [MaxLength(60)]
        public string E_MAIL
        {
            get { return _e_mail; }
            set
            {
                value = (string)CheckAttributes("E_MAIL", value);

                _e_mail = value;
            }
        }

        private DateTime _birthDate;
        /// <summary>
        /// Every assignment recomputes Age and RealAge, so the three values stay consistent.
        /// </summary>
        public DateTime GEB_DATUM
        {
            get { return _birthDate; }
            set
            {
                _birthDate = value;                
                // Birth years before 1880 are moved forward by 900 years. For example, 1085-03-01
                // becomes 1985-03-01.
                if ( _birthDate.Year < 1880)
                {
                    _birthDate = _birthDate.AddYears(900);
                }

                _age = Time.GetAge(_birthDate);
                _realAge = Time.GetRealAge(_birthDate);
            }
        }

        /// <summary>
        /// These public fields bypass CheckAttributes and accept any value.
        /// </summary>
        public int IMPORT_REF;
        public int RECORD_STATUS;

        private string _name;
        [MaxLength(50)]
        public string NAME
        {
            get { return _name; }
            set
            {
                value = (string)CheckAttributes("NAME", value);

                _name = value;
            }
        }

        private string _vorname;
        [MaxLength(50)]
        public string VORNAME
        {
            get { return _vorname; }
            set
            {
                value = (string)CheckAttributes("VORNAME", value);

                _vorname = value;
            }
        }

        public short DELETED;
        public string TITEL;

        public string Country;

        public double ST_GEW, ST_GROESSE;
        public string PRINT_LANG { get; set; }

        private bool _hasHeartInsufficiency;
        /// <summary>
        /// Marking it Obsolete with error set to true makes every use of this property a compile
        /// error. HasDiabetes below is marked the same way.
        /// </summary>
        [Obsolete("HasHeartInsufficiency wird nicht mehr mitgespeichert.", true)]
        public bool HasHeartInsufficiency
        {
            get { return _hasHeartInsufficiency;}
            set
            {
                _hasHeartInsufficiency = value;
            }
        }

        public string BLUTHODR;

        public short DIABETES1;
        public short DIABETES2B;

        private bool _hasDiabetes;
        [Obsolete("Diabetes wird nicht mehr mitgespeichert.", true)]
        public bool HasDiabetes
        {
            get
            {
                return _hasDiabetes;
            }
            set
            {
                _hasDiabetes = value;
            }
        }
        
        public short ER_CHOLESTERIN;
        public string SCHILDDRUESE;
        public short ER_HARNSAEURE;
        public short ER_BLUTFETT;
        public string GESUNDHZST, ALLERGIEN, MEDIKAMENT;
        public short ANZ_DIAET;
        public decimal GEWICHT_W, UEBGEW_SEIT;
        public string UEBGEW_GRUND;
        public short FAM_UEBG_V, FAM_UEBG_M, FAM_UEBG_P, FAM_UEBG_B, FAM_UEBG_S;
        public double ZIELBMI;
        public short CALCFUNCTION;
        public string ALKOHOL;
        public DateTime LAST_STA_INV;
        public DateTime AUF_DATUM;
        public string VERSTOPFUNG;
        public DateTime LAST_INV;
        public string BEMERK;
        public short PAL;

        public double ZIELGEWICHT;
        public int ManualTargetWeight;
        public SexEnum GESCHLECHT;        

        private double _tF;
        /// <summary>
        /// The row constructor derives this value from ANZ_MESSUNG and LAST_INV. The setter
        /// overwrites it without any check.
        /// </summary>
        public double TF
        {
            get { return _tF; }
            set
            {
                _tF = value;
            }
        }

        public int ANZ_STA_MES;
        public short HERZ_SCH;
        public short DEFIBRILATOR;
        
        /// <summary>
        /// Starts at 7 even on the default constructor, which never sets it.
        /// </summary>
        private int _prdPos=7;
        public int PrdPos
        {
            get { return _prdPos; }
            set { _prdPos = value; }
        }

        private bool _isDisabled;
        public bool IsDisabled
        {
            get { return _isDisabled; }
            set { _isDisabled = value; }
        }

        private bool _noProgressControl;

        private double _bmi;
        public double Bmi
        {
            get { return _bmi; }
            set { _bmi = value; }
        }

        private double _weight;
        public double Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        /// <summary>
        /// Holds the sex as loaded from the row. It is not updated when GESCHLECHT changes.
        /// </summary>
        private SexEnum _old_Sex;
        public SexEnum Old_Sex
        {
            get { return _old_Sex; }
            set { _old_Sex = value; }
        }

        private uint _issuer_fkey;
        /// <summary>
        /// CheckAttributes reflects on this property's Nullable(false) attribute. Because a uint is
        /// never a string, the value goes through Converter.IsNull, and an ArgumentNullException is
        /// thrown if that reports it as null.
        /// </summary>
        [Nullable(false)]
        public uint Issuer_fkey
        {
            get { return _issuer_fkey; }
            set
            {
                // The return value is not used, because this property has no MaxLength and so
                // nothing is cut.
                this.CheckAttributes("Issuer_fkey", value);
                _issuer_fkey = value;
            }
        }


        public bool NoProgressControl
        {
            get { return _noProgressControl; }
            set { _noProgressControl = value; }
        }

        private BelvaLor.Info.FoodTypes _foodtype;
        private double _targetWeightFrom;
        private double _targetWeightTo;

        public BelvaLor.Info.FoodTypes FoodType
        {
            get { return _foodtype; }
            set { _foodtype = value; }
        }

        public double TargetWeightFrom
        {
            get { return _targetWeightFrom; }
            set { _targetWeightFrom = value; }
        }

        public double TargetWeightTo
        {
            get { return _targetWeightTo; }
            set { _targetWeightTo = value; }
        }


        [MaxLength(255)]
        public string Hausarzt { get; set; }
        [MaxLength(255)]
        public string Krankenkasse { get; set; }
        [MaxLength(255)]
        public string AttendingDoctor { get; set; }
        [MaxLength(255)]
        public string Hospital { get; set; }
        [MaxLength(255)]
        public string HospitalWard { get; set; }
        [MaxLength(255)]
        public string HospitalRoom { get; set; }
        [MaxLength(255)]
        public string MeasuringPerson { get; set; }

        public ConstitutionTypeEnum ConstitutionType { get; set; }
        public DateTime Changed_at { get; set; }
        [MaxLength(255)]
        public string VersicherungsNr { get; set; }
        [MaxLength(255)]
        public string Matchcode { get; set; }

        private string _gdtImportReference=String.Empty;
        /// <summary>
        /// Values longer than 12 characters are cut to their first 12 when assigned through this
        /// setter.
        /// </summary>
        [MaxLength(12)]
        public string GdtImportReference
        {
            get{return _gdtImportReference;}
            set
            {
                value = (string)this.CheckAttributes("GdtImportReference", value);
                _gdtImportReference = value;
            }
        }

        
        private string _hl7PatientID=String.Empty;
        private string _hl7VisitNumber=String.Empty;


        [MaxLength(255)]
        public string Hl7PatientID
        {
            get{return _hl7PatientID;}
            set
            {
                value = (string)this.CheckAttributes("Hl7PatientID", value);
                _hl7PatientID = value;
            }
        }

        [MaxLength(255)]
        public string Hl7VisitNumber
        {
            get{return _hl7VisitNumber;}
            set
            {
                value = (string)this.CheckAttributes("Hl7VisitNumber", value);
                _hl7VisitNumber = value;
            }
        }
        public DateTime Hl7CreatedAt { get; set; }


        private MeasureCollection _measureList;
        /// <summary>
        /// Assigning null stores a new empty collection instead, so the getter returns null only if
        /// neither constructor ran.
        /// </summary>
        public MeasureCollection MeasureList
        {
            get { return _measureList; }
            set
            {
                if (value == null)
                {
                    _measureList = new MeasureCollection();
                    return;
                }
                _measureList = value;
            }
        }

        #endregion

        /// <summary>
        /// Formats as "NAME, VORNAME", reading the fields directly. If a name was never set it
        /// shows as empty.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, {1}", _name, _vorname);
        }


        /// <summary>
        /// The stored text is compared in lower case, so "SteakType" and "steaktype" both give
        /// SteakType. Any unknown text gives None.
        /// </summary>
        protected FoodTypes getFoodType(object obj)
        {
            FoodTypes ftype = FoodTypes.None;
            // DBNull and empty strings return None before the switch.
            if (obj == DBNull.Value || obj.ToString().Length == 0)
            {
                return ftype;
            }
            string ftypes = obj.ToString();
            switch (ftypes.ToLower())
            {
                case "steaktype": ftype = FoodTypes.SteakType; break;
                case "spaghettitype": ftype = FoodTypes.SpaghettiType; break;
                default: ftype = FoodTypes.None; break;
            }
            return ftype;
        }





    }
}
