/*
 * Keeps MeasureInfo objects in an ArrayList. It refuses other types, skips repeats of items that
 * have a Messung_ID, computes the mean PaRARB on demand and sorts by ID or date.
 */
namespace BelvaLor.Info
{
	using System;
	using System.Collections;

	public class MeasureCollection : ArrayList
	{
		private double _meanPa;

		/// <summary>
		/// Because reading recomputes, after all items are removed MeanPa still returns the mean
		/// from the last non-empty read, or 0 if there was none.
		/// </summary>
		public double MeanPa { get { calculateMeans(); return _meanPa; } private set { _meanPa = value; } }

		public int Add(MeasureInfo measure)
		{
			return Add((object)measure);
		}

		/// <summary>
		/// This is the average of PaRARB over all items, taken each time MeanPa is read. It is left
		/// unchanged when the list is empty, so a division by zero never happens.
		/// </summary>
		private void calculateMeans()
		{
			double sum_pa = 0d;
			foreach (MeasureInfo info in this)
			{
				sum_pa += info.PaRARB;
			}
			if (0 < Count)
			{
				MeanPa = sum_pa / Count;
			}
		}

		public override int Add(object value)
		{
			MeasureInfo m = value as MeasureInfo;
			// The exact-type check also rejects subclasses of MeasureInfo.
			if (null == m || m.GetType() != typeof(MeasureInfo))
			{
				throw new ArgumentException("Measure expected!");
			}

			// Items with an empty Messung_ID skip the IndexOf check, so the same one can be added
			// repeatedly.
			if (Guid.Empty != m.Messung_ID)
			{
				int index = IndexOf(value);
				if (0 > index)
				{
					return base.Add(value);
				}
				else
				{
					return index;
				}
			}
			else
			{
				return base.Add(value);
			}
		}

		public override void Sort()
		{
			// The parameterless Sort orders by date, newest first.
			Sort(MeasureFields.Date, false);
		}

		public void Sort(MeasureFields sortField, bool isAscending)
		{
			switch (sortField)
			{
				case MeasureFields.MeasureID:
					base.Sort(new IdComparer());
					break;
				case MeasureFields.Date:
					base.Sort(new DateComparer());
					break;
			}

			// Descending order comes from sorting ascending and then reversing, e.g. dates 1, 3, 2
			// become 1, 2, 3 and then 3, 2, 1.
			if (!isAscending)
			{
				base.Reverse();
			}
		}

		private sealed class IdComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				MeasureInfo m1 = (MeasureInfo)x;
				MeasureInfo m2 = (MeasureInfo)y;
				return m1.Messung_ID.CompareTo(m2.Messung_ID);
			}
		}

		private sealed class DateComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				MeasureInfo m1 = (MeasureInfo)x;
				MeasureInfo m2 = (MeasureInfo)y;
				return m1.Datum.CompareTo(m2.Datum);
			}
		}

		public enum MeasureFields
		{
			MeasureID,
			Date
		}
	}
}
