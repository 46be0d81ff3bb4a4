using System.Data;
using System.Data.OleDb;

namespace BelvaLor.DataAccess
{
	/// <summary>
	/// The static calls of the data providers in BelvaLor.Data.OleDb, in the form of the ExecuteReader
	/// calls beside them: each opens its own connection from the connection string, or runs in the
	/// given transaction.
	/// </summary>
	public partial class OleDbHelper
	{
		public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params OleDbParameter[] commandParameters)
		{
			using (OleDbConnection connection = new OleDbConnection(connectionString))
			using (OleDbCommand command = new OleDbCommand())
			{
				PrepareCommand(command, connection, null, commandType, commandText, commandParameters);
				return command.ExecuteNonQuery();
			}
		}

		public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params OleDbParameter[] commandParameters)
		{
			using (OleDbConnection connection = new OleDbConnection(connectionString))
			using (OleDbCommand command = new OleDbCommand())
			{
				PrepareCommand(command, connection, null, commandType, commandText, commandParameters);
				DataSet dataSet = new DataSet();
				using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
					adapter.Fill(dataSet);
				return dataSet;
			}
		}

		public static object ExecuteScalar(OleDbTransaction transaction, CommandType commandType, string commandText, params OleDbParameter[] commandParameters)
		{
			using (OleDbCommand command = new OleDbCommand())
			{
				PrepareCommand(command, transaction.Connection, transaction, commandType, commandText, commandParameters);
				return command.ExecuteScalar();
			}
		}
	}
}
