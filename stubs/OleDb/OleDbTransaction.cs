// Stand-in for the Jet/ACE OLE DB provider: a transaction on the SQLite database (see OleDbConnection).
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbTransaction : DbTransaction
	{
		private OleDbConnection _connection;

		internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner)
		{
			_connection = connection;
			Inner = inner;
		}

		internal SqliteTransaction Inner { get; private set; }

		/// <summary>
		/// Null once the transaction is committed or rolled back.
		/// </summary>
		public new OleDbConnection Connection
		{
			get { return _connection; }
		}

		protected override DbConnection DbConnection
		{
			get { return _connection; }
		}

		public override IsolationLevel IsolationLevel
		{
			get { return IsolationLevel.ReadCommitted; }
		}

		public override void Commit()
		{
			finish().Commit();
		}

		public override void Rollback()
		{
			finish().Rollback();
		}

		private SqliteTransaction finish()
		{
			if (_connection == null)
				throw new InvalidOperationException("The transaction has already been committed or rolled back.");
			_connection = null;
			return Inner;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _connection != null)
			{
				_connection = null;
				Inner.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
