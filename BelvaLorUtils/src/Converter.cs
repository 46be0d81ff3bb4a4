using System;
using System.Globalization;

namespace BelvaLor.Utils
{
	/// <summary>
	/// Turns values read from the database, files and text boxes into typed values. A null or DBNull
	/// value, and text that does not parse, gives the type's empty value (0, false, string.Empty,
	/// Guid.Empty, DateTime.MinValue). Text is read in the current culture first, then invariantly.
	/// </summary>
	public static class Converter
	{
		public static bool IsNull(object value)
		{
			return value == null || value == DBNull.Value;
		}

		public static bool IsNullOrEmpty(object value)
		{
			return IsNull(value) || value.ToString().Length == 0;
		}

		public static string ToString(object value)
		{
			return IsNull(value) ? string.Empty : value.ToString();
		}

		/// <summary>
		/// Same as ToString, trimmed.
		/// </summary>
		public static string ToStringSafty(object value)
		{
			return ToString(value).Trim();
		}

		/// <summary>
		/// The value for a database parameter: DBNull for null or empty text.
		/// </summary>
		public static object ToStringOrDBNull(string value)
		{
			if (string.IsNullOrEmpty(value))
				return DBNull.Value;
			return value;
		}

		public static double ToDouble(this object value)
		{
			double result = ToDoubleOrNaN(value);
			return double.IsNaN(result) ? 0d : result;
		}

		/// <summary>
		/// Like ToDouble, but NaN where there is no value.
		/// </summary>
		public static double ToDoubleOrNaN(object value)
		{
			if (IsNull(value))
				return double.NaN;
			if (!(value is string))
				return Convert.ToDouble(value, CultureInfo.CurrentCulture);

			string text = ((string)value).Trim();
			double result;
			if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out result)
				|| double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
				return result;
			return double.NaN;
		}

		public static decimal ToDecimal(object value)
		{
			return (decimal)ToDouble(value);
		}

		public static int ToInt(this object value)
		{
			return (int)Math.Round(ToDouble(value), MidpointRounding.AwayFromZero);
		}

		public static int ToInt32(object value)
		{
			return ToInt(value);
		}

		public static short ToShort(object value)
		{
			return (short)ToInt(value);
		}

		public static uint ToUint(object value)
		{
			return (uint)ToDouble(value);
		}

		/// <summary>
		/// True for true, for a number other than 0, and for the texts "true", "yes", "ja", "x".
		/// </summary>
		public static bool ToBool(object value)
		{
			if (IsNull(value))
				return false;
			if (value is bool)
				return (bool)value;

			string text = value.ToString().Trim().ToLowerInvariant();
			double number;
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return number != 0d;
			return text == "true" || text == "yes" || text == "ja" || text == "x";
		}

		public static Guid ToGuid(object value)
		{
			if (IsNull(value))
				return Guid.Empty;
			if (value is Guid)
				return (Guid)value;

			Guid result;
			return Guid.TryParse(value.ToString(), out result) ? result : Guid.Empty;
		}

		public static DateTime ToDateTime(object value)
		{
			if (IsNull(value))
				return DateTime.MinValue;
			if (value is DateTime)
				return (DateTime)value;
			// A spreadsheet's date or time as a number: days since 1899-12-30, the time of day as
			// their fraction.
			if (value is double && (double)value > -657435.0 && (double)value < 2958466.0)
				return DateTime.FromOADate((double)value);

			DateTime result;
			if (DateTime.TryParse(value.ToString(), CultureInfo.CurrentCulture, DateTimeStyles.None, out result)
				|| DateTime.TryParse(value.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
				return result;
			return DateTime.MinValue;
		}
	}
}
