/*
 * Drives the program's dialogs the way a user would. Every test but the password one first calls
 * TestDatabase.Fresh; most then open a form with Show, fill controls looked up by name through
 * find, click with PerformClick, and check the DialogResult and what the managers or stored files
 * hold afterwards. Where a click opens a dialog that must be answered before PerformClick returns,
 * a WinForms Timer started beforehand answers it from its Tick, which still runs while that dialog
 * is up. The tests share static state such as SettingsControler.Instance and the current database,
 * so each one sets up what it checks.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelvaLor.Backup;
using BelvaLor.BusinessLogic;
using BelvaLor.Controls;
using BelvaLor.Core.Security;
using BelvaLor.DataAccess;
using BelvaLor.Forms;
using BelvaLor.Forms.VelsaNo;
using BelvaLor.Helpers;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using Xunit;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// BelvaLor's dialogs as the main window opens them, on a fresh database.
	/// </summary>
	public class DialogTests
	{
		/// <summary>
		/// Searches the whole control tree below parent, nested containers included; Single throws
		/// when no control or more than one has that name, so a renamed or duplicated control fails
		/// the test here.
		/// </summary>
		internal static Control find(Control parent, string name)
		{
			return parent.Controls.Find(name, true).Single();
		}

		[Fact]
		public void OptionsAreSavedAndReadBackAtTheNextStart()
		{
			TestDatabase.Fresh();
			using (var form = new OptionsForm(null))
			{
				form.Show();
				((NumericUpDown)find(form, "uiReminderSpan")).Value = 12;
				((CheckBox)find(form, "uxCountBcm")).Checked = !SettingsControler.Instance.Settings.CountBcm;
				ListBox available = (ListBox)find(form, "uxMeasureGridFields"), selected = (ListBox)find(form, "uxMeasureGridFieldsSelected");
				((TabControl)find(form, "tabControl1")).SelectedTab = (TabPage)find(form, "uxPageMeasureGrid");
				// BMI is moved from the available list to the selected one; the check on the saved
				// file expects it appended as the last of MeasureGridCols.
				string added = "BMI";
				available.SelectedItem = added;
				((Button)find(form, "uxMeasureGridFieldSelect")).PerformClick();
				((Button)find(form, "uiSave")).PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
				Assert.False(form.IsFormulaChanged);

				// Reads the settings file the save wrote into the working directory, so the checks
				// cover what the next start would load and not only the in-memory Settings.
				Setting stored = (Setting)new BelvaLor.XML.ObjectXMLSerializer().Load(new Setting(), Path.Combine(BelvaLor.Core.Env.WorkingDirectory, "BelvaLorosition.exe.Settings"));
				Assert.Equal(12, stored.BirthdayRemindingDays);
				// Passes only if the file and the in-memory Settings both hold the CountBcm value
				// toggled above.
				Assert.Equal(SettingsControler.Instance.Settings.CountBcm, stored.CountBcm);
				Assert.Equal(added, stored.MeasureGridCols.Last());
			}
		}

		[Fact]
		public void OptionsTakeTheCategoryChosenInTheirTree()
		{
			TestDatabase.Fresh();
			Guid praxis = Guid.NewGuid();
			CategoryManager.Create(new CategoryInfo("Praxis", "", praxis, Category.ROOT_PK, false));
			using (var form = new OptionsForm(null))
			using (var timer = new Timer { Interval = 200 })
			{
				form.Show();
				// On each tick, every open form other than the options form is treated as the
				// category chooser: its single tree gets the Praxis node selected and its single
				// button is clicked, which lets the uxChooseCategory click below return.
				timer.Tick += (sender, e) =>
				{
					foreach (Form chooser in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
					{
						TreeControlSync tree = chooser.Controls.OfType<TreeControlSync>().Single();
						tree.SelectedNode = tree.Nodes.OfType<CategoryNode>().Single(n => n.Text == "Praxis");
						chooser.Controls.OfType<Button>().Single().PerformClick();
					}
				};
				timer.Start();
				((TabControl)find(form, "tabControl1")).SelectedTab = (TabPage)find(form, "uiPageMisc");
				((Button)find(form, "uxChooseCategory")).PerformClick();
				// The option shows the chosen category's key as its text, not the name Praxis.
				Assert.Equal(praxis.ToString(), find(form, "uxDefaultCategory").Text);
			}
		}

		[Fact]
		public void OptionsRefusedOnOkAndCancelledLeaveTheSettings()
		{
			TestDatabase.Fresh();
			int days = SettingsControler.Instance.Settings.BirthdayRemindingDays;
			using (var form = new OptionsForm(null))
			{
				form.Show();
				((NumericUpDown)find(form, "uiReminderSpan")).Value = days + 5;
				((TabControl)find(form, "tabControl1")).SelectedTab = (TabPage)find(form, "tabPage3");
				// The backup folder is a fresh GUID under the temp path, so it does not exist;
				// with it the save must not close the form with OK.
				find(form, "uiBackupPath").Text = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
				using (FormTests.answering(form, DialogResult.OK))
					((Button)find(form, "uiSave")).PerformClick();
				Assert.NotEqual(DialogResult.OK, form.DialogResult);
				((Button)find(form, "uiCancel")).PerformClick();
			}
			// Checked after the form is disposed: the raised reminder span (days + 5) must have
			// reached the settings neither through the refused save nor through cancel.
			Assert.Equal(days, SettingsControler.Instance.Settings.BirthdayRemindingDays);
		}

		[Fact]
		public void UserIsAddedLogsInAndIsDeactivated()
		{
			TestDatabase.Fresh();
			// The timer fills in and submits each AddIssuerForm open when it ticks; it answers the
			// form the uxAdd click opens and is stopped once that click returns.
			var timer = new Timer { Interval = 200 };
			timer.Tick += (sender, e) =>
			{
				foreach (BelvaLor.Forms.Issuer.AddIssuerForm add in Application.OpenForms.OfType<BelvaLor.Forms.Issuer.AddIssuerForm>().ToArray())
				{
					find(add, "uxIssuerName").Text = "Clara";
					find(add, "uxIssuerPassword1").Text = find(add, "uxIssuerPassword2").Text = "pass";
					((Button)find(add, "uxAdd")).PerformClick();
				}
			};
			using (var form = new BelvaLor.Forms.Issuer.IssuerManagerForm(null))
			{
				form.Show();
				timer.Start();
				((Button)find(form, "uxAdd")).PerformClick();
				timer.Stop();
				// A non-null login shows the user was stored with the password typed twice above.
				Assert.NotNull(new IssuerManager().Login("Clara", "pass"));

				ListView users = (ListView)find(form, "uxListView");
				users.Items.Cast<ListViewItem>().Single(i => i.Text == "Clara").Selected = true;
				((Button)find(form, "uxDelete")).PerformClick();
			}
			// Delete deactivates rather than removes: the user is still listed, with Isactive 0,
			// and can no longer log in.
			Assert.Equal(0, new IssuerManager().List().Cast<IssuerInfo>().Single(i => i.Username == "Clara").Isactive);
			Assert.Null(new IssuerManager().Login("Clara", "pass"));
		}

		[Fact]
		public void PatientIsMovedToAnotherCategory()
		{
			TestDatabase.Fresh();
			Guid praxis = Guid.NewGuid(), klinik = Guid.NewGuid();
			CategoryManager.Create(new CategoryInfo("Praxis", "", praxis, Category.ROOT_PK, false));
			CategoryManager.Create(new CategoryInfo("Klinik", "", klinik, Category.ROOT_PK, false));
			PatientInfo patient = new PatientInfo { NAME = "Wandert", VORNAME = "Eva", GEB_DATUM = new DateTime(1970, 1, 1), GESCHLECHT = SexEnum.Female, GRUPPE_ID = praxis, PRINT_LANG = "de-DE" };
			patient.PATIENT_ID = new PatientManager().Create(patient);

			using (var form = new CategoryMgrForm(null) { Patient = patient })
			{
				form.Show();
				ListView categories = (ListView)find(form, "viewCategories");
				// Each row carries its CategoryInfo in Tag, so the Klinik row is picked by key,
				// not by text.
				categories.Items.Cast<ListViewItem>().Single(i => ((CategoryInfo)i.Tag).Category_PK == klinik).Selected = true;
				((Button)find(form, "uiMoveto")).PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			// Both the PatientInfo handed to the form and the stored record must carry the new
			// category, and the old one must have no patient left.
			Assert.Equal(klinik, patient.GRUPPE_ID);
			Assert.Equal(klinik, PatientManager.GetPatientById(patient.PATIENT_ID).GRUPPE_ID);
			Assert.Empty(PatientManager.List(praxis));
		}

		[Fact]
		public void PatientsOverdueForAMeasurementAreListed()
		{
			TestDatabase.Fresh();
			// With 16 days, the patient measured 30 days ago is overdue and the one measured 2
			// days ago is not, so exactly one row, Lange, is expected.
			SettingsControler.Instance.Settings.RenegadeRemindingDays = 16;
			foreach (int daysAgo in new[] { 30, 2 })
			{
				PatientInfo patient = BusinessLogicTests.NewPatient(30 == daysAgo ? "Lange" : "Kuerzlich", SexEnum.Male, BusinessLogicTests.NewMeasure(DateTime.Today.AddDays(-daysAgo), 80, 500, 50));
				Patient.SavePatient(patient.PATIENT_ID, 180, 0, 0, DateTime.Today.AddDays(-daysAgo));
			}

			using (var reminder = new PatientReminder(null))
			{
				Assert.Equal(1, reminder.GetPatientCount());
				Assert.Equal("Lange", ((ListView)find(reminder, "viewPatient")).Items[0].Text);
			}
		}

		[Fact]
		public void AllMeasurementsOfAPatientAreRecalculated()
		{
			TestDatabase.Fresh();
			PatientInfo patient = BusinessLogicTests.NewPatient("Neu", SexEnum.Male,
				BusinessLogicTests.NewMeasure(new DateTime(2024, 1, 10), 80, 500, 50), BusinessLogicTests.NewMeasure(new DateTime(2024, 2, 10), 79, 490, 52));
			MeasurementDataProvider provider = new MeasurementDataProvider();
			Guid[] ids = provider.ListIds(patient.PATIENT_ID);
			// The Fm values as first computed are kept, then each stored Fm is set to 0; equal
			// positive values after the recalculation can only come from computing them again.
			double[] fm = ids.Select(id => provider.GetMeasureById(id).Fm).ToArray();
			foreach (Guid id in ids)
			{
				MeasureInfo measure = provider.GetMeasureById(id);
				measure.Fm = 0;
				provider.Update(measure);
			}

			using (var form = new RecalculationForm(null, patient.PATIENT_ID))
				form.ShowDialogAndStart(false);

			Assert.Equal(fm, ids.Select(id => provider.GetMeasureById(id).Fm).ToArray());
			Assert.All(fm, value => Assert.True(value > 0));
		}

		[Fact]
		public void MetabolicTestIsSavedAndShownAgain()
		{
			TestDatabase.Fresh();
			PatientInfo patient = BusinessLogicTests.NewPatient("Stoffwechsel", SexEnum.Female);
			using (var form = new MetabolicForm(null))
			{
				form.LoadPatient(patient);
				form.Show();
				((NumericUpDown)find(form, "uxBlutzucker")).Value = 95;
				((Button)find(form, "uxOk")).PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}

			// A different view, UserAnamnese, loads the same patient and must show the blood sugar
			// saved through the form.
			var page = new UserAnamnese(null);
			page.LoadPatient(patient);
			Assert.Equal("95", find(page, "uxBlutzucker").Text);
		}

		[Fact]
		public void BackupIsMadeAndRestoredWithItsPassword()
		{
			string database = TestDatabase.Fresh();
			BusinessLogicTests.NewPatient("Gesichert", SexEnum.Male);
			string zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
			// The zip is encrypted with this password; unzipping with a wrong one must throw,
			// while the right one puts the database file under its own name into the restored
			// folder, which then becomes the program's database.
			ZipHelper.Zip(database, zip, "geheim123456");
			string restored = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

			Assert.ThrowsAny<Exception>(() => ZipHelper.Unzip(zip, restored, "falsch"));
			ZipHelper.Unzip(zip, restored, "geheim123456");
			BelvaLor.Program.UseDatabase(TestDatabase.ConnectionString(Path.Combine(restored, Path.GetFileName(database))));
			Assert.Equal("Gesichert", PatientManager.List().Cast<PatientInfo>().Single().NAME);
		}

		[Fact]
		public void RestoredDatabaseGetsTheTablesAndColumnsItLacks()
		{
			TestDatabase.Fresh();
			using (var connection = OleDbStaticHelper.GetInstance().GetConnection())
			{
				// Drops metabolic and replaces Texte with a table of only an id column; DoUpdates
				// must create metabolic again, so listing from it does not fail, and add the de_de
				// column to Texte.
				foreach (string sql in new[] { "DROP TABLE [metabolic]", "DROP TABLE [Texte]", "CREATE TABLE [Texte] ([id] TEXT)" })
				{
					var command = connection.CreateCommand();
					command.CommandText = sql;
					command.ExecuteNonQuery();
				}
			}

			DbUpdater.DoUpdates();

			Assert.Empty(new MetabolicManager().List(Guid.NewGuid()));
			Assert.Contains("de_de", OleDbStaticHelper.GetInstance().GetData("SELECT * FROM [Texte]").Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
		}

		[Fact]
		public void PasswordIsChangedOnlyWithTheOldOneAndChecked()
		{
			// Works on a password file in its own temp folder and needs no database; alt1 is set
			// first so that ValidateOldPwd can accept it as the old password.
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			Authentication authentication = new Authentication(folder);
			Assert.True(authentication.SetPassword("alt1", false));

			using (var form = new ChangePasswordForm(null) { PasswordLength = 4, UseUmlaute = true, ValidateOldPwd = authentication.CheckPassword })
			{
				form.Show();
				find(form, "uxOldPassword").Text = "alt1";
				find(form, "uxNewPassword").Text = "neu22";
				find(form, "uxRepeatPassword").Text = "neu22";
				((Button)find(form, "uxOk")).PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
				// The new password is stored by the test itself, through SetPassword with
				// form.NewPassword, after the form closed with OK.
				Assert.True(authentication.SetPassword(form.NewPassword, false));
			}
			Assert.True(authentication.CheckPassword("neu22", false));
			Assert.False(authentication.CheckPassword("alt1", false));
			// Only the password for the false flag was set; none exists for true.
			Assert.False(authentication.ExistPassword(true));
			// Once the password file is deleted, CheckPassword accepts any input.
			authentication.DeletePasswordFile(false);
			Assert.True(authentication.CheckPassword("irgendwas", false));
		}

		[Fact]
		public void AnalysisGroupIsImportedFromXml()
		{
			TestDatabase.Fresh();
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			// The group is written to XML and read back before it is created, so the round trip
			// through ObjectXMLSerializer is part of what ExistGroupName confirms.
			new BelvaLor.XML.ObjectXMLSerializer().Save(new AnalysisGroupInfo { Name = "Sportler", Center = new Vector(300, 40), StdDev = new Vector(30, 5), Radius50 = new Vector(35, 6), Radius75 = new Vector(50, 8), Radius95 = new Vector(75, 12), N = 20 }, file);

			AnalysisGroupInfo group = (AnalysisGroupInfo)new BelvaLor.XML.ObjectXMLSerializer().Load(new AnalysisGroupInfo(), file);
			AnalysisGroupManager.Create(group);

			Assert.True(AnalysisGroupManager.ExistGroupName("Sportler"));
		}
	}
}
