/*
 * Holds an age range, a BMI range and a SexEnum value, all set by the constructor and changeable
 * through plain properties.
 */
namespace BelvaLor.Info
{
	public class CrdeImportFilterInfo
	{
		private int _ageFrom;
		private int _ageTo;
		private double _bmiFrom;
		private double _bmiTo;
		private SexEnum _sex;

		/// <summary>
		/// No check keeps From at or below To, so a range such as AgeFrom 60 with AgeTo 20 is
		/// stored as given.
		/// </summary>
		public CrdeImportFilterInfo(int ageFrom, int ageTo, double bmiFrom, double bmiTo, SexEnum sex)
		{
			_ageFrom = ageFrom;
			_ageTo = ageTo;
			_bmiFrom = bmiFrom;
			_bmiTo = bmiTo;
			_sex = sex;
		}

		public int AgeFrom
		{
			get { return _ageFrom; }
			set {
				_ageFrom = value;
			}
		}

		public int AgeTo
		{
			get{ return _ageTo; }
			set{
				_ageTo = value;
			}
		}

		public double BmiFrom
		{
			get { return _bmiFrom; }
			set
			{
				_bmiFrom = value;
			}
		}

		public double BmiTo
		{
			get
			{
				return _bmiTo;
			}
			set
			{
				_bmiTo = value;
			}
		}

		public SexEnum Sex
		{
			get
			{
				return _sex;
			}
			set
			{
				_sex = value;
			}
		}
	}
}
