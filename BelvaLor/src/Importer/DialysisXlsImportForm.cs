/*
 * Imports dialysis patient data from an Excel file. startImport asks for a file if the path is
 * empty or missing, then runs a DialysisImporter with the settings and the path. It sizes the
 * progress bar from the importer's record count and steps the bar for each imported patient.
 * Errors are logged and shown, collected import errors are displayed in a finally block, and the
 * form closes through close() on success or CancelAndClose() otherwise.
 */
using System;
using System.IO;
using System.Windows.Forms;

using BelvaLor.Core;
using BelvaLor.Helpers;
using TALManager;
using BelvaLor.Exchange.Excel.DialyseImport;
using BelvaLor.Exchange;
using BelvaLor.Kernel.Settings;
using BelvaLor.Core.Logging;

namespace BelvaLor.Importer {
	public partial class DialysisXlsImportForm : BelvaLor.BaseForms.BaseImportForm {
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DialysisXlsImportForm(CTALManager talm)
				: base(talm, "Excel (*.xls)|*.xls|*.*|*.*") {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(XlsImportForm));
			this.SuspendLayout();
			// 
			// uiPathSelect
			// 
			this.uiPathSelect.Name = "uiPathSelect";
			this.uiPathSelect.Click += new System.EventHandler(this.uiPathSelect_Click);
			// 
			// uiNumber
			// 
			this.uiNumber.Name = "uiNumber";
			// 
			// uiClose
			// 
			this.uiClose.Name = "uiClose";
			this.uiClose.Click += new System.EventHandler(this.uiClose_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Name = "progressBar1";
			// 
			// uiStartImport
			// 
			this.uiStartImport.Name = "uiStartImport";
			this.uiStartImport.Click += new System.EventHandler(this.uiStartImport_Click);
			// 
			// uiDBPath
			// 
			this.uiDBPath.Name = "uiDBPath";
			// 
			// XlsImportForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "XlsImportForm";
			this.Text = "xls Import";
			this.ResumeLayout(false);
		}
		#endregion

		private void startImport() {
			// If no usable file is set, the dialog opens. A chosen file restarts the method, and a
			// cancelled dialog just returns.
			if (uiDBPath.Text.Length == 0 || !File.Exists(uiDBPath.Text)) {
				if (OpenFile()) {
					startImport();
				}
				return;
			}
			lockControls(true);
			// Disabling start and path selection keeps these buttons from being clicked while
			// DoEvents pumps messages during Execute.
			this.uiStartImport.Enabled = false;
			this.uiPathSelect.Enabled = false;

			bool exitToMainForm = false;
			try {
				using (Importer = new DialysisImporter(SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun, uiDBPath.Text.Trim(), (BelvaLor.Core.Language.DataBaseValue)SettingsControler.Instance.Settings.DefaultPrintLanguage)) {
					Importer.OnPatientImportedEvent += new EventHandler(importer_OnPatientImportedEvent);

					// The bar is sized from the importer's count before Execute, and each patient
					// event adds one.
					this.progressBar1.Maximum = Importer.RecordsToImport;
					this.progressBar1.Step = 1;
					Importer.Execute();
					exitToMainForm = true;
				}
			} catch (BelvaLor.Core.DemoException demoEx) {
				FormHelper.ShowWarning(string.Format(getText("ImportForm", "DEMO_MAXIMUM_REACHED"), demoEx.MaxPatientCount));
			} catch (Exception ex) {
				// The error is logged with a DialysisImporter: prefix before its message is shown.
				Logger.Instance.Write("DialysisImporter:", ex);
				FormHelper.ShowError(ex.Message);
			} finally {
				// Unlocking and ShowImportErrors run after success and failure alike.
				lockControls(false);
				ShowImportErrors();
			}

			// Both paths close the form.
			if (exitToMainForm) {
				close();
				return;
			}

			CancelAndClose();
		}

		/// <summary>
		/// Example: with Maximum 40, the fifth event shows 5 - 40.
		/// </summary>
		private void importer_OnPatientImportedEvent(object sender, EventArgs e) {
			this.progressBar1.PerformStep();
			uiNumber.Text = string.Format("{0} - {1}", progressBar1.Value, progressBar1.Maximum);
			Application.DoEvents();
		}

		private void uiClose_Click(object sender, System.EventArgs e) {
			CancelAndClose();
		}

		private void uiPathSelect_Click(object sender, System.EventArgs e) {
			OpenFile();
		}

		private void uiStartImport_Click(object sender, System.EventArgs e) {
			startImport();
		}
	}
}
