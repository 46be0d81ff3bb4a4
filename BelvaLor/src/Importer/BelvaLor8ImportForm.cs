/*
 * Imports patient data from an .mdb database or from a .zip backup that contains one. startImport
 * makes sure a file is chosen and unpacks a zip into the temp directory. It then runs
 * BelvaLor8Importer, and if that importer rejects the file with WrongDbException, it runs
 * BelvaLor9Importer on the same file. Each imported patient steps the progress bar through
 * importer_OnPatientImportedEvent. A finally block shows the import errors and deletes any temp
 * extract before the form closes, through close() on success or CancelAndClose() otherwise. OnLoad
 * creates a language manager when the form was built without one.
 */
using System;
using System.Windows.Forms;

using BelvaLor.Core;
using BelvaLor.Helpers;
using TALManager;
using BelvaLor.DataAccess;
using BelvaLor.BLL;
using BelvaLor.Exchange.Excel;
using BelvaLor.Exchange;
using BelvaLor.Backup;
using System.IO;
using BelvaLor.Kernel.Settings;
using BelvaLor.Kernel;
using BelvaLor.Core.Logging;

namespace BelvaLor.Importer {
	public class BelvaLor8ImportForm : BelvaLor.BaseForms.BaseImportForm {
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.Windows.Forms.CheckBox uxDoImportDeleted;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Lets a caller preset the source path before the form is shown; startImport reads it back
		/// from uiDBPath.
		/// </summary>
		public string DatabaseFullFilename { set { uiDBPath.Text = value; } }

		public BelvaLor8ImportForm(CTALManager talm)
				: base(talm, "RalreTix - Files|*.mdb;*.zip|RalreTix |belvalor.mdb|RalreTix - Backup (*.zip)|*.zip|Access (*.mdb)|*.mdb") {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BelvaLor8ImportForm));
			this.uxDoImportDeleted = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// uiPathSelect
			// 
			this.uiPathSelect.FlatAppearance.BorderSize = 0;
			this.uiPathSelect.Click += new System.EventHandler(this.uiPathSelect_Click);
			// 
			// uiClose
			// 
			this.uiClose.FlatAppearance.BorderSize = 0;
			this.uiClose.Click += new System.EventHandler(this.uiClose_Click);
			// 
			// uiStartImport
			// 
			this.uiStartImport.FlatAppearance.BorderSize = 0;
			this.uiStartImport.Click += new System.EventHandler(this.uiStartImport_Click);
			// 
			// uxDoIgnorePatientId
			// 
			this.uxDoIgnorePatientId.Visible = true;
			// 
			// uxDoImportDeleted
			// 
			this.uxDoImportDeleted.AutoSize = true;
			this.uxDoImportDeleted.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.uxDoImportDeleted.Location = new System.Drawing.Point(167, 99);
			this.uxDoImportDeleted.Name = "uxDoImportDeleted";
			this.uxDoImportDeleted.Size = new System.Drawing.Size(158, 17);
			this.uxDoImportDeleted.TabIndex = 21;
			this.uxDoImportDeleted.Text = "gelöschte Daten importieren";
			this.uxDoImportDeleted.UseVisualStyleBackColor = true;
			// 
			// BelvaLor8ImportForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.Controls.Add(this.uxDoImportDeleted);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BelvaLor8ImportForm";
			this.Text = "RalreTix Import";
			this.Controls.SetChildIndex(this.uxDoIgnorePatientId, 0);
			this.Controls.SetChildIndex(this.uxDoImportDeleted, 0);
			this.Controls.SetChildIndex(this.uiDBPath, 0);
			this.Controls.SetChildIndex(this.uiStartImport, 0);
			this.Controls.SetChildIndex(this.progressBar1, 0);
			this.Controls.SetChildIndex(this.uiClose, 0);
			this.Controls.SetChildIndex(this.uiNumber, 0);
			this.Controls.SetChildIndex(this.uiPathSelect, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// A null manager is replaced by a new one before base.OnLoad runs, and its language is set
		/// from the settings afterwards; a manager that was passed in is used unchanged.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			if (_talm == null) {
				_talm = new CTALManager(Core.Env.WorkingDirectory, this, false);
				base.OnLoad(e);
				_talm.Sprache = SettingsControler.Instance.Settings.DefaultLanguage;
			} else {
				base.OnLoad(e);
			}
		}

		/// <summary>
		/// Runs the base translation first and then localizes the import-deleted checkbox, which is
		/// private to this form.
		/// </summary>
		public override void Translate() {
			base.Translate();
			this.uxDoImportDeleted.Text = getText("GelöschteDatenImportieren");
		}

		private void startImport() {
			// An empty or missing path opens the file dialog. If a file is picked, the method
			// restarts to check it again, and either way this call ends here.
			if (uiDBPath.Text.Length == 0 || !File.Exists(uiDBPath.Text)) {
				if (OpenFile()) {
					startImport();
				}
				return;
			}

			lockControls(true);
			this.uiStartImport.Enabled = false;
			this.uiPathSelect.Enabled = false;

			bool isImportSuccessful = false;
			bool isZipFile = false;

			string tmpDoDatabaseFullFilename = uiDBPath.Text.Trim();
			string unzippedDirectory = Env.TEMP_DIRECTORY;
			// A backup is expected to contain a file named belvalor.mdb; it is unpacked into the
			// temp directory.
			string unzippedFile = Path.Combine(Env.TEMP_DIRECTORY, "belvalor.mdb");

			try {
				FileInfo fileInfo = new FileInfo(tmpDoDatabaseFullFilename);
				// The comparison ignores case, so Backup.ZIP also counts as a zip.
				if (fileInfo.Extension.ToLower().Equals(".zip"))
					isZipFile = true;

				if (isZipFile) {
					// A belvalor.mdb left from an earlier run is deleted first, so the existence
					// check below passes only for a file unpacked from this zip.
					deleteUnzippedFile(unzippedFile, isZipFile);
					ZipHelper.Unzip(tmpDoDatabaseFullFilename, unzippedDirectory, string.Empty);

					tmpDoDatabaseFullFilename = Path.Combine(Env.TEMP_DIRECTORY, "belvalor.mdb");

					if (tmpDoDatabaseFullFilename == null || tmpDoDatabaseFullFilename.Length == 0 || !File.Exists(tmpDoDatabaseFullFilename)) {
						// Unpacking produced no belvalor.mdb, so the zip is treated as not being a
						// backup.
						throw new Exception("Datei konnte nicht entpackt werden! Möglicherweise handelt es sich nicht um eine BelvaLor-Sicherung.");
					}
				}

				try {
					// The import-deleted checkbox is passed in. The using block disposes the
					// importer whether Execute finishes or throws.
					using (Importer = new BelvaLor8Importer(SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun, tmpDoDatabaseFullFilename, uxDoImportDeleted.Checked, (BelvaLor.Core.Language.DataBaseValue)SettingsControler.Instance.Settings.DefaultPrintLanguage)) {
						Importer.OnPatientImportedEvent += new EventHandler(importer_OnPatientImportedEvent);

						this.progressBar1.Maximum = Importer.RecordsToImport;
						this.progressBar1.Step = 1;
						Importer.Execute();
						isImportSuccessful = true;
						_ = Importer.RecordsToImport;
					}
				} catch (WrongDbException) {
					using (Importer = new BelvaLor9Importer(SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun, tmpDoDatabaseFullFilename, (BelvaLor.Core.Language.DataBaseValue)SettingsControler.Instance.Settings.DefaultPrintLanguage, uxDoIgnorePatientId.Checked)) {
						Importer.OnPatientImportedEvent += new EventHandler(importer_OnPatientImportedEvent);

						this.progressBar1.Maximum = Importer.RecordsToImport;
						this.progressBar1.Step = 1;
						Importer.Execute();
						isImportSuccessful = true;
						_ = Importer.RecordsToImport;
					}
				}
			} catch (DemoException demoEx) {
				FormHelper.ShowWarning(string.Format(getText("ImportForm", "DEMO_MAXIMUM_REACHED"), demoEx.MaxPatientCount));
			} catch (WrongDbException) {
				FormHelper.ShowWarning("Die Quelldatenbank ist keine BelvaLor - Datenbank!");
			} catch (Exception ex) {
				// Other failures are logged with their exception before the message is shown.
				Logger.Instance.Write("Bc8ImportForm:", ex);
				FormHelper.ShowError(ex.Message);
			} finally {
				// Runs after success and after every failure: it unlocks the controls, shows
				// collected import errors and removes the temp extract if a zip was used.
				lockControls(false);
				ShowImportErrors();
				deleteUnzippedFile(unzippedFile, isZipFile);
			}

			if (isImportSuccessful) {
				close();
				return;
			}
			CancelAndClose();
		}

		/// <summary>
		/// Deletes the file only for an import from a zip, so an .mdb the user chose is never
		/// removed here.
		/// </summary>
		private void deleteUnzippedFile(string filename, bool isImportFromZipFile) {
			if (isImportFromZipFile && File.Exists(filename)) {
				File.Delete(filename);
			}
		}

		/// <summary>
		/// Example: with Maximum 50, the tenth event shows 10 - 50. DoEvents lets the form repaint
		/// during the synchronous Execute call.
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
