// Stand-in for the JRO (Jet Replication Objects) wrapper that compacts an Access database: here the
// database is SQLite (see OleDbConnection), compacted with VACUUM.
using System.Data.OleDb;
using BelvaLor.Core.Logging;

namespace BelvaLor.DataAccess
{
	public static class JROWrapper
	{
		/// <summary>
		/// Compacts the database the connection string names; false when it can't be opened or
		/// compacted.
		/// </summary>
		public static bool CompactDB(string connectionString)
		{
			try
			{
				using (OleDbConnection connection = new OleDbConnection(connectionString))
				using (OleDbCommand command = new OleDbCommand("VACUUM", connection))
				{
					connection.Open();
					command.ExecuteNonQuery();
				}
				return true;
			}
			catch (OleDbException ex)
			{
				Logger.Instance.Write("CompactDB", ex);
				return false;
			}
		}
	}
}
