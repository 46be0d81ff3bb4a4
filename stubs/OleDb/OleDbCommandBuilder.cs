// Stand-in for the Jet/ACE OLE DB provider: finds the parameters of a stored query.
namespace System.Data.OleDb
{
	public static class OleDbCommandBuilder
	{
		/// <summary>
		/// The SQLite databases hold no stored queries, so none is found, as Jet answers for a query
		/// the database lacks.
		/// </summary>
		public static void DeriveParameters(OleDbCommand command)
		{
			throw new OleDbException(string.Format("The Microsoft Jet database engine cannot find the input table or query '{0}'.", command.CommandText), null);
		}
	}
}
