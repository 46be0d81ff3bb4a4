namespace BelvaLor.Core
{
	/// <summary>
	/// The file is not of the format the import reads.
	/// </summary>
	public class FileFormatException : BelvaLorException
	{
		public FileFormatException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// A field the import needs is empty; the message names the field.
	/// </summary>
	public class DataExpectedException : BelvaLorException
	{
		public DataExpectedException(string fieldName) : base(fieldName)
		{
		}
	}

	/// <summary>
	/// The database opens with none of the passwords of the program's databases.
	/// </summary>
	public class WrongDbException : BelvaLorException
	{
		public WrongDbException() : base("The database is not a database of this program.")
		{
		}
	}
}
