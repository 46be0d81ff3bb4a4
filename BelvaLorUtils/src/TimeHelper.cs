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
	}
}
