using System.Collections.Generic;
using System.Reflection;
using BelvaLor.Data.OleDb;
using BelvaLor.Info;

namespace TALManager
{
	/// <summary>
	/// The program's texts in the chosen language: the Texte table's row whose id is the key, in
	/// the column of the language ("de_DE" reads de_de, "en_US" en_us). A key without a row gives an
	/// empty text, which the callers show as "[key]". Setting Sprache raises Del, so that what is
	/// open translates again.
	/// </summary>
	public class CTALManager
	{
		public delegate void InitStringDelegate();

		private const string DEFAULT_LANGUAGE = "de_DE";

		private readonly Dictionary<string, TexteInfo> _texts = new Dictionary<string, TexteInfo>();
		private string _sprache = DEFAULT_LANGUAGE;

		public event InitStringDelegate Del;

		/// <param name="workingDirectory">the program's folder</param>
		/// <param name="owner">the form that shows the texts</param>
		/// <param name="option">kept for the callers; the texts come from the database alone</param>
		public CTALManager(string workingDirectory, object owner, bool option)
		{
		}

		public string Sprache
		{
			get { return _sprache; }
			set
			{
				_sprache = string.IsNullOrEmpty(value) ? DEFAULT_LANGUAGE : value;
				Del?.Invoke();
			}
		}

		public string this[string key]
		{
			get { return Translate(key, Sprache); }
		}

		public string GetText(string key)
		{
			return this[key];
		}

		public string Translate(string key, string language)
		{
			TexteInfo texte;
			if (!_texts.TryGetValue(key, out texte))
			{
				texte = new TexteDataProvider().Get(key);
				_texts[key] = texte;
			}
			if (texte == null)
				return string.Empty;

			string column = language.ToLowerInvariant();
			PropertyInfo property = typeof(TexteInfo).GetProperty(char.ToUpperInvariant(column[0]) + column.Substring(1));
			return property == null ? string.Empty : (string)property.GetValue(texte, null);
		}
	}
}
