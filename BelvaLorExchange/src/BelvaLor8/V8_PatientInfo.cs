/*
 * Builds one patient record from a single DataRow by copying each column into a public field or
 * property, mostly through Converter helpers. Columns that may be absent are read inside try
 * blocks: the DataRow indexer throws ArgumentException for an unknown column name, so the catch
 * assigns a default instead. After the copy, the constructor derives the ages from the birth date
 * and TF from the measurement count and the time since LAST_INV. The GEB_DATUM setter corrects the
 * birth year and refreshes the cached ages, so assigning it later keeps Age and RealAge
 * consistent. MeasureList always starts empty here.
 */
using System;
using System.Data;
using BelvaLor.Info;
using BelvaLor.Utils;

namespace BelvaLor.Exchange.BelvaLor8
{
	public class V8_PatientInfo
	{
		/// <summary>
		/// Cached results of Time.GetAge and Time.GetRealAge, rewritten whenever GEB_DATUM is set.
		/// </summary>
		private int _age;
		private double _realAge;
		private bool _isDisabled = false;
		private double _bmi = 0.0;
		private double _weight = 0.0;
		private uint _issuer_fkey;

		private double _targetWeightFrom = 0.0;
		private double _targetWeightTo = 0.0;

		private string _anschrift;
		private string _plz;
		private string _ort;
		private string _telefon;
		private string _fax;
		private string _e_mail;
		private DateTime _birthDate;

		public int IMPORT_REF;
		public int RECORD_STATUS;

		/// <summary>
		/// Only assigned in the constructor, where it gets a new empty collection.
		/// </summary>
		public V8_MeasureCollection MeasureList { get; private set; }

		private int _prdPos = 7;

		/// <summary>
		/// The columns read with a direct (int) or (Int16) cast, such as patient_key, DELETED and
		/// the DIABETES flags, have no fallback: a DBNull or a value of another type there throws
		/// InvalidCastException and no object is built.
		/// </summary>
		public V8_PatientInfo(DataRow row)
		{
			PATIENT_ID = (int)row["patient_key"];
			GRUPPE_ID = Converter.ToInt(row["category_fkey"]);
			DELETED = (System.Int16)row["DELETED"];
			TITEL = row["TITEL"].ToString();
			ANSCHRIFT = row["ANSCHRIFT"].ToString();

			// This catch takes every exception type, so a missing Country column and a failed
			// conversion both give "-".
			try
			{
				Country = Convert.ToString(row["Country"]);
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
			DIABETES1 = (System.Int16)row["DIABETES1"];
			DIABETES2B = (System.Int16)row["DIABETES2B"];
			ER_CHOLESTERIN = (System.Int16)row["ER_CHOLESTERIN"];
			SCHILDDRUESE = row["SCHILDDRUESE"].ToString();
			ER_HARNSAEURE = (System.Int16)row["ER_HARNSAEURE"];
			ER_BLUTFETT = (System.Int16)row["ER_BLUTFETT"];
			GESUNDHZST = row["GESUNDHZST"].ToString();
			ALLERGIEN = row["ALLERGIEN"].ToString();
			MEDIKAMENT = row["MEDIKAMENT"].ToString();
			ANZ_DIAET = Converter.ToShort(row["ANZ_DIAET"]);
			GEWICHT_W = Converter.ToDecimal(row["GEWICHT_W"]);
			UEBGEW_SEIT = Converter.ToDecimal(row["UEBGEW_SEIT"]);
			UEBGEW_GRUND = row["UEBGEW_GRUND"].ToString();
			FAM_UEBG_V = (System.Int16)row["FAM_UEBG_V"];
			FAM_UEBG_M = (System.Int16)row["FAM_UEBG_M"];
			FAM_UEBG_P = (System.Int16)row["FAM_UEBG_P"];
			FAM_UEBG_B = (System.Int16)row["FAM_UEBG_B"];
			FAM_UEBG_S = (System.Int16)row["FAM_UEBG_S"];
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
			// Going through the setter here already applies the year correction and fills _age and
			// _realAge.
			GEB_DATUM = Converter.ToDateTime(row["GEB_DATUM"]);
			ZIELGEWICHT = Converter.ToDouble(row["ZIELGEWICHT"]);
			// Rows without a ManualTargetWeight column get 0; other exception types are not caught
			// and leave the constructor.
			try
			{
				ManualTargetWeight = Converter.ToInt32(row["ManualTargetWeight"]);
			}
			catch (ArgumentException ae)
			{
				ManualTargetWeight = 0;
			}
			// Only the exact string "M" gives Male; empty, lowercase or any other value gives
			// Female.
			GESCHLECHT = (row["GESCHLECHT"].ToString() == "M") ? SexEnum.Male : SexEnum.Female;
			ANZ_STA_MES = Converter.ToInt32(row["ANZ_STA_MES"]);
			HERZ_SCH = Converter.ToShort(row["HERZ_SCH"]);
			DEFIBRILATOR = Converter.ToShort(row["DEFIBRILATOR"]);
			NAME = row["NAME"].ToString();
			VORNAME = row["VORNAME"].ToString();
			PRINT_LANG = row["PRINT_LANG"].ToString();
			IMPORT_REF = Converter.ToInt32(row["import_ref"]);
			RECORD_STATUS = Converter.ToInt32(row["record_status"]);

			// Recomputed from the already corrected GEB_DATUM, so the result equals what the
			// setter stored.
			_age = Time.GetAge(GEB_DATUM);
			_realAge = Time.GetRealAge(GEB_DATUM);

			// LAST_INV values on or before 1 Jan 1960, including DateTime.MinValue, skip this
			// block and leave TF at 0.
			if ((new DateTime(1960, 1, 1)) < LAST_INV)
			{
				try
				{
					var z = LAST_INV;
					var h = DateTime.Now;
					var kalender = h.Subtract(z);
					// The square root of the weeks since LAST_INV: 28 days give sqrt(4) = 2, and
					// with ANZ_MESSUNG 5 TF becomes 10.
					var wochen = Math.Sqrt(kalender.TotalDays / 7);

					_tF = (ANZ_MESSUNG) * wochen;
				}
				catch (Exception ex)
				{
					_tF = 0;
				}
			}

			// Like the blocks below that catch only ArgumentException, just a missing column falls
			// back to 7; a present column whose conversion throws another type propagates.
			try
			{
				_prdPos = Converter.ToInt32(row["PrdPos"]);
			}
			catch (ArgumentException ae)
			{
				_prdPos = 7;
			}

			try
			{
				_isDisabled = Converter.ToBool(row["isDisabled"]);
			}
			catch (ArgumentException ae)
			{
				_isDisabled = false;
			}

			// bmi and weight catch every exception type, so a missing column and a failed
			// conversion both give 0.
			try
			{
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
				// A row without issuer_fkey falls back to 2.
				_issuer_fkey = Converter.ToUint(row["issuer_fkey"]);
			}
			catch (ArgumentException ae)
			{
				_issuer_fkey = 2;
			}

			try
			{
				_noProgressControl = Converter.ToBool(row["noprogresscontrol"]);
			}
			catch (ArgumentException ae)
			{
				_noProgressControl = false;
			}

			try
			{
				// A missing foodtype column is handled here; present values, including DBNull, go
				// through getFoodType.
				_foodtype = getFoodType(row["foodtype"]);
			}
			catch (ArgumentException ae)
			{
				_foodtype = FoodTypes.None;
			}

			MeasureList = new V8_MeasureCollection();

			try
			{
				_targetWeightFrom = Converter.ToDouble(row["targetWeightFrom"]);
			}
			catch (ArgumentException ae)
			{
				_targetWeightFrom = 0;
			}

			try
			{
				_targetWeightTo = Converter.ToDouble(row["targetWeightTo"]);
			}
			catch (ArgumentException ae)
			{
				_targetWeightTo = 0;
			}

			try
			{
				Hausarzt = row["hausarzt"].ToString();
			}
			catch (ArgumentException ae)
			{
				Hausarzt = String.Empty;
			}

			try
			{
				Krankenkasse = row["krankenkasse"].ToString();
			}
			catch (ArgumentException ae)
			{
				Krankenkasse = String.Empty;
			}

			try
			{
				// Enum.Parse ignores case and throws ArgumentException for an empty string or an
				// unknown name, so those values and a missing column all end as Mischtypus.
				string x = row["constitution"].ToString();

				ConstitutionType = (ConstitutionTypeEnum)Enum.Parse(typeof(ConstitutionTypeEnum), x, true);
			}
			catch (ArgumentException ae)
			{
				ConstitutionType = ConstitutionTypeEnum.Mischtypus;
			}
		}

		public int Age { get { return _age; } }

		public double RealAge { get { return _realAge; } }

		public double TF
		{
			set { _tF = value; }
			get { return _tF; }
		}

		public string ANSCHRIFT
		{
			set { _anschrift = value; }
			get { return _anschrift; }
		}

		public string PLZ
		{
			set { _plz = value; }
			get { return _plz; }
		}

		public string ORT
		{
			set { _ort = value; }
			get { return _ort; }
		}

		public string TELEFON
		{
			set { _telefon = value; }
			get { return _telefon; }
		}

		public string FAX
		{
			set { _fax = value; }
			get { return _fax; }
		}

		public string E_MAIL
		{
			set { _e_mail = value; }
			get { return _e_mail; }
		}

		public System.DateTime GEB_DATUM
		{
			set
			{
				_birthDate = value;
				// Adds 900 years to any year below 1880: a stored 1072 becomes 1972, while 1880
				// and later stay unchanged.
				if (_birthDate.Year < 1880)
				{
					_birthDate = _birthDate.AddYears(900);
				}
				_age = Time.GetAge(_birthDate);
				_realAge = Time.GetRealAge(_birthDate);
			}
			get { return _birthDate; }
		}

		public int PATIENT_ID;
		public short DELETED = 0;

		public string TITEL;

		public string Country;

		public short ANZ_MESSUNG = 0;
		public double ST_GEW = 0;
		public double ST_GROESSE = 0;
		public string BLUTHODR;
		public short DIABETES1 = 0;
		public short DIABETES2B = 0;
		public short ER_CHOLESTERIN = 0;
		public string SCHILDDRUESE;
		public short ER_HARNSAEURE;
		public short ER_BLUTFETT = 0;
		public string GESUNDHZST;
		public string ALLERGIEN;
		public string MEDIKAMENT;
		public short ANZ_DIAET = 0;
		public decimal GEWICHT_W;
		public decimal UEBGEW_SEIT;
		public string UEBGEW_GRUND;
		public short FAM_UEBG_V = 0;
		public short FAM_UEBG_M = 0;
		public short FAM_UEBG_P = 0;
		public short FAM_UEBG_B = 0;
		public short FAM_UEBG_S = 0;
		public double ZIELBMI = 0;
		public short CALCFUNCTION = 0;
		public int GRUPPE_ID;
		public string ALKOHOL;
		public System.DateTime LAST_STA_INV;
		public System.DateTime AUF_DATUM;
		public string VERSTOPFUNG;
		public System.DateTime LAST_INV;
		public string BEMERK;
		public short PAL = 0;
		public double ZIELGEWICHT = 0;
		public int ManualTargetWeight;
		public SexEnum GESCHLECHT;
		public int ANZ_STA_MES = 0;
		public short HERZ_SCH = 0;
		public short DEFIBRILATOR = 0;

		private string _name;
		private string _vorname;
		private double _tF = 0;
		private bool _noProgressControl = false;
		private FoodTypes _foodtype = FoodTypes.None;

		public string NAME
		{
			set { _name = value; }
			get { return _name; }
		}

		public string VORNAME
		{
			set { _vorname = value; }
			get { return _vorname; }
		}

		public string PRINT_LANG { get; set; }

		public int PrdPos
		{
			set { _prdPos = value; }
			get { return _prdPos; }
		}

		public bool IsDisabled
		{
			set { _isDisabled = value; }
			get { return _isDisabled; }
		}

		public Double Bmi
		{
			set { _bmi = value; }
			get { return _bmi; }
		}

		public Double Weight
		{
			set { _weight = value; }
			get { return _weight; }
		}

		public uint Issuer_fkey
		{
			set { _issuer_fkey = value; }
			get { return _issuer_fkey; }
		}

		public bool NoProgressControl
		{
			set { _noProgressControl = value; }
			get { return _noProgressControl; }
		}

		public FoodTypes FoodType
		{
			set { _foodtype = value; }
			get { return _foodtype; }
		}

		public double TargetWeightFrom
		{
			set { _targetWeightFrom = value; }
			get { return _targetWeightFrom; }
		}

		public double TargetWeightTo
		{
			set { _targetWeightTo = value; }
			get { return _targetWeightTo; }
		}

		public string Hausarzt { get; set; }
		public string Krankenkasse { get; set; }

		public ConstitutionTypeEnum ConstitutionType { get; set; }

		/// <summary>
		/// Gives the surname, a comma and a space, then the first name; a null part formats as
		/// empty text.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}, {1}",
						   _name,
						   _vorname);

		}

		/// <summary>
		/// Maps the foodtype column value case-insensitively: "SteakType" or "steaktype" gives
		/// SteakType, "spaghettitype" gives SpaghettiType, and DBNull, an empty string or any other
		/// text gives None.
		/// </summary>
		protected FoodTypes getFoodType(object obj)
		{
			FoodTypes ftype = FoodTypes.None;

			if (obj == DBNull.Value || obj.ToString().Length == 0)
			{
				return ftype;
			}

			switch (obj.ToString().ToLower())
			{
				case "steaktype":
					ftype = FoodTypes.SteakType;
					break;
				case "spaghettitype":
					ftype = FoodTypes.SpaghettiType;
					break;
				default:
					ftype = FoodTypes.None;
					break;
			}

			return ftype;
		}
	}
}
