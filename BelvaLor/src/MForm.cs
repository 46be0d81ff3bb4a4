using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelvaLor.Backup;
using BelvaLor.BaseForms;
using BelvaLor.Controler.Sync;
using BelvaLor.Controls;
using BelvaLor.Definitions;
using BelvaLor.Forms;
using BelvaLor.Forms.AnalysisDb;
using BelvaLor.Forms.License;
using BelvaLor.Forms.Professional;
using BelvaLor.Forms.VelsaNo;
using BelvaLor.Forms.Issuer;
using BelvaLor.Helpers;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using TALManager;

namespace BelvaLor
{
	/// <summary>
	/// The main window: the patient tree beside the selected patient's data, and the menu of the
	/// program's forms.
	/// </summary>
	public class MForm : BaseForm
	{
		private readonly TreeControlSync _tree = new TreeControlSync { Dock = DockStyle.Fill, ShowPatients = SettingsControler.Instance.Settings.PatientsInTree };
		private readonly Timer _automaticImport = new Timer();
		private readonly PatientDetails _details;
		private readonly MenuStrip _menu = new MenuStrip();
		private bool _isReloadingTree;

		public MForm(CTALManager talm) : base(talm)
		{
			Setting settings = SettingsControler.Instance.Settings;
			Text = "BelvaLorosition V" + Application.ProductVersion;
			StartPosition = FormStartPosition.Manual;
			SetBounds(settings.X, settings.Y, settings.Width, settings.Height);

			_details = new PatientDetails(talm) { Dock = DockStyle.Fill };
			SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
			Load += (sender, e) => split.SplitterDistance = 260;
			split.Panel1.Controls.Add(_tree);
			split.Panel2.Controls.Add(_details);
			_menu.Items.AddRange(new ToolStripItem[]
			{
				menu("Datei", item("NeuerPatient", newPatient), item("NeueKategorie", newCategory), new ToolStripSeparator(),
					item("Datensicherung", () => backup(BackupDirectionTypes.Create)), item("Wiederherstellung", () => backup(BackupDirectionTypes.Restore)),
					new ToolStripSeparator(), item("BelvaLorImport", () => import(new Importer.BelvaLor8ImportForm(_talm))), item("BelvaLor7Import", () => import(new Importer.BelvaLor7ImportForm(_talm))),
					item("XmlImport", () => import(new Importer.XmlImportForm(_talm))), item("dBaseImport", () => import(new Importer.dBaseImportForm(_talm))),
					item("XlsImport", () => import(new Importer.XlsImportForm(_talm))), item("DialyseImport", () => import(new Importer.DialysisXlsImportForm(_talm))),
					item("AnalysedatenbankImport", () => import(new Importer.AnalyisImport.AnalysisDbImporterForm(_talm))),
					item("AnalyseExcelImport", () => import(new Importer.AnalyisImport.AnalysisExcelImportForm(_talm))),
					new ToolStripSeparator(), item("Xml", () => export(ExportModeEnum.Xml)), item("Xls", () => export(ExportModeEnum.Xls)),
					item("XlsPatient", () => export(ExportModeEnum.XlsPatient)), item("XlsPatients", () => export(ExportModeEnum.XlsPatients)),
					item("XlsGroup", () => export(ExportModeEnum.XlsGroup)), item("XlsDialysis", () => export(ExportModeEnum.XlsDialysis)),
					item("XlsAddresses", () => export(ExportModeEnum.XlsAddresses)), item("XlsAddressesGroup", () => export(ExportModeEnum.XlsAddressesGroup)),
					new ToolStripSeparator(), item("Synchronisieren", sync), item("Dateisynchronisation", fileSync),
					new ToolStripSeparator(), item("Beenden", Close)),
				menu("Patient", item("PatientVerschieben", movePatient), item("Anamnese", () => patientForm(new AnamneseForm(), f => f.LoadPatient(_details.Patient))),
					item("Adipositasrisiko", () => patientForm(new AdipositasRisikoCheckForm(), f => f.LoadPatient(_details.Patient))),
					item("MetabolicTest", () => patientForm(new MetabolicForm(_talm), f => f.LoadPatient(_details.Patient)))),
				menu("Extras", item("Optionen", options), item("Benutzer", () => showDialog(new IssuerManagerForm(_talm))), item("Geburtstage", () => showDialog(new BirthdayReminder(_talm))),
					item("Patientenerinnerung", () => showDialog(new PatientReminder(_talm))), item("Statistik", statistics),
					item("Neuberechnung", () => { using (RecalculationForm form = new RecalculationForm(_talm)) form.ShowDialogAndStart(); }),
					new ToolStripSeparator(), item("Analysedatenbank", () => showDialog(new ChooseAnalysisDbForm(_talm))),
					item("AnalysegruppeImportieren", () => showDialog(new ImportAnalysisGroupForm())), item("Nomogrammdatei", () => showDialog(new NomogramFileForm())),
					item("Protokoll", showTrace)),
				menu("Hilfe", item("Info", () => showDialog(new AboutForm(_talm))), item("LizenzBestellen", orderLicense), item("LizenzEingeben", enterLicense))
			});
			Controls.Add(split);
			Controls.Add(_menu);
			MainMenuStrip = _menu;

			_tree.AfterSelect += (sender, e) => { if (!_isReloadingTree) showPatient(e.Node as PatientNode); };
			_details.SelectTreeEvent += (sender, e) => reloadTree(0 == ((PatientInfo)sender).DELETED ? ((PatientInfo)sender).GRUPPE_ID : CategoryHelper.GetGuid(CategoryType.Recycler));
			_details.NewPatientEvent += (sender, e) => newPatient();
			_details.ToggleTreeEvent += (sender, e) => split.Panel1Collapsed = !split.Panel1Collapsed;
			// The birthdays of the coming days and the patients overdue for a measurement are shown
			// at the start, where the user asked for it; the birthday reminder closes itself when
			// there are none.
			Shown += (sender, e) =>
			{
				if (settings.RemindBirthdays)
					showDialog(new BirthdayReminder(_talm) { IsAutomaticCall = true });
				if (settings.RemindRenegades)
					using (PatientReminder reminder = new PatientReminder(_talm))
						if (0 < reminder.GetPatientCount())
							reminder.ShowDialog(this);
			};
			_automaticImport.Tick += (sender, e) => importFolder();
			Shown += (sender, e) => startAutomaticImport();
			Disposed += (sender, e) => _automaticImport.Dispose();
			// Where requests from other systems are licensed, their folders are looked at every
			// Hl7Intervall seconds: the HL7 requests are imported, the others counted.
			if (settings.DoAutoImport && (Licensing.LicenseController.Licenser.IsGdt || Licensing.LicenseController.Licenser.IsHL7 || Licensing.LicenseController.Licenser.IsAppImport))
			{
				Timer requests = new Timer { Interval = settings.Hl7Intervall * 1000 };
				requests.Tick += (sender, e) => Controler.ImportRequestController.RefreshFilesCount(_details);
				Shown += (sender, e) => requests.Start();
			}
		}

		private static ToolStripMenuItem menu(string key, params ToolStripItem[] items)
		{
			ToolStripMenuItem menu = new ToolStripMenuItem { Name = key };
			menu.DropDownItems.AddRange(items);
			return menu;
		}

		private static ToolStripMenuItem item(string key, Action action)
		{
			ToolStripMenuItem item = new ToolStripMenuItem { Name = key };
			item.Click += (sender, e) => action();
			return item;
		}

		public override void Translate()
		{
			foreach (ToolStripMenuItem menu in _menu.Items)
			{
				menu.Text = getText(menu.Name);
				foreach (ToolStripMenuItem item in menu.DropDownItems.OfType<ToolStripMenuItem>())
					item.Text = getText(item.Name);
			}
		}

		protected override void OnLoad(object sender, EventArgs e)
		{
			base.OnLoad(sender, e);
			_tree.Init(getText("Papierkorb"));
		}

		private void showPatient(PatientNode node)
		{
			if (node != null)
				_details.LoadPatient(node.PatientInfo, BusinessLogic.CategoryManager.Get(node.PatientInfo.GRUPPE_ID));
		}

		/// <summary>
		/// A new patient in the category selected in the tree (or the category of the selected
		/// patient), else in the default category (CategoryHelper.GetCategoryForNewPatient).
		/// </summary>
		private void newPatient()
		{
			TreeNode node = _tree.SelectedNode;
			CategoryInfo category = node is CategoryNode categoryNode ? categoryNode.CategoryInfo
				: node is PatientNode patientNode ? BusinessLogic.CategoryManager.Get(patientNode.PatientInfo.GRUPPE_ID) : null;
			_details.NewPatient(CategoryHelper.GetCategoryForNewPatient(category));
		}

		/// <summary>
		/// A new category below the root, or below the category selected in the tree.
		/// </summary>
		private void newCategory()
		{
			using (NewCategoryForm form = new NewCategoryForm(_talm, false))
			{
				if (DialogResult.OK != form.ShowDialog(this) || 0 == form.uiInputBox.Text.Trim().Length)
					return;
				Guid parent = !form.AsMainCategory && _tree.SelectedNode is CategoryNode node
					? node.CategoryInfo.Category_PK : CategoryHelper.GetGuid(CategoryType.Patientlist);
				Guid category = Guid.NewGuid();
				BusinessLogic.CategoryManager.Create(new CategoryInfo(form.uiInputBox.Text.Trim(), string.Empty, category, parent, false));
				reloadTree(category);
			}
		}

		/// <summary>
		/// Reloads the tree with the category selected. The patient screen keeps its patient, read
		/// again from the database and selected in the tree where that category lists it; a patient
		/// that is gone leaves the screen to a new patient.
		/// </summary>
		private void reloadTree(Guid categoryId)
		{
			PatientInfo shown = _details.Patient;
			PatientInfo patient = readPatientShown();
			_isReloadingTree = true;
			try
			{
				_tree.Init(getText("Papierkorb"));
				expandAncestors(categoryId);
				_tree.SelectCategoryById(categoryId);
				if (patient != null && _tree.SelectedNode is CategoryNode node)
				{
					_tree.ExpandSync(node);
					TreeNode patientNode = node.Nodes.OfType<PatientNode>().FirstOrDefault(n => n.PatientInfo.PATIENT_ID == patient.PATIENT_ID);
					if (patientNode != null)
						_tree.SelectedNode = patientNode;
				}
			}
			finally
			{
				_isReloadingTree = false;
			}
			if (patient != null)
				_details.LoadPatient(patient, BusinessLogic.CategoryManager.Get(patient.GRUPPE_ID));
			else if (shown != null && shown.PATIENT_ID != Guid.Empty)
				_details.NewPatient(CategoryHelper.GetCategoryForNewPatient(BusinessLogic.CategoryManager.Get(shown.GRUPPE_ID)));
		}

		/// <summary>
		/// The patient shown, read again from the database; null when none is shown, it is not
		/// saved yet or it is gone.
		/// </summary>
		private PatientInfo readPatientShown()
		{
			PatientInfo shown = _details.Patient;
			return shown == null || shown.PATIENT_ID == Guid.Empty ? null : BusinessLogic.PatientManager.GetPatientById(shown.PATIENT_ID);
		}

		/// <summary>
		/// Loads the category's ancestors into the tree, from the top, so that a sub-category is
		/// there to be selected.
		/// </summary>
		private void expandAncestors(Guid categoryId)
		{
			Stack<Guid> ancestors = new Stack<Guid>();
			for (CategoryInfo category = BusinessLogic.CategoryManager.Get(categoryId); category != null && BusinessLogic.Category.ROOT_PK != category.ParentCategory_FK; category = BusinessLogic.CategoryManager.Get(category.ParentCategory_FK))
				ancestors.Push(category.ParentCategory_FK);
			TreeNodeCollection nodes = _tree.Nodes;
			foreach (Guid id in ancestors)
			{
				CategoryNode node = nodes.OfType<CategoryNode>().FirstOrDefault(n => n.CategoryInfo.Category_PK == id);
				if (node == null)
					return;
				_tree.ExpandSync(node);
				nodes = node.Nodes;
			}
		}

		private void showDialog(Form form)
		{
			using (form)
				form.ShowDialog(this);
		}

		/// <summary>
		/// A form of the patient shown; nothing without one.
		/// </summary>
		private void patientForm<T>(T form, Action<T> loadPatient) where T : Form
		{
			using (form)
			{
				if (_details.Patient == null || _details.Patient.PATIENT_ID == Guid.Empty)
					return;
				loadPatient(form);
				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// Moves the patient shown into the category chosen, and shows it there.
		/// </summary>
		private void movePatient()
		{
			patientForm(new CategoryMgrForm(_talm), form => form.Patient = _details.Patient);
			if (_details.Patient != null)
				reloadTree(_details.Patient.GRUPPE_ID);
		}

		/// <summary>
		/// Makes a backup of the database, or restores one, in the database's folder.
		/// </summary>
		private void backup(BackupDirectionTypes direction)
		{
			showDialog(new BackupForm(direction, SettingsControler.Instance.Settings.DatabasePath, _talm));
			if (BackupDirectionTypes.Restore == direction)
				reloadTree(CategoryHelper.GetGuid(CategoryType.Patientlist));
		}

		/// <summary>
		/// The options, behind the settings password where one is set. A new formula leads to the
		/// recalculation of all measurements; another language or working folder to a restart.
		/// </summary>
		private void options()
		{
			if (!Program.Authenticate(true))
				return;
			using (OptionsForm form = new OptionsForm(_talm))
			{
				if (DialogResult.OK != form.ShowDialog(this))
					return;
				startAutomaticImport();
				if (form.IsFormulaChanged)
					using (RecalculationForm recalculation = new RecalculationForm(_talm, RecalcMode.All))
						recalculation.ShowDialogAndStart();
				if (form.DoRestart)
				{
					FormHelper.ShowInfo(this, getText("Neustart"));
					Close();
				}
			}
		}

		/// <summary>
		/// An import, after which the tree shows what came in.
		/// </summary>
		private void import(Form form)
		{
			showDialog(form);
			BusinessLogic.Controller.CacheController.ReloadCache();
			reloadTree(CategoryHelper.GetGuid(CategoryType.Patientlist));
		}

		/// <summary>
		/// While AutomaticImport is on, the patient files of its folder are imported every
		/// AutomaticImportIntervall minutes, as the settings are now.
		/// </summary>
		private void startAutomaticImport()
		{
			Setting settings = SettingsControler.Instance.Settings;
			_automaticImport.Interval = Math.Max(1, settings.AutomaticImportIntervall) * 60000;
			_automaticImport.Enabled = settings.AutomaticImport;
		}

		/// <summary>
		/// Imports the patient files (*.xml) of the automatic import folder as the XML import
		/// does, into the category of the settings, and deletes them where asked; a file that
		/// can't be read is logged and left.
		/// </summary>
		private void importFolder()
		{
			Setting settings = SettingsControler.Instance.Settings;
			string[] files = Directory.Exists(settings.AutomaticImportPath) ? Directory.GetFiles(settings.AutomaticImportPath, "*.xml") : new string[0];
			if (0 == files.Length)
				return;
			CategoryInfo category = Guid.TryParse(settings.AutomaticImportCategory, out Guid id) ? BusinessLogic.CategoryManager.Get(id) : null;
			foreach (string file in files)
			{
				try
				{
					Exchange.XmlWorker worker = new Exchange.XmlWorker(settings.CalculateSegmentalMeasureWithSun, file, settings.DefaultPrintLanguage);
					if (!worker.ReadPatient(Controler.ApplicationControler.ApplicationSettings.Issuer.Issuer_key))
						continue;
					if (category != null)
						new Controler.PatientControler(_talm).Move(new PatientsCollection { worker.ImportedPatient }, category);
					if (settings.AutomaticImportDeleteImportfile)
						File.Delete(file);
				}
				catch (Exception exc)
				{
					Core.Logging.Logger.Instance.Write("automatic import " + file, exc);
				}
			}
			BusinessLogic.Controller.CacheController.ReloadCache();
			reloadTree(CategoryHelper.GetGuid(CategoryType.Patientlist));
		}

		/// <summary>
		/// The sync with the server; the conflicts it leaves are then resolved.
		/// </summary>
		private void sync()
		{
			using (SyncForm form = new SyncForm(_talm))
				if (DialogResult.OK == form.ShowDialog(this))
					resolveConflicts(form.SyncFailures, conflicts => conflicts.Init(DateTime.Now, form.ServerAddress));
			reloadTree(CategoryHelper.GetGuid(CategoryType.Patientlist));
		}

		/// <summary>
		/// The sync with another database file of the program, both ways, from the last file sync
		/// on; it says when it is done.
		/// </summary>
		private void fileSync()
		{
			using (OpenFileDialog dialog = new OpenFileDialog { Filter = "BelvaLorosition (*.mdb)|*.mdb" })
			{
				if (DialogResult.OK != dialog.ShowDialog(this))
					return;
				FileSyncController controller = new FileSyncController(dialog.FileName, FileSyncDirectionEnum.Bidirectional);
				try
				{
					controller.DoSync();
					SettingsControler.Instance.Settings.LastSyncFile = DateTime.Now.Ticks.ToString();
					FormHelper.ShowInfo(this, getText("SyncBeendet"));
					resolveConflicts(controller.SyncFailures, conflicts => conflicts.Init(DateTime.Now, dialog.FileName, FileSyncDirectionEnum.Bidirectional));
				}
				catch (Exception exc)
				{
					FormHelper.ShowError(this, exc.Message);
				}
				finally
				{
					AccessDB.CloseConnection();
				}
			}
			reloadTree(CategoryHelper.GetGuid(CategoryType.Patientlist));
		}

		private void resolveConflicts(List<SyncFailure> failures, Action<SyncConflictsForm> init)
		{
			if (0 == failures.Count)
				return;
			using (SyncConflictsForm form = new SyncConflictsForm(_talm))
			{
				init(form);
				form.LoadPatientsToForm(failures);
				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// The category selected in the tree, else the root.
		/// </summary>
		private CategoryInfo selectedCategory()
		{
			return _tree.SelectedNode is CategoryNode node ? node.CategoryInfo
				: BusinessLogic.CategoryManager.Get(CategoryHelper.GetGuid(CategoryType.Patientlist));
		}

		private void statistics()
		{
			showDialog(new StatisticForm(_talm, selectedCategory()));
		}

		/// <summary>
		/// Exports in the format chosen: XML, the patient shown, into the export folder of the
		/// options; the spreadsheets into the file asked for, of the patient shown (XlsPatient), the
		/// category selected in the tree (XlsGroup, XlsAddressesGroup) or all patients.
		/// </summary>
		private void export(ExportModeEnum mode)
		{
			Setting settings = SettingsControler.Instance.Settings;
			PatientInfo patient = readPatientShown();
			if (patient == null && (ExportModeEnum.Xml == mode || ExportModeEnum.XlsPatient == mode))
				return;
			string file;
			if (ExportModeEnum.Xml == mode)
				file = Path.Combine(settings.ExportPath, string.Format("{0}_{1}_{2:yyyy-MM-dd}.xml", patient.NAME, patient.VORNAME, patient.GEB_DATUM));
			else
				using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel (*.xls)|*.xls" })
				{
					if (DialogResult.OK != dialog.ShowDialog(this))
						return;
					file = dialog.FileName;
				}
			try
			{
				Exchange.BaseExporter exporter = null;
				switch (mode)
				{
					case ExportModeEnum.Xml:
						new Exchange.XmlWorker(settings.CalculateSegmentalMeasureWithSun, file, settings.DefaultPrintLanguage).SavePatient(patient);
						break;
					case ExportModeEnum.XlsGroup:
						MVC.Usecases.UsecaseExportGroup usecase = new MVC.Usecases.UsecaseExportGroup();
						usecase.InitExport(BusinessLogic.PatientManager.List(selectedCategory().Category_PK, true), file, false, settings.CalculateSegmentalMeasureWithSun);
						execute(usecase);
						break;
					case ExportModeEnum.XlsDialysis:
						exporter = new Exchange.ExcelDialysisExporter(file);
						break;
					case ExportModeEnum.XlsAddresses:
					case ExportModeEnum.XlsAddressesGroup:
						exporter = new Exchange.ExcelAddressExporter(file);
						break;
					default:
						exporter = new Exchange.ExcelExporter(file, settings.CalculateSegmentalMeasureWithSun);
						break;
				}
				if (exporter != null)
				{
					File.Delete(file);
					if (ExportModeEnum.XlsPatient == mode)
						exporter.LoadExportPatients(new PatientsCollection { patient });
					else if (ExportModeEnum.XlsAddressesGroup == mode)
						exporter.LoadExportPatientsFromGroup(selectedCategory());
					else
						exporter.LoadExportPatients();
					exporter.StartExport();
				}
				FormHelper.ShowInfo(this, getText("ExportBeendet"));
			}
			catch (Exception exc)
			{
				FormHelper.ShowError(this, exc.Message);
			}
		}

		/// <summary>
		/// Runs a use case; the error it reports is thrown on, to be shown as the other jobs show theirs.
		/// </summary>
		private static void execute(MVC.Usecase usecase)
		{
			Exception failure = null;
			MVC.Usecase.ShowExceptionEventHandler fail = exc => failure = exc;
			MVC.Usecase.OnShowException += fail;
			try
			{
				usecase.Execute();
			}
			finally
			{
				MVC.Usecase.OnShowException -= fail;
			}
			if (failure != null)
				throw failure;
		}

		private void orderLicense()
		{
			using (OrderLicenseForm form = new OrderLicenseForm())
			{
				form.LoadInfo(FormHelper.AppVer, BusinessLogic.Calculation.Utils.IsCorrectionRegistered());
				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// Takes a licence key (written to the key file, the licence read again) and tells whether
		/// the licence in force is still the demo.
		/// </summary>
		private void enterLicense()
		{
			using (InputForm form = new InputForm(_talm))
			{
				form.uiMessage.Text = getText("LizenzEingeben");
				form.uiInputDescription.Text = getText("Lizenzschluessel");
				if (DialogResult.OK != form.ShowDialog(this) || 0 == form.uiInputBox.Text.Trim().Length)
					return;
				if (1 != new LicenseHelper().Import(form.uiInputBox.Text.Trim(), Application.ProductVersion))
					FormHelper.ShowError(this, getText("LizenzNichtGespeichert"));
				else
					FormHelper.ShowInfo(this, getText(Licensing.LicenseController.Licenser.LicenseData.IsDemo ? "LizenzDemo" : "LizenzGueltig"));
			}
		}

		/// <summary>
		/// The trace window lists what the program traces while it is open.
		/// </summary>
		private void showTrace()
		{
			TraceForm form = new TraceForm();
			TraceToForm listener = new TraceToForm(form);
			System.Diagnostics.Trace.Listeners.Add(listener);
			form.FormClosed += (sender, e) => System.Diagnostics.Trace.Listeners.Remove(listener);
			form.Show(this);
		}

		private class TraceToForm : System.Diagnostics.TraceListener
		{
			private readonly TraceForm _form;

			public TraceToForm(TraceForm form)
			{
				_form = form;
			}

			public override void Write(string message)
			{
				WriteLine(message);
			}

			public override void WriteLine(string message)
			{
				_form.AddMsg(message);
			}
		}
	}
}
