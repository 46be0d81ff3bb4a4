namespace BelvaLor.Utils
{
	public static class StringHelper
	{
		/// <summary>
		/// True for null, empty text and text of white space only.
		/// </summary>
		public static bool IsNullOrEmpty(string value)
		{
			return string.IsNullOrWhiteSpace(value);
		}
	}
}
