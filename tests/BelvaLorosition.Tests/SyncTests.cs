using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using BelvaLor.BusinessLogic;
using BelvaLor.Controler.Sync;
using BelvaLor.Definitions;
using BelvaLor.Forms;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using CALNEVIASyncServer;
using Xunit;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// The sync of two practices' databases through the stand-in server on this machine, and with
	/// a database file.
	/// </summary>
	public class SyncTests
	{
		private const string ADDRESS = "net.tcp://localhost:28001/CALNEVIASync";

		/// <summary>
		/// The stand-in server on this machine, over an empty database, while the syncs run.
		/// </summary>
		private static void onServer(Action syncs)
		{
			// Each server gets its own copy of the empty database, so no test sees another's
			// server data.
			string database = Path.Combine(Path.GetTempPath(), "belvalor-server-" + Guid.NewGuid() + ".mdb");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "belvalor.mdb"), database);
			ServiceHost server = SyncServer.Start(database, ADDRESS);
			try
			{
				syncs();
			}
			finally
			{
				// Closed even when a sync fails, so the next test's server can take the same
				// address.
				server.Close();
			}
		}

		/// <summary>
		/// A practice's fresh database, synced before with everything on the server.
		/// </summary>
		private static void practice()
		{
			TestDatabase.Fresh();
			// A last sync long before any row was written, so everything on the server counts as
			// new to this practice.
			SettingsControler.Instance.Settings.LastSync = new DateTime(1980, 1, 1).Ticks;
			// No file sync yet.
			SettingsControler.Instance.Settings.LastSyncFile = null;
		}

		private static PatientInfo local(string name)
		{
			return PatientManager.List(Category.ROOT_PK).Cast<PatientInfo>().SingleOrDefault(patient => patient.NAME == name);
		}

		[Fact]
		public void PatientsAndMeasurementsReachAnotherPracticeThroughTheServer()
		{
			onServer(() =>
			{
				practice();
				BusinessLogicTests.NewPatient("Meier", SexEnum.Male, BusinessLogicTests.NewMeasure(new DateTime(2024, 3, 10, 9, 0, 0), 80, 470, 55));
				SettingsControler.Instance.Settings.SyncServer = ADDRESS;
				// Closes with OK every other window the sync opens, such as its messages, so the
				// click below is not held up by a modal box.
				var timer = new Timer { Interval = 200 };
				timer.Tick += (sender, e) =>
				{
					foreach (Form message in Application.OpenForms.Cast<Form>().Where(form => !(form is SyncForm)).ToArray())
						message.DialogResult = DialogResult.OK;
				};
				timer.Start();
				using (SyncForm form = new SyncForm(null))
				{
					form.Show();
					((Button)DialogTests.find(form, "uxSync")).PerformClick();
					Assert.Equal(DialogResult.OK, form.DialogResult);
				}
				timer.Stop();

				// A second practice: a new fresh database against the same server.
				practice();
				new SyncControler(ADDRESS, FileSyncDirectionEnum.Bidirectional).DoSync();
				PatientInfo meier = local("Meier");
				Assert.Equal(470, MeasureManager.GetLastMeasurement(meier.PATIENT_ID).RzRARB);
			});
		}

		[Fact]
		public void TheSamePatientOfTwoPracticesIsAConflictResolvedAsDecided()
		{
			onServer(() =>
			{
				practice();
				BusinessLogicTests.NewPatient("Muster", SexEnum.Female, BusinessLogicTests.NewMeasure(new DateTime(2024, 1, 10, 9, 0, 0), 60, 560, 58));
				SyncControler first = new SyncControler(ADDRESS, FileSyncDirectionEnum.Bidirectional);
				first.DoSync();
				Assert.Empty(first.SyncFailures);

				practice();
				PatientInfo own = BusinessLogicTests.NewPatient("Muster", SexEnum.Female);
				SyncControler second = new SyncControler(ADDRESS, FileSyncDirectionEnum.Bidirectional);
				second.DoSync();
				// The patient of the same name and sex on both sides is the only conflict.
				SyncFailure conflict = second.SyncFailures.Single();
				Assert.Equal(own.PATIENT_ID, conflict.LocalPatient.PATIENT_ID);
				// The first practice's one measurement is offered with the server's patient.
				Assert.Single(conflict.RemoteMeasures);

				// The server's measurements are taken over by the local patient; the server's
				// patient moves to the recycler.
				conflict.ResolutionType = SyncConflictResolveStatusEnum.MeasuresFromServerToLocal;
				second.DoSync(conflict);
				Assert.Equal(560, MeasureManager.GetLastMeasurement(own.PATIENT_ID).RzRARB);
				Assert.Equal(1, second.GetRemotePatient(conflict.RemotePatient.PATIENT_ID).DELETED);
				Assert.Equal(0, second.GetRemotePatient(own.PATIENT_ID).DELETED);
			});
		}

		[Fact]
		public void APatientTheOtherSideGaveUpIsNoConflict()
		{
			onServer(() =>
			{
				// Unlike practice(), the path is kept so the test can switch back to this database
				// further down.
				string first = TestDatabase.Fresh();
				SettingsControler.Instance.Settings.LastSync = new DateTime(1980, 1, 1).Ticks;
				BusinessLogicTests.NewPatient("Muster", SexEnum.Female);
				new SyncControler(ADDRESS, FileSyncDirectionEnum.Bidirectional).DoSync();
				// Times of change are kept to the second.
				DateTime firstSynced = DateTime.Now.AddSeconds(-1);

				// The second practice keeps the first one's patient and gives up its own.
				practice();
				BusinessLogicTests.NewPatient("Muster", SexEnum.Female);
				SyncControler second = new SyncControler(ADDRESS, FileSyncDirectionEnum.Bidirectional);
				second.DoSync();
				SyncFailure conflict = second.SyncFailures.Single();
				conflict.ResolutionType = SyncConflictResolveStatusEnum.Remote;
				second.DoSync(conflict);

				BelvaLor.Program.UseDatabase(TestDatabase.ConnectionString(first));
				// The last sync of the first practice, so the second practice's resolution counts
				// as newer.
				SettingsControler.Instance.Settings.LastSync = firstSynced.Ticks;
				SyncControler again = new SyncControler(ADDRESS, FileSyncDirectionEnum.Bidirectional);
				again.DoSync();
				// The first practice's own patient was kept by the other side, and the one given
				// up raises no conflict.
				Assert.Empty(again.SyncFailures);
			});
		}

		[Fact]
		public void ConflictShowsTheMeasurementsTheLocalPatientHasNow()
		{
			TestDatabase.Fresh();
			PatientInfo own = BusinessLogicTests.NewPatient("Muster", SexEnum.Female);
			// Read by the sync before the measurement it received was stored.
			SyncFailure conflict = new SyncFailure(PatientManager.GetPatientById(own.PATIENT_ID), new PatientInfo { NAME = "Muster", VORNAME = "Max", GEB_DATUM = own.GEB_DATUM });
			new Measure().CreateMeasurement(own.PATIENT_ID, new DateTime(2024, 1, 10, 9, 0, 0), 60, 165, 58, 560, 1);
			using (SyncConflictForm form = new SyncConflictForm(null))
			{
				// The count is read again from the database, so the measurement stored after the
				// conflict was built shows as ": 1".
				form.LoadPatientToForm(conflict, FileSyncDirectionEnum.Bidirectional, 1);
				Assert.EndsWith(": 1", DialogTests.find(form, "uxLocal").Text);
			}
		}

		[Fact]
		public void FileSyncOfTheMainWindowRunsFromTheLastFileSync()
		{
			string other = TestDatabase.Fresh();
			practice();
			BusinessLogicTests.NewPatient("Vorher", SexEnum.Male);
			// A server sync after the patient's last change, and no file sync yet.
			SettingsControler.Instance.Settings.LastSync = DateTime.Now.AddMinutes(1).Ticks;
			SettingsControler.Instance.Settings.LastSyncFile = null;
			long started = DateTime.Now.Ticks;
			using (BelvaLor.MForm main = FormTests.showMainWindow())
				FormTests.answer(main, () => FormTests.menuItem(main, "Datei", "Dateisynchronisation").PerformClick(), other);
			// LastSyncFile is stored as ticks in text, taken no earlier than the click.
			Assert.True(started <= long.Parse(SettingsControler.Instance.Settings.LastSyncFile));
			BelvaLor.Program.UseDatabase(TestDatabase.ConnectionString(other));
			Assert.NotNull(local("Vorher"));
		}

		[Fact]
		public void FileSyncTakesInTheOtherDatabaseOnlyWhenReceivingWithRowsWithoutTimeOfChange()
		{
			string other = TestDatabase.Fresh();
			BusinessLogicTests.NewPatient("Datei", SexEnum.Male, BusinessLogicTests.NewMeasure(new DateTime(2024, 2, 1, 9, 0, 0), 75, 500, 50));

			practice();
			BusinessLogicTests.NewPatient("Hier", SexEnum.Male);
			// A patient saved without a time of change counts as changed.
			TestDatabase.FromScript(other, "UPDATE Patient SET changed_at = NULL");
			try
			{
				// Only sending leaves the other database's patient outside this one.
				new FileSyncController(other, FileSyncDirectionEnum.Send).DoSync();
				Assert.Null(local("Datei"));
				new FileSyncController(other, FileSyncDirectionEnum.Bidirectional).DoSync();
				Assert.Equal(500, MeasureManager.GetLastMeasurement(local("Datei").PATIENT_ID).RzRARB);
			}
			finally
			{
				// Closed even when an assertion fails, so the next test does not start with this
				// connection open.
				AccessDB.CloseConnection();
			}
		}
	}
}
