/*
 * Stores eight integer point values for one patient GUID and date, and keeps Summary as their sum.
 * Every PointsN setter and the value constructor call calcSummary, which adds all eight. The
 * DataRow constructor instead takes Summary from the result column and never sums, so after
 * loading, Summary equals the stored result until a PointsN setter recomputes it.
 */
namespace BelvaLor.Info
{
	using System;
	using System.Data;
	using BelvaLor.Utils;

	public class FindriskInfo
	{
		private uint _findrisk_key;

		public uint Findrisk_key
		{
			get { return _findrisk_key; }
			set
			{
				_findrisk_key = value;
			}
		}

		public Guid Patient_FK { get; set; }


		private DateTime _datum;
		public DateTime Datum
		{
			get { return _datum; }
			set
			{
				_datum = value;
			}
		}

		private int _points1;
		public int Points1
		{
			get { return _points1; }
			set
			{
				_points1 = value;
				calcSummary();
			}
		}

		private int _points2;
		public int Points2
		{
			get { return _points2; }
			set
			{
				_points2 = value;
				calcSummary();
			}
		}

		private int _points3;
		public int Points3
		{
			get { return _points3; }
			set
			{
				_points3 = value;
				calcSummary();
			}
		}

		private int _points4;
		public int Points4
		{
			get { return _points4; }
			set
			{
				_points4 = value;
				calcSummary();
			}
		}

		private int _points5;
		public int Points5
		{
			get { return _points5; }
			set
			{
				_points5 = value;
				calcSummary();
			}
		}

		private int _points6;
		public int Points6
		{
			get { return _points6; }
			set
			{
				_points6 = value;
				calcSummary();
			}
		}

		private int _points7;
		public int Points7
		{
			get { return _points7; }
			set
			{
				_points7 = value;
				calcSummary();
			}
		}

		private int _points8;
		public int Points8
		{
			get { return _points8; }
			set
			{
				_points8 = value;
				calcSummary();
			}
		}

		private int _summary;
		public int Summary
		{
			get { return _summary; }
		}

		/// <summary>
		/// Leaves every point and Summary at 0 and Patient_FK at Guid.Empty.
		/// </summary>
		public FindriskInfo(){}

		public FindriskInfo(Guid patient_fkey, DateTime datum, int points1, int points2, int points3, int points4, int points5, int points6, int points7, int points8)
		{
			// The key starts at 0; only the DataRow constructor reads one.
			_findrisk_key = 0;
			Patient_FK = patient_fkey;
			_datum = datum;
			_points1 = points1;
			_points2 = points2;
			_points3 = points3;
			_points4 = points4;
			_points5 = points5;
			_points6 = points6;
			_points7 = points7;
			_points8 = points8;
			calcSummary();
		}

		public FindriskInfo(DataRow row)
		{
			// uint.Parse throws FormatException for non-numeric text and OverflowException for a
			// negative or too large key, so a bad key fails the whole load.
			_findrisk_key = uint.Parse(row["findrisk_key"].ToString());
			Patient_FK = Converter.ToGuid(row["patient_fk"]);
			_datum = Converter.ToDateTime(row["datum"]);
			_points1 = Converter.ToInt32(row["points1"]);
			_points2 = Converter.ToInt32(row["points2"]);
			_points3 = Converter.ToInt32(row["points3"]);
			_points4 = Converter.ToInt32(row["points4"]);
			_points5 = Converter.ToInt32(row["points5"]);
			_points6 = Converter.ToInt32(row["points6"]);
			_points7 = Converter.ToInt32(row["points7"]);
			_points8 = Converter.ToInt32(row["points8"]);
			_summary = Converter.ToInt32(row["result"]);
		}

		private void calcSummary()
		{
			// Example: points 3, 0, 2, 1, 0, 4, 0, 5 give a Summary of 15.
			int summary = _points1 + _points2 + _points3 + _points4 + _points5 + _points6 + _points7 + _points8;
			_summary = summary;
		}
	}
}
