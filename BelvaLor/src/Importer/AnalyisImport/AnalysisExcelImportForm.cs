/*
 * Imports analysis data from an .xls file with AnalysisDBExcelImporter, using the country and
 * meter type selections from the base form. startImport follows the same checks and locking as the
 * database form, but it has no filter control and no age check. It advances the progress bar per
 * imported measurement rather than per patient. A BelvaLorException from the import is shown to
 * the user and leads to CancelAndClose; a successful run reinitializes AnalysisMeasure and closes
 * the form.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using BelvaLor.BusinessLogic;
using BelvaLor.Core;
using BelvaLor.Exchange;
using BelvaLor.Forms;
using BelvaLor.Helpers;
using BelvaLor.Kernel.Settings;
using BelvaLor.Info;
using TALManager;
using System.Drawing;
using System.ComponentModel;

namespace BelvaLor.Importer.AnalyisImport
{
    public class AnalysisExcelImportForm : BaseAnalysisImporterForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The filter string limits the base form's file dialog to .xls files.
        /// </summary>
        public AnalysisExcelImportForm(CTALManager talm)
            : base(talm, "Excel (*.xls) |*.xls")
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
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
            // AnalysisExcelImportForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.Name = "AnalysisExcelImportForm";
            this.Text = "CRDE Import (Excel)";
            this.ResumeLayout(false);

        }
        #region translate
        public override void Translate()
        {
            base.Translate();
        }
        #endregion

        #region start 
        private void startImport()
        {
            // The import is refused when the configured analysis path contains "analysis.dat" in
            // any letter case (IndexOf is -1 when it does not).
            if (0 <= SettingsControler.Instance.Settings.AnalysisDbPathName.ToLower().IndexOf("analysis.dat"))
            {
                FormHelper.ShowError(getText("AnalysisImportForm", "ImportNotPossible"));
                return;
            }
            
            // Without an existing file the dialog opens, and a chosen file restarts startImport
            // from the first check.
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

            // An empty country or meter type returns silently, before the form is locked.
            if (country.Length == 0)
            {
                return;
            }
            if (meterType.Length == 0)
            {
                return;
            }

            // If Init fails, only CancelAndClose follows, and the controls stay locked.
            this.lockControls(true);
            this.LockForm();

            bool importResult = false;
            string analysisPathName = SettingsControler.Instance.Settings.AnalysisDbPathName;
            if (AnalysisMeasure.Instance.Init(analysisPathName))
            {
                try
                {
                    // Unlike the database importer, no filter is passed; the importer is stored so
                    // the plausibility handler can reach it.
                    this.Importer = new AnalysisDBExcelImporter(SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun,
                                                            country,
                                                            meterType,
                                                            this.uiDBPath.Text.Trim(),
                                                            SettingsControler.Instance.Settings.DefaultPrintLanguage);
                    using (BelvaLor.Exchange.Importer importer = this.Importer)
                    {
                        // Progress is tied to the measurement event, so RecordsToImport must count
                        // measurements for the bar to reach its maximum.
                        importer.OnMeasurementImportedEvent += new EventHandler(this.importer_OnPatientImportedEvent);
                        importer.OnPlausibilityErrorEvent += new Kernel.PlausibilityErrorEventHandler(_importer_OnPlausibilityErrorEvent);
                        this.progressBar1.Maximum = importer.RecordsToImport;
                        this.progressBar1.Step = 1;

                        // Execute runs synchronously; the progress handler's DoEvents keeps the
                        // form responsive meanwhile.
                        importer.Execute();
                        AnalysisMeasure.Instance.Init(analysisPathName, true);
                        importResult = true;
                    }
                }
                catch (BelvaLorException err)
                {
                    // importResult stays false, so the form is cancelled after the message;
                    // exceptions of other types propagate once the finally block has unlocked the
                    // controls.
                    FormHelper.ShowError("Fehler beim Importieren:" + System.Environment.NewLine + err.Message);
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
        /// <summary>
        /// Advances one step per imported measurement and shows "value - maximum", for example "4 -
        /// 20".
        /// </summary>
        private void importer_OnPatientImportedEvent(object sender, System.EventArgs e)
        {
            this.progressBar1.PerformStep();
            this.uiNumber.Text = string.Format("{0} - {1}", this.progressBar1.Value, this.progressBar1.Maximum);
            Application.DoEvents();
        }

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
        #endregion

        /// <summary>
        /// OK means once, Yes until, Cancel cancel and No never; any other dialog result leaves
        /// IgnoreMeasureStatus as it was.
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
    }
}
