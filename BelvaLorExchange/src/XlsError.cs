/*
 * Holds the details of one line that failed to import: its number, the surname and first name read
 * from it, and the exception message.
 */
namespace BelvaLor.Exchange
{
	public class XlsError
	{
		int _line;
		public int Line
		{
			get { return _line; }
		}

		string _name;
		public string Name
		{
			get { return _name; }
		}

		string _firstname;
		public string Firstname
		{
			get { return _firstname; }
		}

		string _message;
		public string ErrorMessage
		{
			get { return _message; }
		}

		#region ctor
		public XlsError(int line, string name, string firstname, string message)
		{
			_line = line;
			_name = name;
			_firstname = firstname;
			_message = message;
		}
		#endregion

		public override string ToString()
		{
            return string.Format("{0}: {1}, {2} - {3}", _line, _name, _firstname, _message);
		}
	}
}
