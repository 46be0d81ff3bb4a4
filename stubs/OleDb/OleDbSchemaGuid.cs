// Stand-in for the Jet/ACE OLE DB provider: the schema rowsets GetOleDbSchemaTable knows.
namespace System.Data.OleDb
{
	public static class OleDbSchemaGuid
	{
		public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
	}
}
