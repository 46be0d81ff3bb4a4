using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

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
	
		/// <summary>
		/// The least-squares line through the points (x[i], y[i]), taken at each x; a flat line at
		/// the mean when all x are equal.
		/// </summary>
		public static double[] LinearTrend(IList<double> x, IList<double> y)
		{
			double meanX = x.Average(), meanY = y.Average();
			double sxx = 0, sxy = 0;
			for (int i = 0; i < x.Count; i++)
			{
				sxx += (x[i] - meanX) * (x[i] - meanX);
				sxy += (x[i] - meanX) * (y[i] - meanY);
			}
			double slope = 0 == sxx ? 0 : sxy / sxx;
			return x.Select(xi => meanY + slope * (xi - meanX)).ToArray();
		}
	}
}
