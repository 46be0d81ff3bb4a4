/*
 * An ArrayList of PatientInfo objects that can sort itself by name, by birthday within the year,
 * or by full birth date. Sort orders the list ascending with one of three private comparers, then
 * reverses the whole list when descending order is asked for.
 */
using System;
using System.Collections;

namespace BelvaLor.Info
{
	public class PatientsCollection : ArrayList
	{
		public enum PatientFields
		{
			Name,
			Birthday,
			Birthdate
		}


		public void Sort( PatientFields sortField, bool isAscending )
		{
			switch( sortField )
			{
				case PatientFields.Name:
					base.Sort( new PatientsCollection.NameComparer() );
					break;

				// Birthday ignores the year: 1980-03-01 sorts after 1975-01-15 but before
				// 1975-12-24, while Birthdate would put 1975-12-24 first.
				case PatientFields.Birthday:
					base.Sort( new PatientsCollection.BirthdayComparer() );
					break;

				case PatientFields.Birthdate:
					base.Sort( new PatientsCollection.BirthdateComparer() );
					break;
			}

			if( ! isAscending )
			{
				base.Reverse();
			}
		}


		private class NameComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				PatientInfo x1 = (PatientInfo) x;
				PatientInfo x2 = (PatientInfo) y;
	
				return x1.NAME.CompareTo( x2.NAME );
			}
		}


		private class BirthdayComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				// A null on either side compares as 1, so it counts as the greater item in
				// whichever position it appears.
				if ( x == null || y == null ) return 1;

                PatientInfo x1 = (PatientInfo) x;
				PatientInfo x2 = (PatientInfo) y;

				// The year is replaced by 2004, a leap year, so only month and day count. A 29
				// February birthday can be built in that year and sorts between 28 February and
				// 1 March.
				int day1 = x1.GEB_DATUM.Day;
				int month1 = x1.GEB_DATUM.Month;

				DateTime d1;
				try
				{
                    d1 = new DateTime(2004, month1, day1);
				}
				catch
				{
					return 1;
				}

				int day2 = x2.GEB_DATUM.Day;
				int month2 = x2.GEB_DATUM.Month;

				DateTime d2;
				try
				{
					d2 = new DateTime( 2004, month2, day2 );
				}
				catch
				{
					return 1;
				}

				return d1.CompareTo( d2 );
			}
		}


		private class BirthdateComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				PatientInfo x1 = (PatientInfo) x;
				PatientInfo x2 = (PatientInfo) y;
	
				return x1.GEB_DATUM.CompareTo( x2.GEB_DATUM );
			}
		}
	}
}
