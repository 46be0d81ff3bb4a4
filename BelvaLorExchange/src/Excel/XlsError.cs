/*
 * Describes one spreadsheet row that failed to import: its reported row number, the two
 * identifying name fields and the error message, all fixed at construction.
 */
namespace BelvaLor.Exchange.Excel
{
	public class XlsError
	{
		private int _rowNr;
		private string _name;
		private string _vorname;
		private string _message;

		public XlsError(int rowNr, string name, string vorname, string message)
		{
			_rowNr = rowNr;
			_name = name;
			_vorname = vorname;
			_message = message;
		}

		public string Name
		{
			get { return _name; }
		}

		public string Vorname
		{
			get { return _vorname; }
		}

		public int RowNr
		{
			get { return _rowNr; }
		}

		public string Message
		{
			get { return _message; }
		}
	}
}
