using System;

namespace BelvaLor.Core
{
	/// <summary>
	/// An error of the program's own rules, with a message meant for the user.
	/// </summary>
	public class BelvaLorException : Exception
	{
		public BelvaLorException(string message) : base(message)
		{
		}

		public BelvaLorException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
