/*
 * Holds one measurement: sex, age, height, weight, the Rz, Xc and Pa values, and the body values
 * FFM, FM, FM%, BCM, ECW%, TBW and BMI, plus a date, a country and a meter type. Both filling
 * constructors chain to the default constructor and derive Rz_h and Xc_h by dividing Rz and Xc by
 * the height in metres. HeaderText and ToString produce semicolon-separated export lines whose
 * columns appear in the same order.
 */
using System;
using System.Text;
using System.Data;
using BelvaLor.Utils;

namespace BelvaLor.Info
{
	/// <summary>
	/// Repräsentiert eine Patienten-Messung.
	/// </summary>
	public class AnalysisMeasureInfo : Model
	{
		#region Membervariablen
		/// <summary>
		/// Each instance starts with a fresh GUID string, so it has an identifier even before any
		/// constructor body runs.
		/// </summary>
		private string _measure_Guid = Guid.NewGuid().ToString();
		/// <summary>
		/// No constructor here sets Import_ref, so it stays 0 unless it is assigned through the
		/// property.
		/// </summary>
		private int _import_ref = 0;
		private SexEnum _sex = SexEnum.Male;
		private int _age =0;
		private double _height = 0;
		private double _weight = 0;
		private double _rz = 0;
		private double _xc = 0;
		private double _pa = 0;
		private double _rz_h = 0;
		private double _xc_h = 0;
		private double _ffm= 0;
		private double _fm= 0;
		private double _fm_percent = 0;
		private double _bcm = 0;
		private double _ecw_percent = 0;
		private double _tbw = 0;
		private double _bmi = 0;
		/// <summary>
		/// DateTime.MinValue marks a date that has not been set.
		/// </summary>
		private DateTime _datum = DateTime.MinValue;
		private string _country = string.Empty;
		private string _meterType = string.Empty;
		#endregion

		#region Properties
		public string Measure_Guid
		{
			get { return _measure_Guid; }
			set { _measure_Guid = value; }
		}

		public int Import_ref
		{
			get { return _import_ref; }
			set { _import_ref = value; }
		}

		public SexEnum Sex
		{
			get { return _sex; }
			set { _sex = value; }
		}

		public int Age
		{
			get { return _age; }
			set { _age = value; }
		}

		public double Height
		{
			get { return _height; }
			set { _height = value; }
		}

		public double Weight
		{
			get { return _weight; }
			set { _weight = value; }
		}

		public double Rz
		{
			get { return _rz; }
			set { _rz = value; }
		}

		public double Xc
		{
			get { return _xc; }
			set { _xc = value; }
		}

		public double Pa
		{
			get { return _pa; }
			set { _pa = value; }
		}

		public double Rz_h
		{
			get { return _rz_h; }
			set { _rz_h = value; }
		}

		public double Xc_h
		{
			get { return _xc_h; }
			set { _xc_h = value; }
		}

		public double Ffm
		{
			get { return _ffm; }
			set { _ffm = value; }
		}

		public double Fm
		{
			get { return _fm; }
			set { _fm = value; }
		}

		public double Fm_percent
		{
			get { return _fm_percent; }
			set { _fm_percent = value; }
		}

		public double Bcm
		{
			get { return _bcm; }
			set { _bcm = value; }
		}

		public double Ecw_percent
		{
			get { return _ecw_percent; }
			set { _ecw_percent = value; }
		}

		public double Tbw
		{
			get { return _tbw; }
			set { _tbw = value; }
		}

		public double Bmi
		{
			get { return _bmi; }
			set { _bmi = value; }
		}

		public DateTime Datum
		{
			get { return _datum; }
			set { _datum = value; }
		}

		public string Country
		{
			get { return _country; }
			set { _country = value; }
		}	

		public string MeterType
		{
			get { return _meterType; }
			set { _meterType = value; }
		}
	
		#endregion

		#region Konstruktoren
		public AnalysisMeasureInfo()
		{
			// Both other constructors chain here. The DataRow constructor reads no country or
			// meter type column, so loaded rows always carry these two defaults.
			_meterType = "GALLERIA";
			_country = "D";
		}

		/// <summary>
		/// Rz_h and Xc_h are not parameters. They are computed from rz, xc and height, which is in
		/// centimetres.
		/// </summary>
		public AnalysisMeasureInfo(Guid guid, DateTime datum, SexEnum sex, int age, double height, double weight, double rz, double xc, double pa, double ffm, double fm, double fm_percent, double bcm, double ecw_percent, double tbw, double bmi) : this()
		{
			_measure_Guid = guid.ToString();
			_datum = datum;
			_sex = sex;
			_age = age;
			_height = height;
			_weight = weight;
			_rz = rz;
			_xc = xc;
			_pa = pa;
			_ffm = ffm;
			_fm = fm;
			_fm_percent = fm_percent;
			_bcm = bcm;
			_ecw_percent = ecw_percent;
			_tbw = tbw;
			_bmi = bmi;
			// Example: height 180 gives m = 1.8, so rz 500 gives Rz_h of about 277.78. A height of
			// 0 makes the double division return Infinity, or NaN when rz is also 0, rather than
			// throw.
			double m = _height/100;
			_rz_h = _rz / m;
			_xc_h = _xc/m;
		}

		public AnalysisMeasureInfo(DataRow row) :this()
		{

			// A missing measure_guid column, or a failing conversion, falls back to a newly
			// generated GUID instead of aborting the load.
			try
			{
				_measure_Guid = Converter.ToString(row["measure_guid"]);
			
			}
			catch
			{
				_measure_Guid = Guid.NewGuid().ToString();
			}
			
			// A null or empty stored value also gets a new GUID, so every loaded instance ends up
			// with a non-empty identifier.
			if(_measure_Guid == null || _measure_Guid.Length ==0) _measure_Guid = Guid.NewGuid().ToString();
			
			_datum = Converter.ToDateTime(row["datum"]);
			// Only the exact string "M" maps to Male. Any other value, including "m" or an empty
			// string, becomes Female.
			_sex = (Converter.ToString(row["sex"]) == "M" ? SexEnum.Male : SexEnum.Female);
			_age = Converter.ToInt32(row["age"]);
			_height = Converter.ToDouble(row["height"]);
			// m is taken from the height just read and is used below for Rz_h and Xc_h, with the
			// same formula as the value constructor.
			double m = _height/100;
			_weight = Converter.ToDouble(row["weight"]);
			_rz = Converter.ToDouble(row["rz"]);
			_xc = Converter.ToDouble(row["xc"]);
			_pa = Converter.ToDouble(row["pa"]);
			_rz_h = _rz/m;
			_xc_h = _xc/m;
			_ffm = Converter.ToDouble(row["ffm"]);
			_fm = Converter.ToDouble(row["fm"]);
			_fm_percent = Converter.ToDouble(row["fmpercent"]);
			_bcm = Converter.ToDouble(row["bcm"]);
			_ecw_percent = Converter.ToDouble(row["ecw_percent"]);
			_tbw = Converter.ToDouble(row["tbw"]);
			_bmi = Converter.ToDouble(row["bmi"]);
		}
		#endregion
	
		#region Methoden
		/// <summary>
		/// Lists 19 German column titles, each followed by a semicolon, in the exact order ToString
		/// writes its values. Measure_Guid and Import_ref are not exported.
		/// </summary>
		public static string HeaderText()
		{
			StringBuilder sb = new StringBuilder();
		
			sb.Append("Geschlecht;");
			sb.Append("Alter;");
			sb.Append("Größe;");
			sb.Append("Gewicht;");
			sb.Append("Rz;");
			sb.Append("Xc;");
			sb.Append("Pa;");
			sb.Append("Rz/H;");
			sb.Append("Xc/H;");
			sb.Append("FFM;");
			sb.Append("FM;");
			sb.Append("FM%;");
			sb.Append("BCM;");
			sb.Append("ECW%;");
			sb.Append("TBW;");
			sb.Append("BMI;");
			sb.Append("Datum;");
			sb.Append("Land;");
			sb.Append("Messgerät;");

			return sb.ToString();
		}
		#endregion

	
		#region Overrides
		/// <summary>
		/// Wraps each value in single quotes and ends it with a semicolon, giving 19 fields that
		/// match HeaderText. Numbers and the date are formatted with the current culture, so under
		/// a German culture a height of 1.8 is written as '1,8'.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			// Any sex other than Male is written as W.
			sb.AppendFormat("'{0}';", _sex == SexEnum.Male ? "M" : "W");
			sb.AppendFormat("'{0}';", _age);
			sb.AppendFormat("'{0}';", _height);
			sb.AppendFormat("'{0}';", _weight);
			sb.AppendFormat("'{0}';", _rz);
			sb.AppendFormat("'{0}';", _xc);
			sb.AppendFormat("'{0}';", _pa);
			sb.AppendFormat("'{0}';", _rz_h);
			sb.AppendFormat("'{0}';", _xc_h);
			sb.AppendFormat("'{0}';", _ffm);
			sb.AppendFormat("'{0}';", _fm);
			sb.AppendFormat("'{0}';", _fm_percent);
			sb.AppendFormat("'{0}';", _bcm);
			sb.AppendFormat("'{0}';", _ecw_percent);
			sb.AppendFormat("'{0}';", _tbw);
			sb.AppendFormat("'{0}';", _bmi);
			sb.AppendFormat("'{0}';", _datum);
			sb.AppendFormat("'{0}';", _country);	
			sb.AppendFormat("'{0}';", _meterType);	
			return sb.ToString();
		}
		#endregion
	}
}
