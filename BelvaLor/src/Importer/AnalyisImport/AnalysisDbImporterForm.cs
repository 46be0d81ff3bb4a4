/*
 * Imports an analysis database (.mdb) with AnalysisDBImporter, using the country and meter type
 * combo boxes from the base form plus a CRDE filter control. The start button runs startImport,
 * which checks the settings, the path and the selections, locks the form, initializes
 * AnalysisMeasure and runs the importer synchronously on the UI thread. While it runs, event
 * handlers advance the progress bar and show dialogs for plausibility and age issues; each answer
 * sets IgnoreMeasureStatus on the importer stored in this.Importer. The form closes with close
 * after a successful import, and with CancelAndClose otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.BusinessLogic;
using BelvaLor.Exchange;
using BelvaLor.Forms;
using BelvaLor.Helpers;
using BelvaLor.Kernel.Settings;
using BelvaLor.Controls;
using BelvaLor.Info;
using TALManager;

namespace BelvaLor.Importer.AnalyisImport
{
	public class AnalysisDbImporterForm : BaseAnalysisImporterForm
	{
        /// <summary>
        /// Supplies the filter passed to AnalysisDBImporter; it is disabled by LockForm.
        /// </summary>
        private CrdeImportFilterControl crdeImportFilterControl1;
        private System.ComponentModel.Container components = null;

        #region construction/dispose
		/// <summary>
		/// The filter string limits the base form's file dialog to .mdb files.
		/// </summary>
		public AnalysisDbImporterForm(CTALManager talm)
            : base(talm, "Analysis Database (*.mdb)|*.mdb")
		{
            InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.crdeImportFilterControl1 = new BelvaLor.Controls.CrdeImportFilterControl();
            this.SuspendLayout();
            // 
            // uxMeterType
            // 
            this.uxMeterType.Name = "uxMeterType";
            // 
            // uxCountries
            // 
            this.uxCountries.Name = "uxCountries";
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
            // crdeImportFilterControl1
            // 
            this.crdeImportFilterControl1.Location = new System.Drawing.Point(8, 288);
            this.crdeImportFilterControl1.Name = "crdeImportFilterControl1";
            this.crdeImportFilterControl1.Size = new System.Drawing.Size(304, 128);
            this.crdeImportFilterControl1.TabIndex = 26;
            // 
            // AnalysisDbImporterForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.Controls.Add(this.crdeImportFilterControl1);
            this.Name = "AnalysisDbImporterForm";
            this.Text = "CRDE Import (BelvaLor v8)";
            this.Controls.SetChildIndex(this.crdeImportFilterControl1, 0);
            this.Controls.SetChildIndex(this.uiDBPath, 0);
            this.Controls.SetChildIndex(this.uiStartImport, 0);
            this.Controls.SetChildIndex(this.progressBar1, 0);
            this.Controls.SetChildIndex(this.uiClose, 0);
            this.Controls.SetChildIndex(this.uiNumber, 0);
            this.Controls.SetChildIndex(this.uiPathSelect, 0);
            this.Controls.SetChildIndex(this.uxCountries, 0);
            this.Controls.SetChildIndex(this.uxMeterType, 0);
            this.ResumeLayout(false);

        }
		#endregion

		#region translate
		public override void Translate()
		{
			base.Translate();
		}
		#endregion

		#region lock 
		/// <summary>
		/// Adds the filter control to the controls disabled by the base lock.
		/// </summary>
		protected override void LockForm()
		{
            base.LockForm();
            this.crdeImportFilterControl1.Enabled = false;
		}

        #endregion

        #region start 
        private void startImport()
        {
            // IndexOf returns -1 when the text is absent, so the import is refused whenever the
            // configured analysis path contains "analysis.dat" in any letter case.
            if (0 <= SettingsControler.Instance.Settings.AnalysisDbPathName.ToLower().IndexOf("analysis.dat"))
            {
                FormHelper.ShowError(getText("AnalysisImportForm", "ImportNotPossible"));
                return;
            }

            // If no existing file is chosen, the file dialog opens; when the user picks one,
            // startImport runs again from the top, otherwise nothing happens.
            if (this.uiDBPath.Text.Length == 0 || !System.IO.File.Exists(this.uiDBPath.Text))
            {
                if (OpenFile())
                {
                    startImport();
                }
                return;
            }
            
			string country = this.uxCountries.Text.Trim();
			string meterType = this.uxMeterType.Text.Trim();

			// An empty country or meter type ends the method without any message and without
			// locking.
			if (country.Length == 0)
			{
				return;
			}
			if (meterType.Length == 0)
			{
				return;
			}

            // If Init below returns false, the controls are not unlocked and the form is closed by
            // CancelAndClose.
            this.lockControls(true);
			this.LockForm();

			bool importResult = false;
            string analysisPathName = SettingsControler.Instance.Settings.AnalysisDbPathName;
			if (AnalysisMeasure.Instance.Init(analysisPathName))
			{
				try
				{
                    // The importer is kept in this.Importer so the plausibility handlers can set
                    // its IgnoreMeasureStatus while Execute runs.
                    this.Importer = new AnalysisDBImporter(SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun,
                                                            crdeImportFilterControl1.GetCrdeImportFilter(),
                                                            country,
                                                            meterType,
                                                            this.uiDBPath.Text.Trim(),
                                                            SettingsControler.Instance.Settings.DefaultPrintLanguage);
					// There is no catch: an exception from Execute passes to the click handler
					// after the finally block has unlocked the controls.
					using (BelvaLor.Exchange.Importer importer = this.Importer)
					{
						importer.OnPatientImportedEvent += new EventHandler(this.importer_OnPatientImportedEvent);
						importer.OnPlausibilityErrorEvent += new Kernel.PlausibilityErrorEventHandler(_importer_OnPlausibilityErrorEvent);
                        importer.OnAgePlausibilityErrorEvent += new Kernel.AgePlausibilityErrorEventHandler(_importer_OnAgePlausibilityErrorEvent);
						// Each patient-imported event advances the bar by one, so the maximum
						// equals the number of records to import.
						this.progressBar1.Maximum = importer.RecordsToImport;
                        this.progressBar1.Step = 1;
						
						importer.Execute();
                        // After Execute returns, AnalysisMeasure is initialized again with the
                        // same path and the second argument true.
                        AnalysisMeasure.Instance.Init(analysisPathName, true);
						importResult = true;  
					}
				}
				finally
				{
                    lockControls(false);
				}
			}
			if (importResult)
			{
				this.close();
			}
			else
			{
				this.CancelAndClose();
			}
        }
        #endregion

        #region event handlers
		private void uiClose_Click(object sender, System.EventArgs e)
		{
			this.CancelAndClose();
		}

		private void uiPathSelect_Click(object sender, System.EventArgs e)
		{
			this.OpenFile();
		}

		private void uiStartImport_Click(object sender, System.EventArgs e)
		{
            startImport();
		}

		/// <summary>
		/// Shows progress as "value - maximum", for example "3 - 10"; DoEvents lets the form
		/// repaint because Execute blocks the UI thread.
		/// </summary>
		private void importer_OnPatientImportedEvent(object sender, System.EventArgs e)
		{
			this.progressBar1.PerformStep();
			this.uiNumber.Text = string.Format("{0} - {1}", this.progressBar1.Value, this.progressBar1.Maximum);
			Application.DoEvents();
		}

        /// <summary>
        /// Maps the dialog answer to a status: OK is once, Yes is until, Cancel is cancel, No is
        /// never; any other result leaves the status unchanged.
        /// </summary>
        private void _importer_OnPlausibilityErrorEvent(PatientInfo patientInfo, MeasureInfo measureInfo, EventArgs e)
        {
            if (null == this.Importer)
            {
                return;
            }

            using (WantImportMeasure field = new WantImportMeasure(_talm, patientInfo, measureInfo))
            {
                switch (field.ShowDialog())
                {
                    case DialogResult.OK:
                        this.Importer.IgnoreMeasureStatus = IgnoreMeasureStatusEnum.once;
                        break;
                    case DialogResult.Yes:
                        this.Importer.IgnoreMeasureStatus = IgnoreMeasureStatusEnum.until;
                        break;
                    case DialogResult.Cancel:
                        this.Importer.IgnoreMeasureStatus = IgnoreMeasureStatusEnum.cancel;
                        break;
                    case DialogResult.No:
                        this.Importer.IgnoreMeasureStatus = IgnoreMeasureStatusEnum.never;
                        break;
                }

            }
        }
        /// <summary>
        /// Yes imports this measure once, and every other answer sets the status to cancel.
        /// </summary>
        private void _importer_OnAgePlausibilityErrorEvent(PatientInfo patientInfo, MeasureInfo measureInfo, EventArgs e)
        {
            if (null == this.Importer)
            {
                return;
            }
            DialogResult result = FormHelper.ShowQuestion("Alter >90. Wollen Sie wirklich importieren?");
            switch(result)
            {
                case DialogResult.Yes:
                    this.Importer.IgnoreMeasureStatus = IgnoreMeasureStatusEnum.once;
                    break;
                case DialogResult.No:
                default:
                    this.Importer.IgnoreMeasureStatus = IgnoreMeasureStatusEnum.cancel;
                    break;
            }
        }
        #endregion
    }
}
