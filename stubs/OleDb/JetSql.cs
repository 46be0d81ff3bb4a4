// Stand-in for the Jet/ACE OLE DB provider: turns the program's Jet SQL into SQLite SQL.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
	/// <summary>
	/// The Jet rules the program's SQL relies on:
	/// - parameters (@name, [@name], ?) bind by position: each distinct name is one parameter, in the
	///   order of its first appearance, whatever the names of the parameters given; each ? is one;
	/// - SELECT TOP n;
	/// - {guid {...}} literals and the words True and False;
	/// - "text" as a string literal;
	/// - UPDATE a INNER JOIN b ON ... SET ... WHERE ...
	/// </summary>
	internal static class JetSql
	{
		private static readonly Regex sm_guidLiteral = new Regex(@"\G\{guid\s*\{([0-9A-Fa-f-]+)\}\}", RegexOptions.IgnoreCase);
		private static readonly Regex sm_updateJoin = new Regex(@"^\s*UPDATE\s+(?<from>.+?\bJOIN\b.+?)\s+SET\s+(?<set>.+?)(?:\s+WHERE\s+(?<where>.+?))?\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		/// <summary>
		/// The SQLite text, with the parameters named @p0, @p1 ... by position; parameterCount is
		/// how many there are.
		/// </summary>
		public static string Translate(string sql, out int parameterCount)
		{
			StringBuilder result = new StringBuilder(sql.Length + 16);
			Dictionary<string, int> names = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			// A LIMIT owed to a SELECT TOP, by the depth of parentheses it stands at.
			Stack<KeyValuePair<int, string>> limits = new Stack<KeyValuePair<int, string>>();
			int count = 0;
			int depth = 0;
			string lastWord = string.Empty;

			for (int i = 0; i < sql.Length; )
			{
				char c = sql[i];
				if (c == '\'' || c == '"')
				{
					int end = i + 1;
					StringBuilder text = new StringBuilder();
					while (end < sql.Length && !(sql[end] == c && (end + 1 >= sql.Length || sql[end + 1] != c)))
					{
						if (sql[end] == c)
							end++;
						text.Append(sql[end]);
						end++;
					}
					result.Append('\'').Append(text.ToString().Replace("'", "''")).Append('\'');
					i = end + 1;
					lastWord = string.Empty;
				}
				else if (c == '[' && i + 1 < sql.Length && sql[i + 1] == '@')
				{
					int end = sql.IndexOf(']', i);
					result.Append(parameter(sql.Substring(i + 1, end - i - 1), names, ref count));
					i = end + 1;
				}
				else if (c == '[')
				{
					int end = sql.IndexOf(']', i);
					result.Append(sql, i, end - i + 1);
					i = end + 1;
					lastWord = string.Empty;
				}
				else if (c == '@')
				{
					int end = i + 1;
					while (end < sql.Length && (char.IsLetterOrDigit(sql[end]) || sql[end] == '_'))
						end++;
					result.Append(parameter(sql.Substring(i, end - i), names, ref count));
					i = end;
				}
				else if (c == '?')
				{
					result.Append("@p").Append(count++);
					i++;
				}
				else if (c == '{' && sm_guidLiteral.IsMatch(sql, i))
				{
					Match match = sm_guidLiteral.Match(sql, i);
					result.Append('\'').Append(new Guid(match.Groups[1].Value).ToString()).Append('\'');
					i += match.Length;
				}
				else if (char.IsLetter(c) || c == '_')
				{
					int end = i;
					while (end < sql.Length && (char.IsLetterOrDigit(sql[end]) || sql[end] == '_' || sql[end] == '$'))
						end++;
					string word = sql.Substring(i, end - i);
					i = end;
					if (word.Equals("TOP", StringComparison.OrdinalIgnoreCase)
						&& (lastWord.Equals("SELECT", StringComparison.OrdinalIgnoreCase) || lastWord.Equals("DISTINCT", StringComparison.OrdinalIgnoreCase)))
					{
						Match number = new Regex(@"\G\s+(\d+)").Match(sql, i);
						limits.Push(new KeyValuePair<int, string>(depth, number.Groups[1].Value));
						i += number.Length;
						continue;
					}
					if (word.Equals("True", StringComparison.OrdinalIgnoreCase))
						result.Append('1');
					else if (word.Equals("False", StringComparison.OrdinalIgnoreCase))
						result.Append('0');
					else
						result.Append(word);
					lastWord = word;
				}
				else
				{
					if (c == '(')
						depth++;
					else if (c == ')')
					{
						appendLimit(result, limits, depth);
						depth--;
					}
					if (!char.IsWhiteSpace(c))
						lastWord = string.Empty;
					result.Append(c);
					i++;
				}
			}
			string text2 = result.ToString().TrimEnd();
			bool semicolon = text2.EndsWith(";");
			result = new StringBuilder(semicolon ? text2.Substring(0, text2.Length - 1) : text2);
			appendLimit(result, limits, 0);

			parameterCount = count;
			return rewriteUpdateJoin(result.ToString());
		}

		private static string parameter(string name, Dictionary<string, int> names, ref int count)
		{
			int index;
			if (!names.TryGetValue(name, out index))
			{
				index = count++;
				names.Add(name, index);
			}
			return "@p" + index.ToString(CultureInfo.InvariantCulture);
		}

		private static void appendLimit(StringBuilder result, Stack<KeyValuePair<int, string>> limits, int depth)
		{
			if (limits.Count > 0 && limits.Peek().Key == depth)
				result.Append(" LIMIT ").Append(limits.Pop().Value);
		}

		/// <summary>
		/// UPDATE over joined tables becomes SQLite's UPDATE ... FROM: the table the SET names leaves the
		/// join, and its ON condition joins the WHERE.
		/// </summary>
		private static string rewriteUpdateJoin(string sql)
		{
			Match match = sm_updateJoin.Match(sql);
			if (!match.Success)
				return sql;
			string from = match.Groups["from"].Value;
			string set = match.Groups["set"].Value;
			string target = Regex.Match(set, @"^\s*\[?(\w+)\]?\.").Groups[1].Value;
			set = Regex.Replace(set, @"(^|,)\s*\[?" + target + @"\]?\.", "$1 ", RegexOptions.IgnoreCase);

			Match join = Regex.Match(from, @"\s+INNER\s+JOIN\s+\[?" + target + @"\]?\s+ON\s+", RegexOptions.IgnoreCase);
			int end = join.Index + join.Length;
			for (int depth = 0; end < from.Length && !(depth == 0 && from[end] == ')'); end++)
				depth += from[end] == '(' ? 1 : from[end] == ')' ? -1 : 0;
			string condition = from.Substring(join.Index + join.Length, end - join.Index - join.Length);
			from = from.Remove(join.Index, end - join.Index);

			string where = match.Groups["where"].Success ? " AND (" + match.Groups["where"].Value + ")" : string.Empty;
			return string.Format("UPDATE {0} SET {1} FROM {2} WHERE ({3}){4}", target, set, from, condition, where);
		}
	}
}
