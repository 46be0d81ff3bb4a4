/*
 * Tests that drive the program's dialogs, pages and main window through their controls, each on a
 * database made fresh at its start. Each test first builds its data with the business managers,
 * then shows a form so that control handles exist, and then drives controls it finds by name. Find
 * searches nested children, and descendants walks the whole control tree. Modal dialogs would
 * block a click, so a Windows Forms timer started beforehand (answering, answer or a local one)
 * ticks inside the dialog's message loop and closes every window but the main one. The settings
 * singleton is shared by all tests, so a test that changes it sets the value back, often in a
 * finally block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BelvaLor.BusinessLogic;
using BelvaLor.Controls;
using BelvaLor.Helpers;
using BelvaLor.Forms;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using Xunit;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// BelvaLor's dialogs, opened as the program opens them, on a fresh database.
	/// </summary>
	public class FormTests
	{
		/// <summary>
		/// The default Guid equals Guid.Empty, so leaving out the category puts the patient under
		/// Category.ROOT_PK. Every such patient is a woman named Eva with print language de-DE, and
		/// only the surname and birth date vary.
		/// </summary>
		private static void patientBornOn(string name, DateTime birthDate, Guid category = default(Guid))
		{
			PatientInfo patient = new PatientInfo { NAME = name, VORNAME = "Eva", GEB_DATUM = birthDate, GESCHLECHT = SexEnum.Female, GRUPPE_ID = category == Guid.Empty ? Category.ROOT_PK : category, PRINT_LANG = "de-DE" };
			new PatientManager().Create(patient);
		}

		/// <summary>
		/// A fresh database with the category Praxis below the root; its key.
		/// </summary>
		private static Guid freshWithPraxis()
		{
			TestDatabase.Fresh();
			Guid praxis = Guid.NewGuid();
			// The key is made here rather than by the database, so callers can place patients in
			// Praxis and list them by the key returned.
			CategoryManager.Create(new CategoryInfo("Praxis", "", praxis, Category.ROOT_PK, false));
			return praxis;
		}

		[Fact]
		public void BirthdayReminderListsTheComingBirthdays()
		{
			TestDatabase.Fresh();
			// With a window of 7 days, the birthdays 3 days and 1 day ahead fall inside it and the
			// one 30 days ahead falls outside.
			SettingsControler.Instance.Settings.BirthdayRemindingDays = 7;
			// AddDays before AddYears puts the birthday itself 3 days from today, 40 years back.
			patientBornOn("Bald", DateTime.Today.AddDays(3).AddYears(-40));
			patientBornOn("Morgen", DateTime.Today.AddDays(1).AddYears(-30));
			patientBornOn("Spaeter", DateTime.Today.AddDays(30).AddYears(-50));

			// The owner is null, and Show is not modal, so the test goes on while the reminder is
			// open. The using block disposes it.
			using (var reminder = new BirthdayReminder(null))
			{
				reminder.Show();
				ListView list = (ListView)reminder.Controls.Find("viewPatient", true).Single();
				// Morgen was created after Bald but is expected first, so the list is ordered by
				// how near the birthday is, not by creation.
				Assert.Equal(new[] { "Morgen", "Bald" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			}
		}
	
		[Fact]
		public void TreeListsThePatientsOfTheCategoriesAndTheRecycler()
		{
			Guid praxis = freshWithPraxis();
			patientBornOn("Aktiv", new DateTime(1970, 1, 1), praxis);
			PatientInfo deleted = new PatientInfo { NAME = "Geloescht", VORNAME = "Eva", GEB_DATUM = new DateTime(1970, 1, 1), GESCHLECHT = SexEnum.Female, GRUPPE_ID = Category.ROOT_PK, PRINT_LANG = "de-DE" };
			// Create returns the new key, which is stored on the object so that Update changes the
			// same record.
			deleted.PATIENT_ID = new PatientManager().Create(deleted);
			// DELETED = 1 marks the patient as moved to the recycler, which is why it must appear
			// under Papierkorb and not under a category.
			deleted.DELETED = 1;
			new PatientManager().Update(deleted);

			var form = new Form();
			var tree = new TreeControlSync { ShowPatients = true };
			form.Controls.Add(tree);
			// The form is shown before Init so that the tree has its handle when it builds its
			// nodes. Init receives the text of the recycler node, which is how that node is found
			// below.
			form.Show();
			tree.Init("Papierkorb");

			CategoryNode recycler = tree.Nodes.OfType<CategoryNode>().Single(n => n.Text == "Papierkorb");
			// ExpandSync loads the children at once, so the assertion sees them without pumping
			// messages.
			tree.ExpandSync(recycler);
			Assert.Equal(new[] { "Geloescht" }, recycler.Nodes.OfType<PatientNode>().Select(n => n.PatientInfo.NAME));
			// The first category opens with the tree.
			CategoryNode first = tree.Nodes.OfType<CategoryNode>().Single(n => n.Text == "Praxis");
			Assert.Equal(new[] { "Aktiv" }, first.Nodes.OfType<PatientNode>().Select(n => n.PatientInfo.NAME));
			form.Close();
		}
	
		[Fact]
		public void SpectralViewShowsThePatientsSpectralMeasurement()
		{
			TestDatabase.Fresh();
			PatientInfo patient = BusinessLogicTests.NewPatient("Spektral", SexEnum.Male);
			SMeasureInfo measure = new SMeasureInfo { SmeasureDate = new DateTime(2024, 5, 2, 10, 0, 0), Weight = 80, Height = 180 };
			// Channel 0 gets frequencies 5, 50 and 100. For f = 50, Rz = 500 - 50 = 450 and Xc =
			// 40 + 50/10.0 = 45.
			foreach (int f in new[] { 5, 50, 100 })
				measure.SValues.Add(new SValueInfo { F = f, Ch = 0, Rz = 500 - f, Xc = 40 + f / 10.0 });
			// A second channel with one value at 50, so the view has more than one channel to
			// show.
			measure.SValues.Add(new SValueInfo { F = 50, Ch = 1, Rz = 300, Xc = 30 });
			SMeasureManager.Create(patient, measure);

			var form = new Form();
			var view = new UserSpectral(null) { Dock = DockStyle.Fill };
			form.Controls.Add(view);
			form.Show();
			view.LoadPatient(patient);

			ToolStrip toolStrip = (ToolStrip)view.Controls.Find("toolStrip1", true).Single();
			// The patient has one measurement, so the date box holds exactly one entry.
			Assert.Single(((ToolStripComboBox)toolStrip.Items["uxMeasureDates"]).Items);
			// Find may return several lists named uxViewValues. Only one of them must list channel
			// 0's frequencies in order, written with three digits.
			ListView[] channels = view.Controls.Find("uxViewValues", true).Cast<ListView>().ToArray();
			Assert.Contains(channels, list => list.Items.Cast<ListViewItem>().Select(i => i.Text).SequenceEqual(new[] { "005", "050", "100" }));
			form.Close();
		}
	
		[Fact]
		public void PatientIsCreatedInACategoryEditedMovedToTheRecyclerAndDeleted()
		{
			Guid praxis = freshWithPraxis();
			var form = new Form();
			var info = new UserInfo(null) { Dock = DockStyle.Fill };
			form.Controls.Add(info);
			form.Show();
			int saved = 0, primaryChanged = 0;
			info.PatientSaveClickEvent += (patient, oldAge, e) => saved++;
			info.OnPatientPrimaryAttributesChangedEvent += (sender, e) => primaryChanged++;
			Func<string, Control> field = name => info.Controls.Find(name, true).Single();

			// A PatientInfo without a key puts the page in creation mode inside Praxis.
			info.LoadPatient(new PatientInfo { GRUPPE_ID = praxis, PRINT_LANG = "de-DE" });
			field("uxName").Text = "Neu";
			field("uxFirstname").Text = "Nina";
			((DateTimePicker)field("uxBirthdate")).Value = new DateTime(1985, 4, 3);
			((ComboBox)field("uxSex")).SelectedItem = SexEnum.Female;
			((Button)field("uxSave")).PerformClick();

			// Single checks that the click stored exactly one patient in Praxis.
			PatientInfo stored = PatientManager.List(praxis).Cast<PatientInfo>().Single();
			Assert.Equal("Nina", stored.VORNAME);
			Assert.Equal(new DateTime(1985, 4, 3), stored.GEB_DATUM);
			Assert.Equal(1, saved);
			// Creating the patient sets name, birth date and sex, so the primary attribute event
			// fired at least once.
			Assert.True(primaryChanged > 0);

			// The counter is reset so that the next save, which changes only the city, must raise
			// no primary attribute event.
			primaryChanged = 0;
			field("uxCity").Text = "Bonn";
			((Button)field("uxSave")).PerformClick();
			Assert.Equal("Bonn", PatientManager.GetPatientById(stored.PATIENT_ID).ORT);
			Assert.Equal(0, primaryChanged);

			// The measurement is added so that the final delete can be checked to remove
			// measurements as well (see the last assertion).
			new Measure().CreateMeasurement(stored.PATIENT_ID, new DateTime(2024, 2, 1, 9, 0, 0), 70, 165, 50, 520, 1);
			((Button)field("uxDelete")).PerformClick();
			Assert.Empty(PatientManager.List(praxis));
			Assert.Equal(stored.PATIENT_ID, PatientManager.ListDeleted().Cast<PatientInfo>().Single().PATIENT_ID);

			// Shown from the recycler, it is deleted for good once the question is answered with yes.
			info.LoadPatient(PatientManager.GetPatientById(stored.PATIENT_ID));
			// The confirmation is modal. The timer ticks inside its loop, answers Yes and lets the
			// click return. Disposing the timer stops it.
			using (answering(form, DialogResult.Yes))
				((Button)field("uxDelete")).PerformClick();
			Assert.Empty(PatientManager.ListDeleted());
			Assert.Null(PatientManager.GetPatientById(stored.PATIENT_ID));
			Assert.Empty(new Measure().GetMeasurements(stored.PATIENT_ID));
			form.Close();
		}
	
		[Fact]
		public void MeasurementsAreListedAndTheSelectedOneIsShownInEachTab()
		{
			TestDatabase.Fresh();
			PatientInfo patient = BusinessLogicTests.NewPatient("Messung", SexEnum.Male,
				BusinessLogicTests.NewMeasure(new DateTime(2024, 1, 10, 9, 0, 0), 82, 480, 52),
				BusinessLogicTests.NewMeasure(new DateTime(2024, 3, 10, 9, 0, 0), 80, 470, 55));
			// The 35 asserted on the nomogram at the end equals the first value of Radius50 here.
			AnalysisGroupManager.Create(new AnalysisGroupInfo { Name = "Sportler", IsActive = true, Center = new Vector(300, 40), StdDev = new Vector(30, 5), Radius50 = new Vector(35, 6), Radius75 = new Vector(50, 8), Radius95 = new Vector(75, 12), N = 20 });
			var form = new Form { Size = new System.Drawing.Size(900, 700) };
			UserCalc calc = measurementsOn(form, patient);

			ListView list = (ListView)calc.Controls.Find("viewMessung", true).Single();
			Assert.Equal(2, list.Items.Count);
			// The later of the two measurements (March) is selected when the patient loads.
			Assert.Equal(new DateTime(2024, 3, 10, 9, 0, 0), calc.SelectedMeasure.Datum);
			// The comma is replaced so that the check holds under a culture with a decimal comma.
			Assert.Equal("80.0", calc.Controls.Find("uiWeightText", true).Single().Text.Replace(',', '.'));
			TabControl tabs = (TabControl)calc.Controls.Find("tabControl1", true).Single();
			// The tab pages are copied first. DoEvents after each selection lets the page handle
			// its pending messages before the next one.
			foreach (TabPage page in tabs.TabPages.Cast<TabPage>().ToArray())
			{
				tabs.SelectedTab = page;
				Application.DoEvents();
			}
			// The first item is the January measurement, so selecting it changes SelectedMeasure.
			list.Items[0].Selected = true;
			Assert.Equal(new DateTime(2024, 1, 10, 9, 0, 0), calc.SelectedMeasure.Datum);

			// The group diagram shows the zone of the analysis group chosen.
			tabs.SelectedTab = (TabPage)calc.Controls.Find("uxPageGRD", true).Single();
			// The tool strip sits inside the page, so descendants is used. The combo box is taken
			// by its Name key.
			ToolStripComboBox groups = (ToolStripComboBox)((ToolStrip)descendants(tabs.SelectedTab).OfType<ToolStrip>().Single()).Items["uxTbGrdAnalysisGroups"];
			// Index 0 is Sportler, the only group in the database.
			groups.SelectedIndex = 0;
			Assert.Equal(35, descendants(tabs.SelectedTab).OfType<ControlLibrary.Nomogram>().Single().A1);
			form.Close();
		}

		/// <summary>
		/// The measurement page of the patient, shown on the window.
		/// </summary>
		private static UserCalc measurementsOn(Form form, PatientInfo patient)
		{
			// The form is shown before LoadPatient, so the page loads the patient with its
			// controls already created.
			var calc = new UserCalc(null) { Dock = DockStyle.Fill };
			form.Controls.Add(calc);
			form.Show();
			calc.LoadPatient(patient);
			return calc;
		}

		/// <summary>
		/// A man on a fresh database with one measurement: 180 cm, 80 kg, R 500, Xc 55.
		/// </summary>
		private static PatientInfo oneMeasurementOf180cm80kg()
		{
			TestDatabase.Fresh();
			return BusinessLogicTests.NewPatient("Messung", SexEnum.Male, BusinessLogicTests.NewMeasure(new DateTime(2024, 3, 10, 9, 0, 0), 80, 500, 55));
		}

		[Fact]
		public void CompartmentPiesShowSharesOfTheFatFreeMass()
		{
			var form = new Form { Size = new System.Drawing.Size(900, 700) };
			UserCalc calc = measurementsOn(form, oneMeasurementOf180cm80kg());
			((TabControl)calc.Controls.Find("tabControl1", true).Single()).SelectedTab = (TabPage)calc.Controls.Find("uiPageKompartiment", true).Single();

			ControlLibrary.UcTCM measured = (ControlLibrary.UcTCM)calc.Controls.Find("ucTCM1", true).Single();
			// Invariant culture and one decimal keep the text culture-free. 40.6 + 59.4 = 100.
			Assert.Equal("40.6/59.4", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F1}/{1:F1}", measured.Ecm, measured.Bcm));
			ControlLibrary.UcTCM reference = (ControlLibrary.UcTCM)calc.Controls.Find("uiReferenceTCM", true).Single();
			// The reference pie must split 100 by the ratio, checked to 6 decimals. For a ratio of
			// 0.8: Bcm = 100 / 1.8 = 55.555556 and Ecm = 44.444444.
			Assert.Equal(100 / (1 + reference.EcmDivBcm), reference.Bcm, 6);
			Assert.Equal(100, reference.Ecm + reference.Bcm, 6);
			form.Close();
		}

		[Fact]
		public void GroupDiagramListsTheAnalysisGroupsThereAreWhenShown()
		{
			var form = new Form { Size = new System.Drawing.Size(900, 700) };
			UserCalc calc = measurementsOn(form, oneMeasurementOf180cm80kg());
			TabControl tabs = (TabControl)calc.Controls.Find("tabControl1", true).Single();
			TabPage grd = (TabPage)calc.Controls.Find("uxPageGRD", true).Single();
			// The page is shown once and then left, so its group list is filled before the group
			// below exists.
			tabs.SelectedTab = grd;
			tabs.SelectedIndex = 0;

			// A group imported while the program runs.
			AnalysisGroupManager.Create(new AnalysisGroupInfo { Name = "Neu", IsActive = true, Center = new Vector(300, 40), StdDev = new Vector(30, 5), Radius50 = new Vector(35, 6), Radius75 = new Vector(50, 8), Radius95 = new Vector(75, 12), N = 20 });
			// Showing the page again must read the groups anew. The fresh database had none, so
			// only Neu is listed.
			tabs.SelectedTab = grd;
			ToolStripComboBox groups = (ToolStripComboBox)descendants(grd).OfType<ToolStrip>().Single().Items["uxTbGrdAnalysisGroups"];
			Assert.Equal(new[] { "Neu" }, groups.Items.Cast<AnalysisGroupInfo>().Select(g => g.Name));
			form.Close();
		}

		[Fact]
		public void DialysisSessionChartShowsTheMeasurementWithItsPartner()
		{
			TestDatabase.Fresh();
			// The dialysis licence is not given: the status is set past its check.
			PatientInfo patient = BusinessLogicTests.NewPatient("Dialyse", SexEnum.Male,
				new MeasureInfo(Guid.Empty, 1, new DateTime(2024, 3, 10, 7, 0, 0), DialysisTypeEnum.Before, 0, 0, 180, 82, 55, 480, 0, 0, 0) { Dialysis_status = DialysisTypeEnum.Before },
				new MeasureInfo(Guid.Empty, 1, new DateTime(2024, 3, 10, 12, 0, 0), DialysisTypeEnum.After, 2000, 80, 180, 80, 60, 520, 0, 0, 0) { Dialysis_status = DialysisTypeEnum.After },
				BusinessLogicTests.NewMeasure(new DateTime(2024, 3, 12, 9, 0, 0), 81, 500, 57));
			var form = new Form { Size = new System.Drawing.Size(900, 700) };
			UserCalc calc = measurementsOn(form, patient);
			ListView list = (ListView)calc.Controls.Find("viewMessung", true).Single();
			TabControl tabs = (TabControl)calc.Controls.Find("tabControl1", true).Single();
			// The nomogram's plotted points are read from its private _points list by reflection,
			// from the page whose name is uxPagePRD.
			Func<int> points = () => ((System.Collections.IList)typeof(ControlLibrary.Nomogram).GetField("_points", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.GetValue(descendants(calc.Controls.Find("uxPagePRD", true).Single()).OfType<ControlLibrary.Nomogram>().Single())).Count;

			tabs.SelectedTab = (TabPage)calc.Controls.Find("uxPagePRD", true).Single();
			// At load only the selected measurement is plotted, which is the latest one, on 12
			// March.
			Assert.Equal(1, points());
			// Only the After measurement ends up selected, and every other item is unselected. The
			// chart then plots it together with its Before partner, which makes two points.
			foreach (ListViewItem item in list.Items)
				item.Selected = ((MeasureInfo)item.Tag).Dialysis_status == DialysisTypeEnum.After;
			Assert.Equal(2, points());
			form.Close();
		}

		[Fact]
		public void PatientIsSearchedForAndShown()
		{
			TestDatabase.Fresh();
			patientBornOn("Mueller", new DateTime(1960, 5, 1));
			patientBornOn("Muster", new DateTime(1970, 1, 1));
			patientBornOn("Meier", new DateTime(1980, 1, 1));
			var form = new Form { Width = 900 };
			// The details view is built with a CTALManager rooted at the test's base directory.
			var details = new PatientDetails(new TALManager.CTALManager(AppDomain.CurrentDomain.BaseDirectory, null, false)) { Dock = DockStyle.Fill };
			form.Controls.Add(details);
			form.Show();
			object shown = null;
			// The sender of SelectTreeEvent is the patient chosen, cast at the end.
			details.SelectTreeEvent += (sender, e) => shown = sender;

			ToolStrip strip = (ToolStrip)details.Controls["toolStrip1"];
			ToolStripTextBox search = (ToolStripTextBox)strip.Items["searchBox"];
			// The search box must be at least 300 wide, and the last hosted control on the strip
			// at least 50.
			Assert.True(300 <= search.TextBox.Width && 50 <= strip.Items.OfType<ToolStripControlHost>().Last().Control.Width);
			ListBox suggestions = (ListBox)details.Controls.Find("_suggestionsBox", true).Single();
			// "mu" matches Mueller and Muster, ignoring case, but not Meier. The suggestions open
			// below the strip.
			search.Text = "mu";
			Assert.True(suggestions.Visible);
			Assert.True(strip.Bottom <= suggestions.Top);
			Assert.Equal(2, suggestions.Items.Count);
			// After the comma the text is matched against the first name, and both matches are
			// named Eva, so the count stays 2.
			search.Text = "Mu, Ev";
			Assert.Equal(2, suggestions.Items.Count);
			search.Text = "Mus";
			suggestions.SelectedIndex = 0;
			// ListBox has no public click, so its protected OnClick is invoked to choose Muster,
			// the only match for "Mus".
			suggestions.GetType().GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(suggestions, new object[] { EventArgs.Empty });

			Assert.False(suggestions.Visible);
			Assert.Equal("Muster", details.Patient.NAME);
			Assert.Equal("Muster", ((PatientInfo)shown).NAME);
			Assert.Equal("Muster", descendants(details).OfType<UserInfo>().Single().Controls.Find("uxName", true).Single().Text);
			form.Close();
		}

		[Fact]
		public void MainWindowRemindsOfTheComingBirthdaysAtTheStart()
		{
			TestDatabase.Fresh();
			patientBornOn("Bald", DateTime.Today.AddDays(2).AddYears(-30));
			SettingsControler.Instance.Settings.RemindBirthdays = true;
			SettingsControler.Instance.Settings.BirthdayRemindingDays = 7;
			int reminded = 0, ticks = 0;
			// At 200 ms a tick, the 20 ticks allowed come to about four seconds.
			var timer = new Timer { Interval = 200 };
			// The reminder is closed once it lists its patients (or after four seconds).
			timer.Tick += (sender, e) =>
			{
				foreach (BirthdayReminder reminder in Application.OpenForms.OfType<BirthdayReminder>().ToArray())
				{
					reminded = ((ListView)reminder.Controls.Find("viewPatient", true).Single()).Items.Count;
					// Ticks are counted only while a reminder is open. It is closed once its list
					// has entries, or after the 21st tick.
					if (0 < reminded || 20 < ++ticks)
						reminder.Close();
				}
			};
			timer.Start();
			using (var main = new BelvaLor.MForm(null))
			{
				main.Show();
				// DoEvents pumps messages so that the main window can open the reminder and the
				// timer can tick. The loop ends when a count arrives or three seconds pass.
				for (DateTime end = DateTime.Now.AddSeconds(3); 0 == reminded && DateTime.Now < end; )
					Application.DoEvents();
			}
			timer.Stop();
			// RemindBirthdays is set back to false so later main windows open without a reminder.
			SettingsControler.Instance.Settings.RemindBirthdays = false;
			Assert.Equal(1, reminded);
		}

		private static System.Collections.Generic.IEnumerable<Control> descendants(Control parent)
		{
			// Depth first: each child comes right before its own descendants, at any depth. The
			// result is lazy and is read when enumerated.
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(descendants(c)));
		}

		[Fact]
		public void MainWindowShowsTheTreeAndTheSelectedPatient()
		{
			Guid praxis = freshWithPraxis();
			patientBornOn("Muster", new DateTime(1970, 1, 1), praxis);
			SettingsControler.Instance.Settings.RemindBirthdays = false;

			using (var main = new BelvaLor.MForm(null))
			{
				main.Show();
				TreeControlSync tree = descendants(main).OfType<TreeControlSync>().Single();
				PatientNode node = tree.Nodes.OfType<CategoryNode>().Single(n => n.Text == "Praxis").Nodes.OfType<PatientNode>().Single();
				// Selecting the patient's node is enough to load it into the details.
				tree.SelectedNode = node;

				UserInfo info = descendants(main).OfType<UserInfo>().Single();
				Assert.Equal("Muster", info.Controls.Find("uxName", true).Single().Text);
			}
		}

		/// <summary>
		/// The main window, shown without the birthday reminder.
		/// </summary>
		internal static BelvaLor.MForm showMainWindow()
		{
			// The setting is switched off before construction, so the start shows no reminder
			// window that would need answering.
			SettingsControler.Instance.Settings.RemindBirthdays = false;
			var main = new BelvaLor.MForm(null);
			main.Show();
			return main;
		}

		internal static ToolStripItem menuItem(Form main, string menu, string item)
		{
			// Menus and their entries are found by Name key, such as "Datei" and "NeuerPatient",
			// not by their shown text.
			return ((ToolStripMenuItem)main.MainMenuStrip.Items[menu]).DropDownItems[item];
		}

		/// <summary>
		/// Answers each window the job opens besides the main window with the result given, until
		/// disposed.
		/// </summary>
		internal static Timer answering(Form main, DialogResult result)
		{
			// A Windows Forms timer ticks on the UI thread, also inside a modal dialog's message
			// loop. Setting DialogResult on a modal window closes it. The main window is skipped,
			// and callers dispose the timer to stop it.
			var timer = new Timer { Interval = 200 };
			timer.Tick += (sender, e) =>
			{
				foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != main).ToArray())
					open.DialogResult = result;
			};
			timer.Start();
			return timer;
		}

		[Fact]
		public void MainWindowKeepsThePatientSavedOrDeletedOnTheScreen()
		{
			Guid praxis = freshWithPraxis();
			patientBornOn("Anders", new DateTime(1970, 1, 1), praxis);
			patientBornOn("Muster", new DateTime(1970, 1, 1), praxis);
			using (BelvaLor.MForm main = showMainWindow())
			{
				TreeControlSync tree = descendants(main).OfType<TreeControlSync>().Single();
				PatientDetails details = descendants(main).OfType<PatientDetails>().Single();
				Func<string, Control> field = name => details.Controls.Find(name, true).Single();
				// Muster is selected out of the two patients in Praxis.
				tree.SelectedNode = tree.Nodes.OfType<CategoryNode>().Single(n => n.Text == "Praxis").Nodes.OfType<PatientNode>().Single(n => n.PatientInfo.NAME == "Muster");

				field("uxCity").Text = "Bonn";
				((Button)field("uxSave")).PerformClick();
				// After saving, the same patient stays loaded and stays selected in the tree.
				Assert.Equal("Muster", details.Patient.NAME);
				Assert.Equal("Muster", ((PatientNode)tree.SelectedNode).PatientInfo.NAME);

				// Moved to the recycler, it is shown there; deleted for good, nothing is.
				((Button)field("uxDelete")).PerformClick();
				Assert.Equal("Muster", details.Patient.NAME);
				Assert.Equal(1, details.Patient.DELETED);
				// The selected node's parent is the recycler category, found by its key.
				Assert.Equal(CategoryHelper.GetGuid(CategoryType.Recycler), ((CategoryNode)tree.SelectedNode.Parent).CategoryInfo.Category_PK);
				using (answering(main, DialogResult.Yes))
					((Button)field("uxDelete")).PerformClick();
				// After the final delete the screen holds an empty patient: an empty key and a
				// blank name.
				Assert.Equal(Guid.Empty, details.Patient.PATIENT_ID);
				Assert.Equal(string.Empty, field("uxName").Text);
			}
		}

		[Fact]
		public void NewPatientGoesWhereTheTreeShowsIt()
		{
			TestDatabase.Fresh();
			using (BelvaLor.MForm main = showMainWindow())
			{
				TreeControlSync tree = descendants(main).OfType<TreeControlSync>().Single();
				PatientDetails details = descendants(main).OfType<PatientDetails>().Single();

				// A new database has no category below the root: a first one is made.
				menuItem(main, "Datei", "NeuerPatient").PerformClick();
				details.Controls.Find("uxName", true).Single().Text = "Neu";
				((Button)details.Controls.Find("uxSave", true).Single()).PerformClick();
				// Across all top categories there is exactly one patient, the one just saved.
				Assert.Equal("Neu", tree.Nodes.OfType<CategoryNode>().SelectMany(n => n.Nodes.OfType<PatientNode>()).Single().PatientInfo.NAME);

				// With no category chosen in the tree, the default category of the options.
				Guid klinik = Guid.NewGuid();
				CategoryManager.Create(new CategoryInfo("Klinik", "", klinik, Category.ROOT_PK, false));
				SettingsControler.Instance.Settings.DefaultCategory = klinik.ToString();
				tree.SelectedNode = tree.Nodes[0];
				menuItem(main, "Datei", "NeuerPatient").PerformClick();
				// The default category is reset before the assertion, so a failing check leaves no
				// setting behind.
				SettingsControler.Instance.Settings.DefaultCategory = string.Empty;
				Assert.Equal(klinik, details.Patient.GRUPPE_ID);
			}
		}

		[Fact]
		public void ToolbarsNewPatientGoesIntoTheSubCategoryChosenAndIsSelectedThere()
		{
			Guid praxis = freshWithPraxis(), sport = Guid.NewGuid(), junioren = Guid.NewGuid();
			CategoryManager.Create(new CategoryInfo("Sportgruppe", "", sport, Category.ROOT_PK, false));
			CategoryManager.Create(new CategoryInfo("Junioren", "", junioren, sport, false));
			patientBornOn("Muster", new DateTime(1970, 1, 1), praxis);
			using (BelvaLor.MForm main = showMainWindow())
			{
				TreeControlSync tree = descendants(main).OfType<TreeControlSync>().Single();
				PatientDetails details = descendants(main).OfType<PatientDetails>().Single();
				tree.SelectedNode = tree.Nodes.OfType<CategoryNode>().Single(n => n.Text == "Praxis").Nodes.OfType<PatientNode>().Single();
				CategoryNode sportNode = tree.Nodes.OfType<CategoryNode>().Single(n => n.Text == "Sportgruppe");
				tree.ExpandSync(sportNode);
				// The selection moves from the patient to the Junioren subcategory, so the new
				// patient goes there.
				tree.SelectedNode = sportNode.Nodes.OfType<CategoryNode>().Single();

				ToolBar toolbar = (ToolBar)details.Controls.Find("uiToolbar", true).Single();
				// ToolBar offers no public button click, so OnButtonClick is invoked with the New
				// button's event data.
				typeof(ToolBar).GetMethod("OnButtonClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(toolbar, new object[] { new ToolBarButtonClickEventArgs(toolbar.Buttons["uiTbNew"]) });
				details.Controls.Find("uxName", true).Single().Text = "Neu";
				((Button)details.Controls.Find("uxSave", true).Single()).PerformClick();

				Assert.Equal(junioren, details.Patient.GRUPPE_ID);
				// Saved, it is selected below its category, whose parent the tree has opened.
				Assert.Equal("Neu", ((PatientNode)tree.SelectedNode).PatientInfo.NAME);
				// Parent.Parent is Sportgruppe, which must be open so that the new node can be
				// seen.
				Assert.True(tree.SelectedNode.Parent.Parent.IsExpanded);
			}
		}

		[Fact]
		public void PatientScreenIsReadAgainAfterARestore()
		{
			Guid praxis = freshWithPraxis();
			CategoryManager.Create(new CategoryInfo("Aerzte", "", Guid.NewGuid(), Category.ROOT_PK, false));
			patientBornOn("Muster", new DateTime(1970, 1, 1), praxis);
			using (BelvaLor.MForm main = showMainWindow())
			{
				TreeControlSync tree = descendants(main).OfType<TreeControlSync>().Single();
				PatientDetails details = descendants(main).OfType<PatientDetails>().Single();
				CategoryNode category = tree.Nodes.OfType<CategoryNode>().Single(n => n.Text == "Praxis");
				tree.ExpandSync(category);
				tree.SelectedNode = category.Nodes.OfType<PatientNode>().Single();

				// The database changes under the screen, as a restore changes it.
				PatientInfo restored = PatientManager.GetPatientById(details.Patient.PATIENT_ID);
				restored.ORT = "Bonn";
				// The record changes while the screen still shows the old city.
				new PatientManager().Update(restored);
				// The restore's dialog, in the database's folder as the start sets it, is cancelled.
				SettingsControler.Instance.Settings.DatabasePath = System.IO.Path.GetTempPath();
				// Cancelling the restore must still make the screen read the patient again, as the
				// two assertions show.
				using (answering(main, DialogResult.Cancel))
					menuItem(main, "Datei", "Wiederherstellung").PerformClick();
				Assert.Equal("Bonn", details.Patient.ORT);
				Assert.Equal("Bonn", details.Controls.Find("uxCity", true).Single().Text);
			}
		}

		[Fact]
		public void PrintingWithoutAPrinterShowsTheError()
		{
			TestDatabase.Fresh();
			PatientInfo patient = BusinessLogicTests.NewPatient("Druck", SexEnum.Male, BusinessLogicTests.NewMeasure(new DateTime(2024, 3, 10, 9, 0, 0), 80, 470, 55));
			var form = new Form();
			var details = new PatientDetails(null) { Dock = DockStyle.Fill };
			form.Controls.Add(details);
			form.Show();
			details.LoadPatient(patient, CategoryManager.Get(patient.GRUPPE_ID));
			string[] shown = null;
			// The timer notes the titles of all open windows once one is titled with the
			// application's name, and then answers every dialog with OK. Disposing it at the end
			// of the block stops it.
			using (var timer = new Timer { Interval = 200 })
			{
				timer.Tick += (sender, e) =>
				{
					Form[] open = Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray();
					if (open.Any(f => f.Text == FormHelper.C_APP_NAME))
						shown = open.Select(f => f.Text).ToArray();
					foreach (Form dialog in open)
						dialog.DialogResult = DialogResult.OK;
				};
				timer.Start();
				ToolBar toolbar = (ToolBar)details.Controls.Find("uiToolbar", true).Single();
				typeof(ToolBar).GetMethod("OnButtonClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(toolbar, new object[] { new ToolBarButtonClickEventArgs(toolbar.Buttons["uiTbPrint"]) });
			}
			Assert.Contains(FormHelper.C_APP_NAME, shown);
			form.Close();
		}

		/// <summary>
		/// Answers what a job of the main window opens: a file dialog with the file given, an
		/// input with the text given, any other window with OK.
		/// </summary>
		internal static void answer(Form main, Action job, string file = null, string input = null)
		{
			// A file dialog is recognised by an editable combo box (DropDown style). Its button is
			// found by the English texts Save or Open. An InputForm gets the input text, and any
			// other window is answered with OK.
			using (var timer = new Timer { Interval = 200 })
			{
				timer.Tick += (sender, e) =>
				{
					foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != main).ToArray())
					{
						Control[] controls = descendants(open).ToArray();
						ComboBox fileName = controls.OfType<ComboBox>().FirstOrDefault(c => ComboBoxStyle.DropDown == c.DropDownStyle);
						if (fileName != null && file != null)
						{
							fileName.Text = file;
							controls.OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
						}
						else if (open is BelvaLor.BaseForms.InputForm form)
						{
							form.uiInputBox.Text = input;
							form.uiOK.PerformClick();
						}
						else
							open.DialogResult = DialogResult.OK;
					}
				};
				timer.Start();
				// The job runs inside the using block, so the timer is running while the job's
				// modal dialogs are open.
				job();
			}
		}

		/// <summary>
		/// entry is the menu entry's Name. sheet is the sheet to read back, or null for an XML
		/// export. names lists the exported surnames, sorted and joined with commas.
		/// </summary>
		[Theory]
		[InlineData("Xml", null, "Muster")]
		[InlineData("Xls", "Patienten", "Anders,Muster")]
		[InlineData("XlsPatient", "Patienten", "Muster")]
		[InlineData("XlsPatients", "Patienten", "Anders,Muster")]
		[InlineData("XlsGroup", "Patienten", "Muster")]
		[InlineData("XlsDialysis", "list", "Anders,Muster")]
		[InlineData("XlsAddresses", "list", "Anders,Muster")]
		[InlineData("XlsAddressesGroup", "list", "Muster")]
		public void FileMenuExportsThePatientShownTheCategoryChosenOrAll(string entry, string sheet, string names)
		{
			Guid praxis = freshWithPraxis(), klinik = Guid.NewGuid();
			CategoryManager.Create(new CategoryInfo("Klinik", "", klinik, Category.ROOT_PK, false));
			// Each patient is created with one measurement and then moved into its category by
			// key.
			foreach (var patient in new[] { ("Muster", praxis), ("Anders", klinik) })
				new BelvaLor.DataAccess.PatientDataProvider().UpdateCategory(new[] { BusinessLogicTests.NewPatient(patient.Item1, SexEnum.Male, BusinessLogicTests.NewMeasure(new DateTime(2024, 3, 10, 9, 0, 0), 80, 500, 55)).PATIENT_ID }, patient.Item2);
			// A new temporary folder for each case, so that files from other runs are not read.
			string folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
			SettingsControler.Instance.Settings.ExportPath = folder;
			string file = System.IO.Path.Combine(folder, "export.xls");
			using (BelvaLor.MForm main = showMainWindow())
			{
				// The patient shown is Muster, the category chosen Praxis.
				TreeControlSync tree = descendants(main).OfType<TreeControlSync>().Single();
				CategoryNode category = tree.Nodes.OfType<CategoryNode>().Single(n => n.Text == "Praxis");
				tree.ExpandSync(category);
				// Selecting the patient first loads it into the screen. Selecting its category
				// afterwards changes the choice.
				tree.SelectedNode = category.Nodes.OfType<PatientNode>().Single();
				tree.SelectedNode = category;
				answer(main, () => menuItem(main, "Datei", entry).PerformClick(), file);
			}
			// The export path is set back to its default for later tests.
			SettingsControler.Instance.Settings.ExportPath = SettingDefaults.ExportPath;

			System.Collections.Generic.IEnumerable<string> exported = new[] { "Anders", "Muster" };
			if (null == sheet)
				exported = exported.Where(System.IO.File.ReadAllText(System.IO.Directory.GetFiles(folder, "*.xml").Single()).Contains);
			else
			{
				var client = new BelvaLor.Core.MicrosoftExcelClient(file);
				client.OpenConnection();
				// The sheet is read by SQL as [sheet$]. The name column is made distinct and
				// sorted, so several rows per patient still give one name each.
				exported = client.ReadForSpecificQuery("SELECT * FROM [" + sheet + "$]").Rows.Cast<System.Data.DataRow>().Select(row => (string)row["name"]).Distinct().OrderBy(n => n);
			}
			Assert.Equal(names, string.Join(",", exported));
		}

		[Fact]
		public void LicenceKeyIsStoredAndTheDemoStays()
		{
			TestDatabase.Fresh();
			// The key file path comes from the application settings. The finally block deletes it,
			// so later tests start without a key.
			string keyFile = BelvaLor.Controler.ApplicationControler.ApplicationSettings.LicenceFile;
			try
			{
				using (BelvaLor.MForm main = showMainWindow())
					answer(main, () => menuItem(main, "Hilfe", "LizenzEingeben").PerformClick(), input: "ABCD-EFGH-1234");
				Assert.Equal("ABCD-EFGH-1234", System.IO.File.ReadAllText(keyFile));
				// Entering a key stores its text, but the licence data stays a demo.
				Assert.True(BelvaLor.Licensing.LicenseController.Licenser.LicenseData.IsDemo);
			}
			finally
			{
				System.IO.File.Delete(keyFile);
			}
		}

		[Fact]
		public void PatientIsRefusedWithoutTheDetailsTheOptionsRequire()
		{
			Guid praxis = freshWithPraxis();
			SettingsControler.Instance.Settings.EmailRequired = SettingsControler.Instance.Settings.VersicherungsNrRequired = true;
			try
			{
				var form = new Form();
				var info = new UserInfo(null) { Dock = DockStyle.Fill };
				form.Controls.Add(info);
				form.Show();
				info.LoadPatient(new PatientInfo { GRUPPE_ID = praxis, PRINT_LANG = "de-DE" });
				info.Controls.Find("uxName", true).Single().Text = "Pflicht";
				// Each pass tries to save, and OK closes any message. First pass: the e-mail is
				// empty, so the save is refused and the e-mail becomes "uxEmail-1". Second: the
				// insurance number is empty, refused, and it becomes "uxVersicherungsNr-1". Third,
				// with null: the save succeeds.
				foreach (string field in new[] { "uxEmail", "uxVersicherungsNr", null })
				{
					using (answering(form, DialogResult.OK))
						Assert.Equal(null == field, info.Save());
					if (field != null)
						info.Controls.Find(field, true).Single().Text = field + "-1";
				}
				Assert.Equal("uxVersicherungsNr-1", PatientManager.List(praxis).Cast<PatientInfo>().Single().VersicherungsNr);
				form.Close();
			}
			finally
			{
				SettingsControler.Instance.Settings.EmailRequired = SettingsControler.Instance.Settings.VersicherungsNrRequired = false;
			}
		}

		[Fact]
		public void TreeListsNoPatientsWhereTheSettingsSaySo()
		{
			Guid praxis = freshWithPraxis();
			patientBornOn("Muster", new DateTime(1970, 1, 1), praxis);
			// Patients are hidden from the tree here. The finally block turns them back on.
			SettingsControler.Instance.Settings.PatientsInTree = false;
			try
			{
				using (BelvaLor.MForm main = showMainWindow())
				{
					TreeControlSync tree = descendants(main).OfType<TreeControlSync>().Single();
					CategoryNode category = tree.Nodes.OfType<CategoryNode>().Single(n => n.Text == "Praxis");
					tree.ExpandSync(category);
					Assert.Empty(category.Nodes.OfType<PatientNode>());
				}
			}
			finally
			{
				SettingsControler.Instance.Settings.PatientsInTree = true;
			}
		}

		[Fact]
		public void MeasurementPageDrawsItsBarsAndPiesAsTheOptionsSet()
		{
			Setting settings = SettingsControler.Instance.Settings;
			// The original colours are kept. FmBarColorFrom is set back right after loading, so
			// the bar can only have Navy if it took its colour at load.
			System.Drawing.Color fm = settings.FmBarColorFrom, bcm = settings.TcmColorBcm;
			settings.FmBarColorFrom = System.Drawing.Color.Navy;
			settings.TcmColorBcm = System.Drawing.Color.Olive;
			settings.ShowSmilies = false;
			var form = new Form { Size = new System.Drawing.Size(900, 700) };
			UserCalc calc = measurementsOn(form, oneMeasurementOf180cm80kg());
			settings.FmBarColorFrom = fm;
			// ShowSmilies goes back to true after loading, yet the free bar must still report no
			// smilie.
			settings.ShowSmilies = true;

			Assert.Equal(System.Drawing.Color.Navy, ((ControlLibrary.StatBarBase)calc.Controls.Find("uiFmBar", true).Single()).BarColor);
			// At 43 the options show the cell share in a free bar, and no phase angle bar.
			Assert.True(calc.Controls.Find("uxVariableBar", true).Single().Visible);
			// With the smilies off, the free bar draws its circle as the other bars do.
			Assert.False(((ControlLibrary.StatBarBase)calc.Controls.Find("uxVariableBar", true).Single()).ShowSmilie);
			Assert.False(calc.Controls.Find("uxPaBar", true).Single().Visible);
			// The PA bar's bands are in the PA colours; the phase angle, 6.3°, is in the normal one.
			Assert.Equal(settings.PaBarColorTo, ((ControlLibrary.RangeBar)calc.Controls.Find("uxPaBar", true).Single()).GetRange().Color);
			((TabControl)calc.Controls.Find("tabControl1", true).Single()).SelectedTab = (TabPage)calc.Controls.Find("uiPageKompartiment", true).Single();
			// The BCM colour is set back only after the compartment tab is shown, so the pie takes
			// Olive when the tab opens.
			settings.TcmColorBcm = bcm;
			Assert.Equal(System.Drawing.Color.Olive, descendants(calc.Controls.Find("ucTCM1", true).Single()).OfType<ControlLibrary.TCMPie>().Single().ColorBcm);
			form.Close();
		}

		[Fact]
		public void MeasurementPageKeepsItsBarsInsideTheirPanelAsItGrows()
		{
			var form = new Form { Size = new System.Drawing.Size(1270, 1000) };
			UserCalc calc = measurementsOn(form, oneMeasurementOf180cm80kg());
			Panel bars = (Panel)calc.Controls.Find("uiFmBar", true).Single().Parent;
			// The rightmost bar edge must lie within 20 pixels of the panel's client width.
			int right = bars.Controls.OfType<ControlLibrary.StatBarBase>().Max(b => b.Right);
			Assert.InRange(right, bars.ClientSize.Width - 20, bars.ClientSize.Width);
			form.Width += 200;
			// Widening the form by 200 must move that edge by exactly 200, so the bars grow with
			// their panel.
			Assert.Equal(right + 200, bars.Controls.OfType<ControlLibrary.StatBarBase>().Max(b => b.Right));
			form.Close();
		}

		[Fact]
		public void MainWindowImportsThePatientFilesOfTheAutomaticImportFolder()
		{
			TestDatabase.Fresh();
			PatientInfo patient = BusinessLogicTests.NewPatient("Automatisch", SexEnum.Male, BusinessLogicTests.NewMeasure(new DateTime(2024, 3, 10, 9, 0, 0), 80, 500, 55));
			string folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString())).FullName, file = System.IO.Path.Combine(folder, "patient.xml");
			// The patient is written to XML before freshWithPraxis clears the database, so only
			// the import can bring it back.
			new BelvaLor.Exchange.XmlWorker(false, file, "de_DE").SavePatient(patient);
			Guid praxis = freshWithPraxis();
			Setting settings = SettingsControler.Instance.Settings;
			// Deleting the import file is switched on, so the file must be gone after the import.
			settings.AutomaticImport = settings.AutomaticImportDeleteImportfile = true;
			settings.AutomaticImportPath = folder;
			settings.AutomaticImportCategory = praxis.ToString();
			try
			{
				using (BelvaLor.MForm main = showMainWindow())
				{
					// The private import timer is read by reflection. Enabled shows the settings
					// were applied at start. OnTick is called directly to run one import pass
					// without waiting.
					Timer timer = (Timer)typeof(BelvaLor.MForm).GetField("_automaticImport", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(main);
					Assert.True(timer.Enabled);
					typeof(Timer).GetMethod("OnTick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(timer, new object[] { EventArgs.Empty });
				}
			}
			finally
			{
				// The import settings are switched off in finally so that later main windows do
				// not import.
				settings.AutomaticImport = settings.AutomaticImportDeleteImportfile = false;
			}
			PatientInfo imported = PatientManager.List(praxis).Cast<PatientInfo>().Single();
			Assert.Equal("Automatisch", imported.NAME);
			// The imported measurement keeps 500 in RzRARB, the same value given to NewMeasure for
			// the patient written to the file.
			Assert.Equal(500, MeasureManager.GetLastMeasurement(imported.PATIENT_ID).RzRARB);
			Assert.False(System.IO.File.Exists(file));
		}
	}
}
