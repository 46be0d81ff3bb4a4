using System.Data.OleDb;

namespace BelvaLor.Controler.Sync
{
	/// <summary>
	/// The connection to the other database of a file sync; it stays open for the conflicts that
	/// follow the sync and is closed with the sync window.
	/// </summary>
	public static class AccessDB
	{
		private static OleDbConnection sm_connection;
		private static string sm_file;

		public static OleDbConnection GetConnection(string file)
		{
			if (sm_connection == null || file != sm_file)
			{
				CloseConnection();
				sm_connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file);
				sm_connection.Open();
				sm_file = file;
			}
			return sm_connection;
		}

		public static void CloseConnection()
		{
			if (sm_connection != null)
				sm_connection.Close();
			sm_connection = null;
		}
	}
}
