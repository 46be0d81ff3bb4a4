using System.Globalization;

namespace BelvaLor.Utils
{
	public static class Sys
	{
		/// <summary>
		/// The decimal separator of the current culture.
		/// </summary>
		public static char GetCommaSeperator()
		{
			return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
		}

		/// <summary>
		/// The decimal separator a number written as text uses: the last ',' or '.' in it; the current
		/// culture's where it has none.
		/// </summary>
		public static char GetCommaSeperator(string value)
		{
			int position = value.LastIndexOfAny(new[] { ',', '.' });
			return 0 > position ? GetCommaSeperator() : value[position];
		}
	}
}
