using System;

namespace BelvaLor.Framework
{
	public static class Mathematics
	{
		/// <summary>
		/// Commercial rounding: a half rounds away from zero (2.5 to 3, -2.5 to -3).
		/// </summary>
		public static double CommercialRound(double value, int digits)
		{
			return Math.Round(value, digits, MidpointRounding.AwayFromZero);
		}
	}
}
