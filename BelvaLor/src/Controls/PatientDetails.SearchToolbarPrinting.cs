using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using BelvaLor.BusinessLogic.Controller;
using BelvaLor.Classes;
using BelvaLor.Definitions;
using BelvaLor.Info;
using BelvaLor.Kernel;
using BelvaLor.Kernel.Settings;

namespace BelvaLor.Controls
{
	/// <summary>
	/// The part of PatientDetails that its first file leaves out: its controls, the patient
	/// search, the toolbar and the printing of its reports. The reports' own layouts are not part
	/// of the program's sources; a report prints as a plain page: its title, the patient and its
	/// values, one per line.
	/// </summary>
	public partial class PatientDetails
	{
		private SMeasureInfo _spectralToPrint;
		private List<string> _printLines;
		private int _printLine;

		/// <summary>
		/// Asks the main window to show a patient (the sender) in the tree.
		/// </summary>
		public event EventHandler SelectTreeEvent;

		/// <summary>
		/// Asks the main window for a new patient in the category chosen in its tree.
		/// </summary>
		public event EventHandler NewPatientEvent;

		/// <summary>
		/// Asks the main window to hide or show the tree.
		/// </summary>
		public event EventHandler ToggleTreeEvent;

		/// <summary>
		/// A new patient's category, or a patient's own.
		/// </summary>
		public CategoryInfo CurrentCategory
		{
			get { return _currentCategory; }
		}

		/// <summary>
		/// Shows a patient on all pages; a new patient (without PATIENT_ID) opens on its master
		/// data.
		/// </summary>
		public void LoadPatient(PatientInfo patient, CategoryInfo category)
		{
			Patient = patient;
			_currentCategory = category;
			_valuesChanged = false;
			userInfo1.LoadPatient(patient);
			userCalc1.LoadPatient(patient);
			userSpectralChannel.LoadPatient(patient);
			_ucAnamnese.LoadPatient(patient);
			bool stored = patient.PATIENT_ID != Guid.Empty;
			uiTbDelete.Enabled = stored;
			uiTbNewMeasure.Enabled = stored && 0 == patient.DELETED;
			uiTbSave.Enabled = uiTbCancel.Enabled = false;
			uiTbPreview.Enabled = uiTbPrint.Enabled = userCalc1.SelectedMeasure != null;
			if (!stored)
				tabControl1.SelectedTab = uiPatientData;
		}

		/// <summary>
		/// Takes a new measurement of the patient shown (with the weight and the doctor a request
		/// brings, where it brings them) and shows it; prints its report where the user asked for
		/// it. False when there is no patient or the measurement is cancelled.
		/// </summary>
		public bool StartNewMeasure(double weight, string attendingDoctor)
		{
			if (Patient == null || Patient.PATIENT_ID == Guid.Empty)
				return false;
			using (Forms.NewMeasureForm form = new Forms.NewMeasureForm(_talm))
			{
				form.LoadPatient(Patient);
				form.GewichtKg = weight;
				if (!string.IsNullOrEmpty(attendingDoctor))
					form.AttendingDoctor = attendingDoctor;
				if (DialogResult.OK != form.ShowDialog(this))
					return false;
				LoadPatient(BusinessLogic.PatientManager.GetPatientById(Patient.PATIENT_ID), _currentCategory);
				tabControl1.SelectedTab = uiMessurement;
				if (form.PrintReports)
					printReport(ReportTypeEnum.Measure, false);
				return true;
			}
		}

		/// <summary>
		/// Opens a new patient of the category on its master data.
		/// </summary>
		public void NewPatient(CategoryInfo category)
		{
			LoadPatient(new PatientInfo { GRUPPE_ID = category.Category_PK, GEB_DATUM = DateTime.Today, PRINT_LANG = SettingsControler.Instance.Settings.DefaultPrintLanguage.Replace('_', '-') }, category);
		}

		/// <summary>
		/// Shows how many GDT, HL7, app and XML requests wait (and, in brackets, how many of them
		/// are buffered) on the request button.
		/// </summary>
		public void AddMeasureRequest(int count, int pufferedCount)
		{
			this.Threadsafe(c => c.addMeasureRequest(count, pufferedCount));
		}

		private void addMeasureRequest(int count, int pufferedCount)
		{
			uiTbGdtHl7.Text = 0 < pufferedCount ? string.Format("{0} ({1})", count, pufferedCount) : count.ToString();
			uiTbGdtHl7.Pushed = 0 < count;
		}

		/// <summary>
		/// Prints the selected measurement's report through the PDF printer into the file that the
		/// GDT or HL7 result names (another target: into the PDF folder). A refused licence or a
		/// failed print is shown as a warning, and the result is still written.
		/// </summary>
		public void PrintMeasureReportsToPdf(PrintTarget target)
		{
			MeasureInfo measure = userCalc1.SelectedMeasure;
			string filename = PrintTarget.Gdt == target ? Controler.GdtController.GetFullFilenameForPdf(Patient, measure, true)
				: PrintTarget.Hl7 == target ? Controler.Hl7Controller.GetFullFilenameForPdf(Patient, measure, true)
				: Controler.PdfController.GetFullFilenameForPdf(Patient, measure);
			_reportToPrint = ReportTypeEnum.Measure;
			// Mono has no printer spooler to hand the pages to the PDF printer's driver: the
			// document prints through the driver's port.
			PrintController controller = printDocument1.PrintController;
			printDocument1.PrintController = new CDIntfEx.PrinterPort();
			try
			{
				Controler.PdfController.Print(printDocument1, filename, false);
			}
			catch (Exception exc)
			{
				Helpers.FormHelper.ShowWarning(exc.Message);
			}
			finally
			{
				printDocument1.PrintController = controller;
			}
		}

		/// <summary>
		/// The waiting requests; the one chosen leads to its patient and new measurement. An error
		/// keeps the list open.
		/// </summary>
		private void showRequests()
		{
			using (Forms.HandleRequestFilesForm form = new Forms.HandleRequestFilesForm())
			{
				form.OnImportHl7File += (file, e) => importRequest(e, () => new Controler.Hl7Controller(this, file).ImportPatientFromHl7());
				form.OnImportGdtFile += (file, e) => importRequest(e, () => Controler.ImportRequestController.ImportGdtFile(this, file));
				form.OnImportAppFile += (file, e) => importRequest(e, () => Controler.ImportRequestController.ImportAppFile(this, file));
				form.OnImportXmlFile += (file, e) => importRequest(e, () => Controler.ImportRequestController.ImportXmlFile(this, file));
				form.ShowDialog(this);
			}
		}

		private static void importRequest(ImportFileEventArgs e, Action import)
		{
			try
			{
				import();
			}
			catch (Exception exc)
			{
				e.IsError = true;
				Helpers.FormHelper.ShowError(exc.Message);
			}
		}

		/// <summary>
		/// Writes the selected measurement as the GDT and/or HL7 result, as licensed.
		/// </summary>
		private void exportMeasure()
		{
			if (Licensing.LicenseController.Licenser.IsGdt)
				new Controler.GdtController(this).ExportMeasureFromPatient(Patient, userCalc1.SelectedMeasure);
			if (Licensing.LicenseController.Licenser.IsHL7)
				new Controler.Hl7Controller(this).ExportMeasureFromPatient(Patient, userCalc1.SelectedMeasure);
		}

		private void removeTabPages(TabPage[] pages)
		{
			foreach (TabPage page in pages)
				tabControl1.TabPages.Remove(page);
		}

		private void OnSelectTreeEvent(object sender, EventArgs e)
		{
			SelectTreeEvent?.Invoke(sender, e);
		}

		private void userInfo1_PatientSaveClickEvent(PatientInfo patientInfo, int oldAge, EventArgs e)
		{
			CacheController.ReloadCache();
			LoadPatient(patientInfo, _currentCategory);
		}

		private void userInfo1_OnDataChanged(object sender, EventArgs e)
		{
			_valuesChanged = true;
			uiTbSave.Enabled = uiTbCancel.Enabled = true;
		}

		private void userInfo1_OnPatientPrimaryAttributesChangedEvent(object sender, EventArgs e)
		{
			userInfo1_OnDataChanged(sender, e);
		}

		private void userCalc1_OnMeasureChange(object sender, MeasureEventArgs e)
		{
			uiTbPreview.Enabled = uiTbPrint.Enabled = e.Measure != null;
		}

		private void userCalc1_OnBia2MouseMoved(object sender, BiaMouseEventArgs e)
		{
			uiToolTip.SetToolTip(userCalc1, string.Format("R/H {0:N1}  Xc/H {1:N1}", e.Rz, e.Xc));
		}

		private void userCalc1_OnPrintCrdEvent(AnalysisMeasureCollection analysisMeasureList, PrintCRDEventArgs e)
		{
			printCrd(analysisMeasureList, e, false);
		}

		private void userCalc1_OnPreviewCrdEvent(AnalysisMeasureCollection analysisMeasureList, PrintCRDEventArgs e)
		{
			printCrd(analysisMeasureList, e, true);
		}

		private void printCrd(AnalysisMeasureCollection analysisMeasureList, PrintCRDEventArgs e, bool preview)
		{
			_analysisMeasureList = analysisMeasureList;
			_analysisMeasureFilterInfo = e.FilterInfo;
			_showPatientData = e.ShowPatientData;
			printReport(ReportTypeEnum.CRDE, preview);
		}

		private void userSpectralChannel_OnPreview(SMeasureInfo measure, SpectralEventArgs e)
		{
			_spectralToPrint = measure;
			try
			{
				printReport(ReportTypeEnum.Measure, true);
			}
			finally
			{
				_spectralToPrint = null;
			}
		}

		private void _ucAnamnese_OnPrintPreviewMetabolicEvent(MetabolicInfo metabolicInfo, EventArgs e)
		{
			_metabolicInfo = metabolicInfo;
			printReport(ReportTypeEnum.MetabolicTestReport, true);
		}

		private void _ucAnamnese_OnPrintMetabolicEvent(MetabolicInfo metabolicInfo, EventArgs e)
		{
			_metabolicInfo = metabolicInfo;
			printReport(ReportTypeEnum.MetabolicTestReport, false);
		}

		private void printReport(ReportTypeEnum report, bool preview)
		{
			_reportToPrint = report;
			if (preview)
				printPreviewDialog1.ShowDialog(this);
			else if (DialogResult.OK == printDialog.ShowDialog(this))
			{
				try
				{
					printDocument1.Print();
				}
				catch (InvalidPrinterException exc)
				{
					Helpers.FormHelper.ShowError(this, exc.Message);
				}
			}
		}

		private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
		{
			_printLines = reportLines();
			_printLine = 0;
			_pageCount = 1;
		}

		private List<string> reportLines()
		{
			List<string> lines = new List<string>();
			if (Patient != null && (_showPatientData || ReportTypeEnum.CRDE != _reportToPrint))
				lines.Add(string.Format("{0}, {1} ({2:d})", Patient.NAME, Patient.VORNAME, Patient.GEB_DATUM));
			lines.Add(string.Empty);
			MeasureInfo measure = userCalc1.SelectedMeasure;
			if (_spectralToPrint != null)
			{
				lines.Add(string.Format("{0:g}", _spectralToPrint.SmeasureDate));
				foreach (SValueInfo value in _spectralToPrint.SValues)
					lines.Add(string.Format("{0} {1,4} kHz\tRz {2:N1}\tXc {3:N1}", value.Ch, value.F, value.Rz, value.Xc));
			}
			else if (ReportTypeEnum.CRDE == _reportToPrint)
			{
				int n = _analysisMeasureList == null ? 0 : _analysisMeasureList.Count;
				lines.Add(string.Format("n = {0}", n));
				if (0 < n)
					lines.Add(string.Format("R/H {0:N1}\tXc/H {1:N1}", _analysisMeasureList.Average(m => m.Rz_h), _analysisMeasureList.Average(m => m.Xc_h)));
				if (_showPatientData && measure != null)
					lines.Add(string.Format("{0:g}\tR/H {1:N1}\tXc/H {2:N1}", measure.Datum, measure.RzHRarf, measure.XcHRarf));
			}
			else if (ReportTypeEnum.MetabolicTestReport == _reportToPrint && _metabolicInfo != null)
			{
				foreach (var property in typeof(MetabolicInfo).GetProperties())
					lines.Add(string.Format("{0}: {1}", getText("ML", property.Name), property.GetValue(_metabolicInfo)));
			}
			else if (ReportTypeEnum.MeasureList == _reportToPrint && Patient != null)
			{
				int row = 0;
				foreach (MeasureInfo item in new BusinessLogic.Measure().GetMeasurements(Patient.PATIENT_ID))
					lines.Add(string.Join("\t", SettingsControler.Instance.Settings.MeasureGridCols.Select(field => TableHelper.GetValueAsStringFromName(field, item, ++row, _talm))));
			}
			else if (measure != null)
			{
				foreach (string field in SettingsControler.Instance.Settings.MeasureGridCols)
					lines.Add(string.Format("{0}: {1}", getText("ML", field), TableHelper.GetValueAsStringFromName(field, measure, 1, _talm)));
			}
			return lines;
		}

		private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{
			using (Font title = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
			using (Font text = new Font(FontFamily.GenericSansSerif, 10))
			{
				float y = e.MarginBounds.Top;
				e.Graphics.DrawString(getText(_reportToPrint.ToString()), title, Brushes.Black, e.MarginBounds.Left, y);
				e.Graphics.DrawString(string.Format("{0:d} - {1}", DateTime.Now, _pageCount), text, Brushes.Black, e.MarginBounds.Right - 150, y);
				y += 2 * title.GetHeight(e.Graphics);
				while (_printLine < _printLines.Count && y + text.GetHeight(e.Graphics) < e.MarginBounds.Bottom)
				{
					e.Graphics.DrawString(_printLines[_printLine++], text, Brushes.Black, e.MarginBounds.Left, y);
					y += text.GetHeight(e.Graphics);
				}
			}
			_pageCount++;
			e.HasMorePages = _printLine < _printLines.Count;
		}

		private void uiToolbar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			if (e.Button == uiTbNew)
				NewPatientEvent?.Invoke(this, EventArgs.Empty);
			else if (e.Button == uiTbSave)
				userInfo1.Save();
			else if (e.Button == uiTbCancel && Patient != null)
				LoadPatient(Patient.PATIENT_ID == Guid.Empty ? Patient : BusinessLogic.PatientManager.GetPatientById(Patient.PATIENT_ID), _currentCategory);
			else if (e.Button == uiTbDelete)
				userInfo1.Delete();
			else if (e.Button == uiTbNewMeasure)
				StartNewMeasure(0, null);
			else if (e.Button == uiTbTree)
				ToggleTreeEvent?.Invoke(this, EventArgs.Empty);
			else if (e.Button == uiTbPreview)
				printReport(ReportTypeEnum.Measure, true);
			else if (e.Button == uiTbPrint)
				printReport(ReportTypeEnum.Measure, false);
			else if (e.Button == uiTbGdtHl7)
				showRequests();
			else if (e.Button == uxTbGdtExport && Patient != null)
				exportMeasure();
			else if (e.Button == uiTbQrCode && Patient != null)
				using (Forms.ShowQrForm form = new Forms.ShowQrForm(userCalc1.SelectedMeasure == null ? Controler.QrController.GetBitmap(Patient) : Controler.QrController.GetBitmap(Patient, userCalc1.SelectedMeasure)))
					form.ShowDialog(this);
		}

		#region search

		/// <summary>
		/// A patient found by the search; deleted ones are marked for the list to show them grey.
		/// </summary>
		private class SearchHit
		{
			public PatientInfo Patient;

			public override string ToString()
			{
				return string.Format("{0} ({1:d}){2}", Patient, Patient.GEB_DATUM, 0 == Patient.DELETED ? string.Empty : "@deleted@");
			}
		}

		/// <summary>
		/// The hint the empty search box shows, as the constructor puts it there.
		/// </summary>
		private string searchHint()
		{
			return string.Format(" {0}, {1}", getText("Lastname"), getText("Firstname"));
		}

		private bool isSearchHint()
		{
			return searchBox.Text == searchHint();
		}

		private void TextBox_GotFocus(object sender, EventArgs e)
		{
			if (isSearchHint())
				searchBox.Text = string.Empty;
		}

		private void TextBox_LostFocus(object sender, EventArgs e)
		{
			if (0 == searchBox.Text.Trim().Length)
				searchBox.Text = searchHint();
		}

		/// <summary>
		/// Lists the patients whose last name (and first name, after a comma) begin with the text
		/// typed, at most SearchController.MAX_HITS of them.
		/// </summary>
		private void searchBox_TextChanged(object sender, EventArgs e)
		{
			string[] parts = searchBox.Text.Split(',');
			string name = parts[0].Trim(), firstname = 1 < parts.Length ? parts[1].Trim() : string.Empty;
			if (isSearchHint() || 0 == name.Length && 0 == firstname.Length)
			{
				_suggestionsBox.Visible = false;
				uxSearchCount.Text = string.Empty;
				return;
			}
			List<PatientInfo> hits = CacheController.Patients.Cast<PatientInfo>()
				.Where(p => (p.NAME ?? string.Empty).StartsWith(name, StringComparison.CurrentCultureIgnoreCase) && (p.VORNAME ?? string.Empty).StartsWith(firstname, StringComparison.CurrentCultureIgnoreCase))
				.OrderBy(p => p.NAME).ThenBy(p => p.VORNAME).ToList();
			_suggestionsBox.BeginUpdate();
			_suggestionsBox.Items.Clear();
			foreach (PatientInfo patient in hits.Take(BusinessLogic.Controller.SearchController.MAX_HITS))
				_suggestionsBox.Items.Add(new SearchHit { Patient = patient });
			if (BusinessLogic.Controller.SearchController.MAX_HITS < hits.Count)
				_suggestionsBox.Items.Add(BusinessLogic.Controller.SearchController.TO_MANY_RESULTS_TEXT);
			_suggestionsBox.EndUpdate();
			uxSearchCount.Text = hits.Count.ToString();
			// Below the search strip, which the toolbar above it moves down.
			_suggestionsBox.Top = toolStrip1.Bottom;
			_suggestionsBox.Visible = 0 < hits.Count;
			_suggestionsBox.BringToFront();
		}

		private void searchBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (Keys.Down == e.KeyCode && _suggestionsBox.Visible && 0 < _suggestionsBox.Items.Count)
			{
				_suggestionsBox.Focus();
				_suggestionsBox.SelectedIndex = 0;
			}
			else if (Keys.Enter == e.KeyCode && _suggestionsBox.Visible && 0 < _suggestionsBox.Items.Count)
			{
				_suggestionsBox.SelectedIndex = 0;
				chooseSuggestion();
			}
		}

		/// <summary>
		/// Shows the patient chosen in the list, and in the tree.
		/// </summary>
		private void chooseSuggestion()
		{
			SearchHit hit = _suggestionsBox.SelectedItem as SearchHit;
			if (hit == null)
				return;
			_suggestionsBox.Visible = false;
			LoadPatient(hit.Patient, BusinessLogic.CategoryManager.Get(hit.Patient.GRUPPE_ID));
			SelectTreeEvent?.Invoke(hit.Patient, EventArgs.Empty);
		}

		private void _suggestionsBox_Click(object sender, EventArgs e)
		{
			chooseSuggestion();
		}

		private void suggestionsBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (Keys.Enter == e.KeyCode)
				chooseSuggestion();
			else if (Keys.Escape == e.KeyCode)
				_suggestionsBox.Visible = false;
		}

		private void _suggestionsBox_Leave(object sender, EventArgs e)
		{
			_suggestionsBox.Visible = false;
		}

		#endregion

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			uiToolTip = new ToolTip(components);
			imageList1 = new ImageList(components) { ImageSize = new Size(16, 16) };
			uiTbTree = new ToolBarButton { Name = "uiTbTree" };
			toolBarButton1 = new ToolBarButton { Style = ToolBarButtonStyle.Separator };
			uiTbNew = new ToolBarButton { Name = "uiTbNew" };
			uiTbSave = new ToolBarButton { Name = "uiTbSave", Enabled = false };
			uiTbCancel = new ToolBarButton { Name = "uiTbCancel", Enabled = false };
			uiTbDelete = new ToolBarButton { Name = "uiTbDelete", Enabled = false };
			uiTbNewMeasure = new ToolBarButton { Name = "uiTbNewMeasure", Enabled = false };
			toolBarButton2 = new ToolBarButton { Style = ToolBarButtonStyle.Separator };
			uiTbPreview = new ToolBarButton { Name = "uiTbPreview", Enabled = false };
			uiTbPrint = new ToolBarButton { Name = "uiTbPrint", Enabled = false };
			uiTbGdtHl7 = new ToolBarButton { Name = "uiTbGdtHl7" };
			uxTbGdtExport = new ToolBarButton { Name = "uxTbGdtExport" };
			uiTbQrCode = new ToolBarButton { Name = "uiTbQrCode" };
			uiToolbar = new ToolBar { Name = "uiToolbar", Appearance = ToolBarAppearance.Flat, TextAlign = ToolBarTextAlign.Right, ImageList = imageList1, ShowToolTips = true, Dock = DockStyle.Top };
			uiToolbar.Buttons.AddRange(new[] { uiTbTree, toolBarButton1, uiTbNew, uiTbSave, uiTbCancel, uiTbDelete, toolBarButton2, uiTbNewMeasure, uiTbPreview, uiTbPrint, uiTbGdtHl7, uxTbGdtExport, uiTbQrCode });

			toolStrip1 = new ToolStrip { Name = "toolStrip1", GripStyle = ToolStripGripStyle.Hidden };
			toolStripLabel1 = new ToolStripLabel();
			// Mono lays out a hosted text box by its minimum size (else 1 to 4 pixels wide).
			searchBox = new ToolStripTextBox { Name = "searchBox", Width = 300, TextBox = { MinimumSize = new Size(300, 0) } };
			uxSearchCount = new TextBox { Name = "uxSearchCount", ReadOnly = true, Width = 50, MinimumSize = new Size(50, 0) };
			toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripLabel1, searchBox, new ToolStripControlHost(uxSearchCount) });

			tabControl1 = new TabControl { Name = "tabControl1", Dock = DockStyle.Fill };
			uiPatientData = new TabPage { Name = "uiPatientData" };
			uiMessurement = new TabPage { Name = "uiMessurement" };
			uxPageSpectral = new TabPage { Name = "uxPageSpectral" };
			uxPageAnamnese = new TabPage { Name = "uxPageAnamnese" };
			tabControl1.TabPages.AddRange(new[] { uiPatientData, uiMessurement, uxPageSpectral, uxPageAnamnese });

			printDocument1 = new PrintDocument();
			printPreviewDialog1 = new PrintPreviewDialog { Document = printDocument1 };
			printDialog = new PrintDialog { Document = printDocument1 };

			Controls.Add(tabControl1);
			Controls.Add(toolStrip1);
			Controls.Add(uiToolbar);
			Name = "PatientDetails";
			Size = new Size(830, 640);

			uiToolbar.ButtonClick += uiToolbar_ButtonClick;
			searchBox.TextChanged += searchBox_TextChanged;
			searchBox.KeyDown += searchBox_KeyDown;
			printDocument1.BeginPrint += printDocument1_BeginPrint;
			printDocument1.PrintPage += printDocument1_PrintPage;
		}

		protected override void translate()
		{
			ToolBarButton[] buttons = { uiTbTree, uiTbNew, uiTbSave, uiTbCancel, uiTbDelete, uiTbNewMeasure, uiTbPreview, uiTbPrint, uxTbGdtExport, uiTbQrCode };
			foreach (ToolBarButton button in buttons)
				button.Text = getText(button.Name);
			toolStripLabel1.Text = getText("Search");
			foreach (TabPage page in new[] { uiPatientData, uiMessurement, uxPageSpectral, uxPageAnamnese })
				page.Text = getText(page.Name);
		}
	}
}
