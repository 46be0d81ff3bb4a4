/*
 * Reads one person's row of name, sex, age, height, weight, Rz and Xc into typed fields. Numeric
 * columns are read as doubles, and all except weight are then narrowed to int.
 */
namespace BelvaLor.Info
{
	using System.Data;
	using BelvaLor.Utils;

	public class ExcelAnalysisInfo
	{
		private string _name;

		public string Name
		{
			get { return _name; }
			set
			{
				_name = value;
			}
		}

		private string _vorname;

		public string Vorname
		{
			get { return _vorname; }
			set
			{
				_vorname = value;
			}
		}

		private string _sex;

		public string Sex
		{
			get { return _sex; }
			set
			{
				_sex = value;
			}
		}

		private int _age;

		public int Age
		{
			get { return _age; }
			set
			{
				_age = value;
			}
		}

		private int _height;

		public int Height
		{
			get { return _height; }
			set
			{
				_height = value;
			}
		}

		private double _weight;

		public double Weight
		{
			get { return _weight; }
			set
			{
				_weight = value;
			}
		}

		private int _rz;

		public int Rz
		{
			get { return _rz; }
			set
			{
				_rz = value;
			}
		}

		private int _xc;

		public int Xc
		{
			get { return _xc; }
			set
			{
				_xc = value;
			}
		}

		public ExcelAnalysisInfo(DataRow row)
		{
			_name = Converter.ToString(row["name"]);
			_vorname = Converter.ToString(row["vorname"]);
			// The sex text is upper-cased and compared with "M", so "m" gives "M" and anything
			// else, such as "w" or "x", becomes "F".
			_sex = Converter.ToString(row["geschlecht"]).ToUpper() == "M" ? "M" : "F";
			// The int casts drop the fraction toward zero, so an age of 34.9 becomes 34 and a
			// height of 172.6 becomes 172.
			_age = (int)Converter.ToDouble(row["alter"]);
			_height = (int)Converter.ToDouble(row["größe"]);
			_weight = Converter.ToDouble(row["gewicht"]);
			_rz = (int)Converter.ToDouble(row["rz"]);
			_xc = (int)Converter.ToDouble(row["xc"]);
		}
	}
}
