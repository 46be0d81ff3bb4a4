namespace BelvaLor.Core.Language
{
	/// <summary>
	/// A language as the database keeps it, "de-DE": the settings write "de_DE".
	/// </summary>
	public struct DataBaseValue
	{
		private readonly string _value;

		private DataBaseValue(string value)
		{
			_value = value;
		}

		public static explicit operator DataBaseValue(string language)
		{
			return new DataBaseValue((language ?? string.Empty).Replace('_', '-'));
		}

		public static implicit operator string(DataBaseValue language)
		{
			return language._value;
		}

		public override string ToString()
		{
			return _value;
		}
	}
}
