// Stand-in for the Jet/ACE OLE DB provider: a command, run on SQLite after JetSql has translated it.
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbCommand : DbCommand
	{
		private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

		public OleDbCommand()
		{
		}

		public OleDbCommand(string commandText)
		{
			CommandText = commandText;
		}

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}

		public OleDbCommand(string commandText, OleDbConnection connection, OleDbTransaction transaction)
		{
			CommandText = commandText;
			Connection = connection;
			Transaction = transaction;
		}

		public override string CommandText { get; set; }
		/// <summary>
		/// Kept but never applied here, unlike System.Data.OleDb, which gives the timeout to the
		/// provider.
		/// </summary>
		public override int CommandTimeout { get; set; } = 30;
		public override CommandType CommandType { get; set; } = CommandType.Text;
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }

		public new OleDbConnection Connection { get; set; }

		protected override DbConnection DbConnection
		{
			get { return Connection; }
			set { Connection = (OleDbConnection)value; }
		}

		public new OleDbTransaction Transaction { get; set; }

		protected override DbTransaction DbTransaction
		{
			get { return Transaction; }
			set { Transaction = (OleDbTransaction)value; }
		}

		public new OleDbParameterCollection Parameters
		{
			get { return _parameters; }
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return _parameters; }
		}

		/// <summary>
		/// Does nothing here; System.Data.OleDb asks the provider to stop the running command.
		/// </summary>
		public override void Cancel()
		{
		}

		/// <summary>
		/// Does nothing here, unlike System.Data.OleDb, which has the provider prepare the command.
		/// </summary>
		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return new OleDbParameter();
		}

		public override int ExecuteNonQuery()
		{
			if (Connection != null && Connection.IsExcel)
				return ExcelSql.Execute(Connection.DataSource, Connection.HasHeader, CommandText, _parameters);
			using (SqliteCommand command = createSqliteCommand())
				return run(command.ExecuteNonQuery);
		}

		/// <summary>
		/// The first column of the first row: DBNull where it is NULL, null where there is no row.
		/// </summary>
		public override object ExecuteScalar()
		{
			using (SqliteCommand command = createSqliteCommand())
				return run(command.ExecuteScalar);
		}

		public new OleDbDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			if (Connection != null && Connection.IsExcel)
				return new OleDbDataReader(ExcelSql.Select(Connection.DataSource, Connection.HasHeader, CommandText).CreateDataReader(), null);
			SqliteCommand command = createSqliteCommand();
			return new OleDbDataReader(run(() => command.ExecuteReader(behavior)), command);
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return ExecuteReader(behavior);
		}

		private static T run<T>(Func<T> action)
		{
			try
			{
				return action();
			}
			catch (SqliteException ex)
			{
				throw new OleDbException(ex.Message, ex);
			}
		}

		private SqliteCommand createSqliteCommand()
		{
			if (Connection == null || Connection.State != ConnectionState.Open)
				throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
			if (CommandType != CommandType.Text)
				throw new OleDbException(string.Format("The Microsoft Jet database engine cannot find the input table or query '{0}'.", CommandText), null);

			int count;
			SqliteCommand command = new SqliteCommand(JetSql.Translate(CommandText, out count), Connection.Inner);
			if (Transaction != null)
				command.Transaction = Transaction.Inner;
			if (count > _parameters.Count)
				throw new OleDbException("No value given for one or more required parameters.", null);
			for (int i = 0; i < count; i++)
				command.Parameters.Add(new SqliteParameter("@p" + i.ToString(CultureInfo.InvariantCulture), toSqlite(_parameters[i].SqliteValue)));
			return command;
		}

		/// <summary>
		/// Dates as "yyyy-MM-dd HH:mm:ss" text, so they compare in order; GUIDs as text, decimals as
		/// numbers.
		/// </summary>
		private static object toSqlite(object value)
		{
			if (value is DateTime)
				return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			if (value is Guid)
				return ((Guid)value).ToString();
			if (value is decimal)
				return (double)(decimal)value;
			if (value is Enum)
				return Convert.ToInt32(value);
			return value;
		}
	}
}
