using BelvaLor.CALNEVIASync;
using BelvaLor.Definitions;

namespace BelvaLor.Controler.Sync
{
	/// <summary>
	/// A sync with another database file of the program in place of the server.
	/// </summary>
	public class FileSyncController : SyncControler
	{
		public FileSyncController(string targetFile, FileSyncDirectionEnum direction)
			: base(targetFile, direction)
		{
		}

		public string TargetFile
		{
			get { return ServerAddress; }
		}

		protected override IWCFSyncService connect()
		{
			return new SyncDatabase(AccessDB.GetConnection(TargetFile));
		}
	}
}
