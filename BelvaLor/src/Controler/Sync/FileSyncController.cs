using BelvaLor.CALNEVIASync;
using System;
using BelvaLor.Definitions;
using BelvaLor.Kernel.Settings;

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

		/// <summary>
		/// The time of the last file sync (LastSyncFile of the settings, in ticks); unset, the
		/// beginning.
		/// </summary>
		protected override DateTime LastSync
		{
			get { return new DateTime(long.TryParse(SettingsControler.Instance.Settings.LastSyncFile, out long ticks) ? ticks : 0); }
		}

		protected override IWCFSyncService connect()
		{
			return new SyncDatabase(AccessDB.GetConnection(TargetFile));
		}
	}
}
