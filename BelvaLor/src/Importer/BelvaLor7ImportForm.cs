/*
 * Imports patient data from a .gdb database whose path is read from the registry when the form
 * loads. ImportForm_Load calls getDBPath to prefill the path field. The start button runs
 * startImport, which builds an importer from the settings, the server name and the path,
 * initializes it, sizes the progress bar from its record count and executes it. Execute is called
 * synchronously from the click handler, so the importer's event handlers call Application.DoEvents
 * to let the status label and progress bar repaint. Success closes the form through close(), and a
 * caught error shows a message and closes it through CancelAndClose().
 */
using System;
using System.Data;
using System.Windows.Forms;

using BelvaLor.Core;
using BelvaLor.Helpers;
using TALManager;
using BelvaLor.DataAccess;
using BelvaLor.BLL;
using BelvaLor.Exchange.Excel;
using BelvaLor.Exchange;
using BelvaLor.Kernel.Settings;
using BelvaLor.Core.Logging;

namespace BelvaLor.Importer {
	public class BelvaLor7ImportForm : BelvaLor.BaseForms.BaseImportForm {
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Hidden by the designer and preset to localhost; its trimmed text is passed to the
		/// importer as the server name.
		/// </summary>
		private System.Windows.Forms.TextBox uiServerName;
		private System.Windows.Forms.RadioButton uiLocalhost;
		/// <summary>
		/// Checking it enables uiServerName through radioButton2_CheckedChanged.
		/// </summary>
		private System.Windows.Forms.RadioButton uiServer;

		public BelvaLor7ImportForm(CTALManager talm)
				: base(talm, "InterBase (*.gdb)|*.gdb") {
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BelvaLor7ImportForm));
			this.uiLocalhost = new System.Windows.Forms.RadioButton();
			this.uiServer = new System.Windows.Forms.RadioButton();
			this.uiServerName = new System.Windows.Forms.TextBox();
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
			this.uiClose.Click += new System.EventHandler(this.uiClose_Click_1);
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
			// uiLocalhost
			// 
			this.uiLocalhost.Checked = true;
			this.uiLocalhost.Location = new System.Drawing.Point(8, 216);
			this.uiLocalhost.Name = "uiLocalhost";
			this.uiLocalhost.Size = new System.Drawing.Size(72, 24);
			this.uiLocalhost.TabIndex = 5;
			this.uiLocalhost.TabStop = true;
			this.uiLocalhost.Text = "Localhost";
			this.uiLocalhost.Visible = false;
			// 
			// uiServer
			// 
			this.uiServer.Location = new System.Drawing.Point(8, 240);
			this.uiServer.Name = "uiServer";
			this.uiServer.Size = new System.Drawing.Size(64, 24);
			this.uiServer.TabIndex = 6;
			this.uiServer.Text = "Server";
			this.uiServer.Visible = false;
			this.uiServer.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// uiServerName
			// 
			this.uiServerName.Enabled = false;
			this.uiServerName.Location = new System.Drawing.Point(160, 232);
			this.uiServerName.Name = "uiServerName";
			this.uiServerName.Size = new System.Drawing.Size(160, 20);
			this.uiServerName.TabIndex = 7;
			this.uiServerName.Text = "localhost";
			this.uiServerName.Visible = false;
			// 
			// BelvaLor7ImportForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.Controls.Add(this.uiServerName);
			this.Controls.Add(this.uiLocalhost);
			this.Controls.Add(this.uiServer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BelvaLor7ImportForm";
			this.Text = "RalreTix V7 Import";
			this.Load += new System.EventHandler(this.ImportForm_Load);
			this.Controls.SetChildIndex(this.uiServer, 0);
			this.Controls.SetChildIndex(this.uiLocalhost, 0);
			this.Controls.SetChildIndex(this.uiServerName, 0);
			this.Controls.SetChildIndex(this.uiDBPath, 0);
			this.Controls.SetChildIndex(this.uiStartImport, 0);
			this.Controls.SetChildIndex(this.progressBar1, 0);
			this.Controls.SetChildIndex(this.uiClose, 0);
			this.Controls.SetChildIndex(this.uiNumber, 0);
			this.Controls.SetChildIndex(this.uiPathSelect, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills uiDBPath from the File value under the DBInfo key in HKEY_LOCAL_MACHINE and
		/// returns true. If the key can't be opened it returns false and leaves the field
		/// unchanged. If the value is missing or any step throws, it returns false and clears the
		/// field.
		/// </summary>
		private bool getDBPath() {
			bool ret = false;
			lockControls(true);
			try {
				BelvaLor.Helpers.Registry reg = new BelvaLor.Helpers.Registry();
				if (reg.OpenKey(@"HKEY_LOCAL_MACHINE", @"SOFTWARE\BelvaLor\DBInfo", false)) {
					// A missing value is turned into an exception so it ends the same way as a
					// read failure: false and an empty field.
					if (reg.GetValue("File") != null)
						this.uiDBPath.Text = reg.GetValue("File").ToString();
					else
						throw new System.IO.FileNotFoundException();
					ret = true;
				}
			} catch (Exception) {
				ret = false;
				this.uiDBPath.Text = "";
			} finally {
				// Controls are unlocked on every exit, including after an exception.
				lockControls(false);
			}
			return ret;
		}

		private void startImport() {
			lockControls(true);
			this.uiStartImport.Enabled = false;
			this.uiPathSelect.Enabled = false;

			bool exitToMainForm = false;
			try {
				// The using block disposes the importer after Execute or as soon as any step
				// throws; the assignment also stores it in the inherited Importer member.
				using (Importer = new BelvaLor7Importer(SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun, uiServerName.Text.Trim(), uiDBPath.Text.Trim(), (BelvaLor.Core.Language.DataBaseValue)SettingsControler.Instance.Settings.DefaultPrintLanguage)) {
					// The handlers are attached before Initialize so that the init... and ok texts
					// appear around initialization.
					Importer.BeforeInitialize += new System.EventHandler(_importer_BeforeInitialize);
					Importer.AfterInitialize += new System.EventHandler(_importer_AfterInitialize);
					Importer.OnPatientImportedEvent += new EventHandler(importer_OnPatientImportedEvent);

					Importer.Initialize();
					// RecordsToImport is read only after Initialize; each patient event then adds
					// one, so the bar is full at the last record.
					this.progressBar1.Maximum = Importer.RecordsToImport;
					this.progressBar1.Step = 1;
					Importer.Execute();
					// The shared OleDb helper connection is closed once Execute has returned
					// without throwing.
					OleDbStaticHelper.GetInstance().CloseConnection();
					exitToMainForm = true;
				}
			} catch (BelvaLor.Core.DemoException demoEx) {
				FormHelper.ShowWarning(string.Format(getText("ImportForm", "DEMO_MAXIMUM_REACHED"), demoEx.MaxPatientCount));
			} catch (Exception ex) {
				string errMsg = ex.Message;
				// Only the exact message Access denied. is replaced by a localized text; any other
				// message is shown as it is.
				if (errMsg.Equals("Access denied.")) {
					FormHelper.ShowError(getText("ImportForm", "IB_IMPORT_ACCESSDENIED"));
				} else {
					FormHelper.ShowError(errMsg);
				}
			} finally {
				lockControls(false);
			}

			// Both outcomes close the form: close() after success and CancelAndClose() after any
			// caught error.
			if (exitToMainForm) {
				close();
				return;
			}
			CancelAndClose();
		}

		private void radioButton2_CheckedChanged(object sender, System.EventArgs e) {
			if (uiServer.Checked) {
				uiServerName.Enabled = true;
			} else {
				uiServerName.Enabled = false;
			}
		}

		/// <summary>
		/// Example: with Maximum 120, the third event shows 3 - 120.
		/// </summary>
		private void importer_OnPatientImportedEvent(object sender, EventArgs e) {
			this.progressBar1.PerformStep();
			uiNumber.Text = string.Format("{0} - {1}", progressBar1.Value, progressBar1.Maximum);
			Application.DoEvents();
		}

		private void ImportForm_Load(object sender, System.EventArgs e) {
			// If the registry gave no path, the form still opens with a warning, and a file can
			// then be picked through uiPathSelect.
			if (!getDBPath()) {
				FormHelper.ShowWarning(getText("ImportForm", "IB_IMPORT_NOTPOSIBLE"));
			}
		}

		private void uiClose_Click_1(object sender, System.EventArgs e) {
			CancelAndClose();
		}

		private void uiStartImport_Click(object sender, System.EventArgs e) {
			startImport();
		}

		private void uiPathSelect_Click(object sender, System.EventArgs e) {
			OpenFile();
		}

		private void _importer_BeforeInitialize(object sender, System.EventArgs e) {
			uiNumber.Text = "init...";
			Application.DoEvents();
		}

		private void _importer_AfterInitialize(object sender, System.EventArgs e) {
			uiNumber.Text = "ok";
			Application.DoEvents();
		}
	}
}
