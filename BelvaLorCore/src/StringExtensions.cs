using System;
using System.Linq;

namespace BelvaLor.Core
{
	public static class StringExtensions
	{
		/// <summary>
		/// The last <paramref name="length"/> characters, or the whole text when it is shorter.
		/// </summary>
		public static string Right(this string value, int length)
		{
			return value.Length <= length ? value : value.Substring(value.Length - length);
		}

		/// <summary>
		/// The first <paramref name="length"/> characters, or the whole text when it is shorter.
		/// </summary>
		public static string Truncate(this string value, int length)
		{
			return value.Length <= length ? value : value.Substring(0, length);
		}

		public static bool ContainsLetter(this string value)
		{
			return value.Any(char.IsLetter);
		}
	}
}
