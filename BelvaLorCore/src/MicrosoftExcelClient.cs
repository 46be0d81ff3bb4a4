using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace BelvaLor.Core
{
	/// <summary>
	/// Reads the sheets of an Excel workbook through the OLE DB Excel driver; the first row of a sheet
	/// holds the column names.
	/// </summary>
	public class MicrosoftExcelClient
	{
		private const string CONNECTIONSTRING = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"";
		private OleDbConnection _connection;

		public MicrosoftExcelClient(string fileName)
		{
			FileName = fileName;
		}

		public string FileName { get; private set; }

		public void OpenConnection()
		{
			_connection = new OleDbConnection(string.Format(CONNECTIONSTRING, FileName));
			_connection.Open();
		}

		public void CloseConnection()
		{
			if (_connection != null)
			{
				_connection.Dispose();
				_connection = null;
			}
		}

		/// <summary>
		/// The names of the workbook's sheets, in their order, without the driver's trailing '$'.
		/// </summary>
		public string[] GetExcelSheetNames()
		{
			List<string> names = new List<string>();
			using (DataTable tables = _connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null))
			{
				foreach (DataRow row in tables.Rows)
					names.Add(row["TABLE_NAME"].ToString().TrimEnd('$'));
			}
			return names.ToArray();
		}

		public DataTable ReadForSpecificQuery(string query)
		{
			DataTable result = new DataTable();
			using (OleDbDataAdapter adapter = new OleDbDataAdapter(query, _connection))
				adapter.Fill(result);
			return result;
		}
	}
}
