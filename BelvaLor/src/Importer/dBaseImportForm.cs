/*
 * Imports patient data from a directory chosen with a folder dialog, using a dBaseImporter.
 * startImport requires a non-empty path, creates the importer, initializes it, sizes the progress
 * bar from its record count and runs it, and each imported patient steps the bar. Success closes
 * the form. After a demo limit or another error the form stays open, and cancel() re-enables the
 * buttons for another try.
 */
using System;
using System.Windows.Forms;

using BelvaLor.Core;
using BelvaLor.Helpers;
using TALManager;
using BelvaLor.Exchange.Excel;
using BelvaLor.Exchange;
using BelvaLor.Kernel.Settings;
using BelvaLor.Core.Logging;

namespace BelvaLor.Importer {
	public class dBaseImportForm : BelvaLor.BaseForms.BaseImportForm {
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public dBaseImportForm(CTALManager talm)
			: base(talm) {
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(dBaseImportForm));
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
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
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.ShowNewFolderButton = false;
			// 
			// dBaseImportForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "dBaseImportForm";
			this.Text = "dBase IV - Import";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Overrides the base file picker, so uiDBPath holds a folder path. If the dialog is
		/// cancelled, it returns false and leaves the field unchanged.
		/// </summary>
		protected override bool OpenFile() {
			if (DialogResult.OK == folderBrowserDialog1.ShowDialog()) {
				string path = folderBrowserDialog1.SelectedPath;
				uiDBPath.Text = path;
				return true;
			}
			return false;
		}

		private void startImport() {
			// Only an empty path is rejected; a non-empty path goes to the importer without an
			// existence check.
			if (uiDBPath.Text.Length == 0) {
				FormHelper.ShowWarning(this.getText("DlgNoDirectorySelected"));
				return;
			}

			lockControls(true);
			this.uiStartImport.Enabled = false;
			this.uiPathSelect.Enabled = false;

			bool exitToMainForm = false;
			try {
				string tmpDBPath = uiDBPath.Text.Trim();
				using (this.Importer = new dBaseImporter(SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun, tmpDBPath, (BelvaLor.Core.Language.DataBaseValue)SettingsControler.Instance.Settings.DefaultPrintLanguage)) {
					// Initialize runs before RecordsToImport is read, so the bar's maximum comes
					// from the initialized importer.
					this.Importer.Initialize();
					this.Importer.OnPatientImportedEvent += new EventHandler(importer_OnPatientImportedEvent);

					this.progressBar1.Maximum = this.Importer.RecordsToImport;
					this.progressBar1.Step = 1;
					this.Importer.Execute();
					exitToMainForm = true;
				}
			} catch (BelvaLor.Core.DemoException demoEx) {
				FormHelper.ShowWarning(string.Format(getText("ImportForm", "DEMO_MAXIMUM_REACHED"), demoEx.MaxPatientCount));
			} catch (Exception ex) {
				FormHelper.ShowError(ex.Message);
			} finally {
				lockControls(false);
			}

			if (exitToMainForm) {
				close();
				return;
			}
			// Unlike the other forms, this one stays open after a failure.
			cancel();
		}

		/// <summary>
		/// Example: with Maximum 200, the 20th event shows 20 - 200. DoEvents lets the label
		/// repaint during Execute.
		/// </summary>
		private void importer_OnPatientImportedEvent(object sender, EventArgs e) {
			this.progressBar1.PerformStep();
			uiNumber.Text = string.Format("{0} - {1}", progressBar1.Value, progressBar1.Maximum);
			Application.DoEvents();
		}

		/// <summary>
		/// Calls CancelImport if an importer was ever assigned, then re-enables start and path
		/// selection, which startImport disabled.
		/// </summary>
		private void cancel() {
			if (this.Importer != null) {
				this.Importer.CancelImport();
			}
			uiStartImport.Enabled = true;
			uiPathSelect.Enabled = true;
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
