using System;

namespace BelvaLor.Utils
{
	public enum TimeFormatEnum
	{
		DateOnly,
		DateTime
	}

	public static class TimeHelper
	{
		/// <summary>
		/// The short date of the current culture, followed by the short time unless only the date
		/// is asked for.
		/// </summary>
		public static string ToShortDateTimeString(DateTime dateTime, TimeFormatEnum format = TimeFormatEnum.DateTime)
		{
			return TimeFormatEnum.DateOnly == format ? dateTime.ToShortDateString() : dateTime.ToShortDateString() + " " + dateTime.ToShortTimeString();
		}

		/// <summary>
		/// The current time in the format, whose arguments 0 to 6 are its year, month, day, hour,
		/// minute, second and millisecond.
		/// </summary>
		public static string GetDateTimeString(string format)
		{
			DateTime now = DateTime.Now;
			return string.Format(format, now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond);
		}
	}
}
