/*
 * Parses one row of the body-measurement sheet into typed values. Most columns are read directly,
 * and the row fails if one of them is absent. The two fitness columns go through getRow and fall
 * back to an empty string, and the age must be positive.
 */
using System;
using System.Data;

using BelvaLor.Info;
using BelvaLor.Utils;

namespace BelvaLor.Exchange.Excel2
{
	public class Xls2Info
	{
		private string _klasse;
		private string _nummer;
		private SexEnum _sex;
		private int _age;
		private double _height_m;
		private double _weight_kg;
		private double _bellyLength_cm;
		private string _notice;
		
		private int _rzRARF;
		private int _xcRARF;
		private int _rzRALA;
		private int _xcRALA;
		
		private int _rzRFLF;
		private int _xcRFLF;
		private int _rzLALF;
		private int _xcLALF;

		public string Klasse
		{
			get { return _klasse; }
			set { _klasse = value; }
		}

		public string Nummer
		{
			get { return _nummer; }
			set { _nummer = value; }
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

		public string Notice
		{
			get { return _notice; }
			set { _notice = value; }
		}

		public int Height_cm
		{
			// Height is stored in metres and converted with truncation: 1.75 gives 175.
			get{ return (int)(_height_m * 100); }
		}

		public double Weight_kg
		{
			get { return _weight_kg; }
			set { _weight_kg = value; }
		}

		public double BellyLength_cm
		{
			get { return _bellyLength_cm; }
			set { _bellyLength_cm = value; }
		}

		public int RzRARF
		{
			get { return _rzRARF; }
			set { _rzRARF = value;}
		}

		public int XcRARF
		{
			get { return _xcRARF;}
			set { _xcRARF = value; }
		}

		public int RzRALA
		{
			get { return _rzRALA;}
			set { _rzRALA = value;}
		}

		public int XcRALA
		{
			get { return _xcRALA;}
			set { _xcRALA = value;}
		}

		public int RzRFLF
		{
			get { return _rzRFLF;}
			set { _rzRFLF = value;}
		}

		public int XcRFLF
		{
			get { return _xcRFLF;}
			set { _xcRFLF = value;}
		}

		public int RzLALF
		{
			get { return _rzLALF;}
			set { _rzLALF = value;}
		}

		public int XcLALF
		{
			get { return _xcLALF;}
			set { _xcLALF = value;}
		}

		public Xls2Info(DataRow row)
		{
			_klasse = Converter.ToString(row["klasse"]);
			_nummer = Converter.ToString(row["nummer"]);
			// Only M, in either case, gives Male; any other value gives Female.
			_sex = Converter.ToString(row["geschlecht"]).ToUpper() == "M" ? SexEnum.Male : SexEnum.Female;
			_age = Converter.ToInt32(row["alter"]);
			// Zero or negative age throws, and the importer records the message as the row error.
			if (_age <= 0)
			{
				throw new ArgumentException("Birthdate or Age excepted");
			}
			string fitness = getRow(row, "Fitnesszustand");
			string cooper = getRow(row, "CooperTest");
			// Index 0 is the line break, so the notice holds two lines: the fitness value, then
			// the Cooper test value.
			_notice = string.Format("Fitnesszustand: {1}{0}CooperTest: {2}", Environment.NewLine, fitness, cooper);
			
			_height_m = Converter.ToDouble(row["groesse_m"]);
			_weight_kg = Converter.ToDouble(row["gewicht_kg"]);
			_bellyLength_cm = Converter.ToDouble(row["bauchumfang_cm"]);
			
			// Values are read as doubles and truncated to int, e.g. 512.8 becomes 512.
			_rzRARF = (int)Converter.ToDouble(row["rzRARF"]);
			_xcRARF = (int)Converter.ToDouble(row["xcRARF"]);
			_rzRALA = (int)Converter.ToDouble(row["rzRALA"]);
			_xcRALA = (int)Converter.ToDouble(row["xcRALA"]);
			_rzRFLF = (int)Converter.ToDouble(row["rzRFLF"]);
			_xcRFLF = (int)Converter.ToDouble(row["xcRFLF"]);
			_rzLALF = (int)Converter.ToDouble(row["rzLALF"]);
			_xcLALF = (int)Converter.ToDouble(row["xcLALF"]);
		}

		private string getRow(DataRow row, string name)
		{
			return getRow(row, name, String.Empty);
		}

		/// <summary>
		/// Any exception while reading the column, such as a missing column, yields defaultValue.
		/// </summary>
		private string getRow(DataRow row, string name, string defaultValue)
		{
			string ret = defaultValue;
			try
			{
				ret = Converter.ToString(row[name]);
			}
			catch
			{
				ret = defaultValue;
			}
			return ret;
		}
	}
}
