// Stand-in for the Jet/ACE OLE DB provider (System.Data.OleDb), which can't be had here: Mono's
// System.Data.OleDb is not implemented. The program's data source files (.mdb) are SQLite databases
// with the tables the SQL names, reached through Mono.Data.Sqlite; JetSql keeps the Jet rules the
// program's SQL relies on.
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbConnection : DbConnection
	{
		private string _connectionString = string.Empty;
		private SqliteConnection _inner;
		private bool _excelOpen;

		public OleDbConnection()
		{
		}

		public OleDbConnection(string connectionString)
		{
			_connectionString = connectionString;
		}

		public override string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		public override string Database
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// The full path of the database file the connection string names (Data Source).
		/// </summary>
		public override string DataSource
		{
			get
			{
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = _connectionString };
				object source;
				if (!builder.TryGetValue("Data Source", out source) || string.IsNullOrEmpty((string)source))
					throw new ArgumentException("The connection string names no Data Source.");
				string path = ((string)source).Trim().Replace('\\', Path.DirectorySeparatorChar);
				return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
			}
		}

		/// <summary>
		/// Whether the data source is an Excel workbook (Extended Properties=Excel ...).
		/// </summary>
		internal bool IsExcel
		{
			get { return extendedProperties().IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0; }
		}

		/// <summary>
		/// Whether the first row of a sheet names its columns (HDR=Yes, the default).
		/// </summary>
		internal bool HasHeader
		{
			get { return !Regex.IsMatch(extendedProperties(), @"HDR\s*=\s*No", RegexOptions.IgnoreCase); }
		}

		private string extendedProperties()
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = _connectionString };
			object properties;
			return builder.TryGetValue("Extended Properties", out properties) ? (string)properties : string.Empty;
		}

		public override string ServerVersion
		{
			get { return "04.00.0000"; }
		}

		public override ConnectionState State
		{
			get { return _excelOpen ? ConnectionState.Open : _inner == null ? ConnectionState.Closed : _inner.State; }
		}

		internal SqliteConnection Inner
		{
			get { return _inner; }
		}

		/// <summary>
		/// Opens the database file; like Jet, a file that does not exist is an error, not a new database.
		/// A folder (Paradox) is a database whose tables are its *.DB files, each an SQLite database
		/// holding the table of its name.
		/// </summary>
		public override void Open()
		{
			if (State == ConnectionState.Open)
				throw new InvalidOperationException("The connection is already open.");
			string path = DataSource;
			if (IsExcel)
			{
				// The workbook is read and written by each command; one that does not exist yet is made
				// by the first CREATE TABLE.
				_excelOpen = true;
				return;
			}
			bool folder = Directory.Exists(path);
			if (!folder && !File.Exists(path))
				throw new OleDbException(string.Format("Could not find file '{0}'.", path), null);
			_inner = new SqliteConnection(string.Format("Data Source={0};Version=3;FailIfMissing=True;BinaryGUID=False;Pooling=False", folder ? ":memory:" : path));
			try
			{
				_inner.Open();
				using (SqliteCommand pragma = new SqliteCommand("PRAGMA busy_timeout=10000", _inner))
					pragma.ExecuteNonQuery();
				if (folder)
					foreach (string table in Directory.GetFiles(path))
						if (string.Equals(Path.GetExtension(table), ".db", StringComparison.OrdinalIgnoreCase))
							using (SqliteCommand attach = new SqliteCommand(string.Format("ATTACH DATABASE '{0}' AS [{1}]", table.Replace("'", "''"), Path.GetFileNameWithoutExtension(table)), _inner))
								attach.ExecuteNonQuery();
			}
			catch (SqliteException ex)
			{
				_inner.Dispose();
				_inner = null;
				throw new OleDbException(ex.Message, ex);
			}
		}

		public override void Close()
		{
			_excelOpen = false;
			if (_inner != null)
			{
				_inner.Dispose();
				_inner = null;
			}
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException();
		}

		public new OleDbTransaction BeginTransaction()
		{
			return (OleDbTransaction)BeginDbTransaction(IsolationLevel.ReadCommitted);
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			if (State != ConnectionState.Open)
				throw new InvalidOperationException("The connection is not open.");
			// Deferred, as Jet's: the write lock is taken by the first write, so reading transactions
			// on other connections don't wait for each other.
			return new OleDbTransaction(this, _inner.BeginTransaction(IsolationLevel.ReadCommitted));
		}

		/// <summary>
		/// The tables of the database, or the sheets of the workbook (OleDbSchemaGuid.Tables), in the
		/// column TABLE_NAME.
		/// </summary>
		public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
		{
			if (IsExcel)
				return ExcelSql.Sheets(DataSource);
			DataTable tables = new DataTable("Tables");
			using (SqliteCommand command = new SqliteCommand("SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table' ORDER BY rowid", _inner))
			using (SqliteDataReader reader = command.ExecuteReader())
				tables.Load(reader);
			return tables;
		}

		public new OleDbCommand CreateCommand()
		{
			return new OleDbCommand(null, this);
		}

		protected override DbCommand CreateDbCommand()
		{
			return CreateCommand();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}
	}
}
