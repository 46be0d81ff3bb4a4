using BelvaLor.Core;

namespace BelvaLor.Licensing
{
	/// <summary>
	/// A job that the licence does not include was asked for.
	/// </summary>
	public class LicenseException : BelvaLorException
	{
		public LicenseException(string message) : base(message)
		{
		}
	}
}
