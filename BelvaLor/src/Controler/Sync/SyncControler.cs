using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using BelvaLor.BusinessLogic;
using BelvaLor.BusinessLogic.Controller;
using BelvaLor.CALNEVIASync;
using BelvaLor.DataAccess;
using BelvaLor.Definitions;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;

namespace BelvaLor.Controler.Sync
{
	/// <summary>
	/// Syncs the program's database with the sync server (CALNEVIASync): the categories,
	/// patients and measurements changed since the last sync are sent (unless only received) and
	/// those the server changed are stored (unless only sent). A patient of the server with
	/// another key than the local patient of the same name and birthday is not stored but becomes
	/// a SyncFailure, synced once the user has decided how; one the server gave up (deleted) is
	/// stored as it is.
	/// </summary>
	public class SyncControler
	{
		/// <summary>
		/// A message (the sender) for the user.
		/// </summary>
		public event EventHandler OnMessageEvent;

		/// <summary>
		/// The number of records (the sender) sent or received.
		/// </summary>
		public event EventHandler OnRecordsCountedEvent;

		public SyncControler(string serverAddress, FileSyncDirectionEnum direction)
		{
			ServerAddress = serverAddress;
			FileSyncDirectionType = direction;
		}

		public string ServerAddress { get; private set; }

		public FileSyncDirectionEnum FileSyncDirectionType { get; private set; }

		public List<SyncFailure> SyncFailures { get; } = new List<SyncFailure>();

		/// <summary>
		/// net.tcp without transport security, and without its transaction flow: Mono's WCF opens
		/// that as an ambient transaction on the calling thread, in which the program's own
		/// database connections would then enlist.
		/// </summary>
		public static Binding CreateBinding()
		{
			NetTcpBinding binding = new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue };
			return new CustomBinding(binding.CreateBindingElements().Where(element => !(element is TransactionFlowBindingElement)));
		}

		/// <summary>
		/// The other side of the sync.
		/// </summary>
		protected virtual IWCFSyncService connect()
		{
			return new ChannelFactory<IWCFSyncService>(CreateBinding(), ServerAddress).CreateChannel();
		}

		public void DoSync()
		{
			bool send = FileSyncDirectionEnum.Receive != FileSyncDirectionType, receive = FileSyncDirectionEnum.Send != FileSyncDirectionType;
			SyncFailures.Clear();
			withBothSides((local, remote, lastSync) =>
			{
				OnMessageEvent?.Invoke(string.Format("{0}: {1:G}", ServerAddress, remote.BeginSession()), EventArgs.Empty);
				DataTable categories = exchange(local, SyncDatabase.CATEGORY, lastSync, send, rows => remote.UpdateCategories(rows, lastSync));
				DataTable patients = exchange(local, SyncDatabase.PATIENT, lastSync, send, rows => remote.UpdatePatients(rows, lastSync));
				DataTable measures = exchange(local, SyncDatabase.MEASURE, lastSync, send, rows => remote.UpdateMessungen(rows, lastSync, receive));
				if (!receive)
					return;
				local.Store(categories);
				DataTable stored = patients.Clone();
				foreach (DataRow row in patients.Rows)
				{
					PatientInfo remotePatient = new PatientInfo(row);
					PatientInfo localPatient = PatientManager.GetPatientByNameBirthdate(remotePatient.NAME, remotePatient.VORNAME, remotePatient.GEB_DATUM, false);
					if (localPatient == null || localPatient.PATIENT_ID == remotePatient.PATIENT_ID || 0 != remotePatient.DELETED)
						stored.ImportRow(row);
					else
					{
						SyncFailure failure = new SyncFailure(localPatient, remotePatient);
						failure.RemoteMeasures.AddRange(ofPatient(measures, remotePatient.PATIENT_ID).Rows.Cast<DataRow>().Select(measure => new MeasureInfo(measure)).ToList());
						SyncFailures.Add(failure);
					}
				}
				local.Store(stored);
				local.Store(where(measures, measure => 0 < local.GetPatient(patientOf(measure)).Rows.Count));
			});
		}

		/// <summary>
		/// Syncs a conflict as decided: the patient kept (with the measurements it keeps) is stored
		/// on both sides, the other one moves to the recycler.
		/// </summary>
		public void DoSync(SyncFailure syncFailure)
		{
			Guid localId = syncFailure.LocalPatient.PATIENT_ID, remoteId = syncFailure.RemotePatient.PATIENT_ID;
			withBothSides((local, remote, lastSync) =>
			{
				DataTable localPatient = local.GetPatient(localId), localMeasures = local.Measures(localId);
				DataTable remotePatient = remote.GetPatient(remoteId);
				DataTable remoteMeasures = ofPatient(remote.UpdateMessungen(dataSet(local.Measures(Guid.Empty)), DateTime.MinValue, true).Tables[0], remoteId);
				switch (syncFailure.ResolutionType)
				{
					case SyncConflictResolveStatusEnum.Local:
						keep(local, remote, lastSync, localPatient, localMeasures);
						drop(local, remote, lastSync, remotePatient);
						break;
					case SyncConflictResolveStatusEnum.Remote:
						keep(local, remote, lastSync, remotePatient, remoteMeasures);
						drop(local, remote, lastSync, localPatient);
						break;
					case SyncConflictResolveStatusEnum.Both:
						keep(local, remote, lastSync, localPatient, localMeasures);
						keep(local, remote, lastSync, remotePatient, remoteMeasures);
						break;
					case SyncConflictResolveStatusEnum.MeasuresFromServerToLocal:
						keep(local, remote, lastSync, localPatient, join(localMeasures, remoteMeasures, localId));
						drop(local, remote, lastSync, remotePatient);
						break;
					case SyncConflictResolveStatusEnum.MeasuresFromLocalToServer:
						keep(local, remote, lastSync, remotePatient, join(remoteMeasures, localMeasures, remoteId));
						drop(local, remote, lastSync, localPatient);
						break;
				}
			});
		}

		public PatientInfo GetRemotePatient(Guid patientId)
		{
			DataTable patient = connect().GetPatient(patientId);
			return 0 == patient.Rows.Count ? null : new PatientInfo(patient.Rows[0]);
		}

		/// <summary>
		/// The time of the last sync with the server (LastSync of the settings).
		/// </summary>
		protected virtual DateTime LastSync
		{
			get { return new DateTime(SettingsControler.Instance.Settings.LastSync); }
		}

		/// <summary>
		/// Runs the sync on the program's database and the other side, with the time of the last
		/// sync; the patients are read again afterwards.
		/// </summary>
		private void withBothSides(Action<SyncDatabase, IWCFSyncService, DateTime> sync)
		{
			using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
				sync(new SyncDatabase(connection), connect(), LastSync);
			CacheController.ReloadCache();
		}

		private DataTable exchange(SyncDatabase local, string table, DateTime lastSync, bool send, Func<DataSet, DataSet> update)
		{
			DataTable rows = send ? local.Changed(table, lastSync) : local.Changed(table, lastSync).Clone();
			DataTable answer = update(dataSet(rows)).Tables[0];
			OnRecordsCountedEvent?.Invoke(rows.Rows.Count + answer.Rows.Count, EventArgs.Empty);
			return answer;
		}

		private static DataSet dataSet(DataTable rows)
		{
			DataSet set = new DataSet("Sync");
			set.Tables.Add(rows);
			return set;
		}

		private static DataTable where(DataTable rows, Func<DataRow, bool> predicate)
		{
			DataTable result = rows.Clone();
			foreach (DataRow row in rows.Rows)
				if (predicate(row))
					result.ImportRow(row);
			return result;
		}

		private static Guid patientOf(DataRow measure)
		{
			return new Guid(measure["patient_fk"].ToString());
		}

		private static DataTable ofPatient(DataTable measures, Guid patientId)
		{
			return where(measures, measure => patientId == patientOf(measure));
		}

		/// <summary>
		/// The measurements of both, those of the second moved to the patient.
		/// </summary>
		private static DataTable join(DataTable measures, DataTable moved, Guid patientId)
		{
			foreach (DataRow row in moved.Rows)
			{
				row["patient_fk"] = typeof(Guid) == moved.Columns["patient_fk"].DataType ? (object)patientId : patientId.ToString();
				measures.ImportRow(row);
			}
			return measures;
		}

		private static void keep(SyncDatabase local, IWCFSyncService remote, DateTime lastSync, DataTable patient, DataTable measures)
		{
			local.Store(patient);
			local.Store(measures);
			remote.UpdatePatients(dataSet(patient), lastSync);
			remote.UpdateMessungen(dataSet(measures), lastSync, false);
		}

		private static void drop(SyncDatabase local, IWCFSyncService remote, DateTime lastSync, DataTable patient)
		{
			foreach (DataRow row in patient.Rows)
				row["deleted"] = 1;
			if (0 < patient.Rows.Count && 0 < local.GetPatient(new Guid(patient.Rows[0]["patient_pk"].ToString())).Rows.Count)
				local.Store(patient);
			remote.UpdatePatients(dataSet(patient), lastSync);
		}
	}
}
