// Stand-in for the Jet/ACE OLE DB provider: its error, thrown for every failure of the database.
using System.Data.Common;

namespace System.Data.OleDb
{
	[Serializable]
	public sealed class OleDbException : DbException
	{
		internal OleDbException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
