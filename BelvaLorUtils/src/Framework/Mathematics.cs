using System;
using System.Globalization;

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

		/// <summary>
		/// The sum of the digits the number is written with, sign and decimal point left out:
		/// 849.8 gives 29, -44 gives 8.
		/// </summary>
		public static int QuerSumme(double value)
		{
			int sum = 0;
			foreach (char c in value.ToString(CultureInfo.InvariantCulture))
			{
				if (char.IsDigit(c))
					sum += c - '0';
			}
			return sum;
		}
	}
}
