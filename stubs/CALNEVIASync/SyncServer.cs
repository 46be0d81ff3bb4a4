// Stand-in for the CALNEVIASync server that the sync talks to: the sync service (IWCFSyncService)
// over its own database (a copy of the program's empty database, bin/belvalor.empty.mdb), served
// on localhost over net.tcp without transport security, which Mono's WCF does not run (the
// binding the program's sync uses).
// Start: mono CALNEVIASyncServer.exe <database> [address]
using System;
using System.ServiceModel;
using System.Threading;
using BelvaLor.CALNEVIASync;
using BelvaLor.Controler.Sync;
using BelvaLor.DataAccess;

namespace CALNEVIASyncServer
{
	public static class SyncServer
	{
		public const string ADDRESS = "net.tcp://localhost:28000/CALNEVIASync";

		public static ServiceHost Start(string database, string address)
		{
			var connection = new OleDbHelper().GetConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + database);
			ServiceHost host = new ServiceHost(new SyncDatabase(connection));
			host.Description.Behaviors.Find<ServiceBehaviorAttribute>().InstanceContextMode = InstanceContextMode.Single;
			host.AddServiceEndpoint(typeof(IWCFSyncService), SyncControler.CreateBinding(), address);
			host.Closed += (sender, e) => connection.Close();
			host.Open();
			return host;
		}

		public static void Main(string[] args)
		{
			Start(args[0], 1 < args.Length ? args[1] : ADDRESS);
			Console.WriteLine("CALNEVIASync serves " + args[0]);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
