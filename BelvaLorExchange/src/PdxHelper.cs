/*
 * Replaces a fixed set of single characters in a string with German umlauts and ß, using one
 * Regex.Replace pass per pair. Each pass works on the previous pass's output, and the mapping
 * comes only from the pattern literals below.
 */
using System;
using System.Text.RegularExpressions;

namespace BelvaLor.Exchange
{
	/// <summary>
	/// Summary description for PdxHelper.
	/// </summary>
	public sealed class PdxHelper
	{
		/// <summary>
		/// Converter from osx character set to win1252
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string ConvertString(string text)
		{
			// Null and empty input both return String.Empty rather than null.
			if (text == null || text.Length == 0)
				return String.Empty;

			// IgnoreCase lets an upper- or lower-case form of a pattern letter match as well, not
			// only the exact literal.
			RegexOptions options = ((RegexOptions.IgnoreCase));
			string tmpVar = text;
			String pattern = "õ";
			string convText = System.Text.RegularExpressions.Regex.Replace(tmpVar, pattern, "ä", options);
			pattern = "─".ToString();
			convText = System.Text.RegularExpressions.Regex.Replace(convText, pattern, "Ä", options);
			pattern = "÷";
			convText = System.Text.RegularExpressions.Regex.Replace(convText, pattern, "ö", options);
			pattern = "Í";
			convText = System.Text.RegularExpressions.Regex.Replace(convText, pattern, "Ö", options);
			pattern = "³";
			convText = System.Text.RegularExpressions.Regex.Replace(convText, pattern, "ü", options);
			// Every underscore in the input becomes Ü, so "A_B" is returned as "AÜB".
			pattern = "_";
			convText = System.Text.RegularExpressions.Regex.Replace(convText, pattern, "Ü", options);
			pattern = "▄".ToString();
			convText = System.Text.RegularExpressions.Regex.Replace(convText, pattern, "Ü", options);
			pattern = "¯";
			convText = System.Text.RegularExpressions.Regex.Replace(convText, pattern, "ß", options);
			pattern = "¯";
			convText = System.Text.RegularExpressions.Regex.Replace(convText, pattern, "ß", options);
			pattern = "▀".ToString();
			convText = System.Text.RegularExpressions.Regex.Replace(convText, pattern, "ß", options);
			return convText;
		}
	}
}
