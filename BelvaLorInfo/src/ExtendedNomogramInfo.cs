/*
 * Extends NomogramInfo with a sex, integer from/to bounds for age, BMI, height and Fm percent, and
 * double values named Bcm, Tbw, Ecw_percent, Fm, Fm_percent, Weight, Height and Bmi. Values are
 * set once by one of two constructors. One takes every value as a parameter and hands the vectors
 * and alpha to the base constructor. The other calls base(row) first and then reads its own
 * columns from the same row.
 */
namespace BelvaLor.Info
{
	using System.Data;
	using BelvaLor.Utils;

	public class ExtendedNomogramInfo : NomogramInfo
	{
		private SexEnum _sex;
		private int _ageFrom;
		private int _ageTo;
		private int _bmiFrom;
		private int _bmiTo;
		private int _heightFrom;
		private int _heightTo;
		private int _fmPercentFrom;
		private int _fmPercentTo;
		private double _bcm;
		private double _tbw;
		private double _ecw_percent;
		private double _fm;
		private double _fm_percent;
		private double _weight;
		private double _height;
		private double _bmi;

		/// <summary>
		/// All properties here are get-only and the fields are private, so after construction the
		/// values cannot change from outside this class.
		/// </summary>
		public SexEnum Sex
		{
			get
			{
				return _sex;
			}
		}

		public int AgeFrom
		{
			get
			{
				return _ageFrom;
			}
		}

		public int AgeTo
		{
			get
			{
				return _ageTo;
			}
		}

		public int BmiFrom
		{
			get
			{
				return _bmiFrom;
			}
		}

		public int BmiTo
		{
			get
			{
				return _bmiTo;
			}
		}

		public int HeightFrom
		{
			get
			{
				return _heightFrom;
			}
		}

		public int HeightTo
		{
			get
			{
				return _heightTo;
			}
		}

		public int Fm_percentFrom
		{
			get
			{
				return _fmPercentFrom;
			}
		}

		public int Fm_percentTo
		{
			get
			{
				return _fmPercentTo;
			}
		}

		public double Bcm
		{
			get
			{
				return _bcm;
			}
		}

		public double Tbw
		{
			get
			{
				return _tbw;
			}
		}

		public double Ecw_percent
		{
			get
			{
				return _ecw_percent;
			}
		}

		public double Fm
		{
			get
			{
				return _fm;
			}
		}

		public double Fm_percent
		{
			get
			{
				return _fm_percent;
			}
		}

		public double Weight
		{
			get
			{
				return _weight;
			}
		}

		public double Height
		{
			get
			{
				return _height;
			}
		}

		public double Bmi
		{
			get
			{
				return _bmi;
			}
		}

		public ExtendedNomogramInfo(int count, Vector center, Vector stdDev, Vector radius95, Vector radius75, Vector radius50, double alpha, SexEnum sex, int ageFrom, int ageTo, int bmiFrom,
			int bmiTo, int heightFrom, int heightTo, int fmPercentFrom, int fmPercentTo, double bcm, double tbw, double ecw_percent, double fm, double fm_percent, double weight, double height, double bmi)
		: base(center, stdDev, radius95, radius75, radius50, alpha)
		{
			_n = count;
			_sex = sex;
			_ageFrom = ageFrom;
			_ageTo = ageTo;
			_bmiFrom = bmiFrom;
			_bmiTo = bmiTo;
			_heightFrom = heightFrom;
			_heightTo = heightTo;
			_fmPercentFrom = fmPercentFrom;
			_fmPercentTo = fmPercentTo;

			_bcm = bcm;
			_tbw = tbw;
			_ecw_percent = ecw_percent;
			_fm = fm;
			_fm_percent = fm_percent;
			_weight = weight;
			_height = height;
			_bmi = bmi;
		}

		public ExtendedNomogramInfo(DataRow row) : base(row)
		{
			// The sex text is upper-cased before matching, so "male" or "Male" give Male; "BOTH"
			// and any unmatched text such as "m" both give Both.
			switch (Converter.ToString(row["sex"]).ToUpper())
			{
				case "MALE":
					_sex = SexEnum.Male;
					break;
				case "FEMALE":
					_sex = SexEnum.Female;
					break;
				case "BOTH":
					_sex = SexEnum.Both;
					break;
				default:
					_sex = SexEnum.Both;
					break;
			}

			// Bounds are read as integers and the other values as doubles; DataRow column lookup
			// by name falls back to a case-insensitive match, so heightFrom and agefrom can both
			// resolve.
			_ageFrom = Converter.ToInt32(row["agefrom"]);
			_ageTo = Converter.ToInt32(row["ageto"]);
			_bmiFrom = Converter.ToInt32(row["bmifrom"]);
			_bmiTo = Converter.ToInt32(row["bmito"]);
			_heightFrom = Converter.ToInt32(row["heightFrom"]);
			_heightTo = Converter.ToInt32(row["heightTo"]);
			_fmPercentFrom = Converter.ToInt32(row["fmPercentFrom"]);
			_fmPercentTo = Converter.ToInt32(row["fmPercentTo"]);
			_bcm = Converter.ToDouble(row["bcm"]);
			_tbw = Converter.ToDouble(row["tbw"]);
			_ecw_percent = Converter.ToDouble(row["ecw_percent"]);
			_fm = Converter.ToDouble(row["fm"]);
			_fm_percent = Converter.ToDouble(row["fm_percent"]);
			_weight = Converter.ToDouble(row["weight"]);
			_height = Converter.ToDouble(row["height"]);
			_bmi = Converter.ToDouble(row["bmi"]);
		}
	}
}
