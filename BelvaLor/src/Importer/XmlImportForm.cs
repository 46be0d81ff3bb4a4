/*
 * Imports one patient from an XML file or a password-protected zipped XML file. The user picks a
 * path in openFileDialog1, which starts in the configured import folder. On start,
 * importPatientXmlFile unzips into the temporary folder when needed, reads the patient with
 * XmlWorker and the issuer key, and reports the result. It then deletes the unzipped copy and
 * unlocks the controls. The start handler sets DialogResult from the outcome.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BelvaLor.Backup;
using BelvaLor.BaseForms;
using BelvaLor.Controler;
using BelvaLor.Exchange;
using BelvaLor.Helpers;
using BelvaLor.Kernel.Settings;
using TALManager;

namespace BelvaLor.Importer
{
    public class XmlImportForm : BaseImportForm
    {
        /// <summary>
        /// Filter accepts .xml and .xml.zip files; only ".zip" triggers unzipping later.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.Container components = null;

        public XmlImportForm(CTALManager talm)
            : base(talm)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Arbeitsbereich der verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode fÅr die Designerunterstýtzung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geándert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmlImportForm));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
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
            // 
            // uiStartImport
            // 
            this.uiStartImport.FlatAppearance.BorderSize = 0;
            this.uiStartImport.Click += new System.EventHandler(this.uiStartImport_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "BelvaLorosition Xml (*.xml;*.xml.zip)|*.xml;*.xml.zip";
            // 
            // XmlImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(439, 254);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "XmlImportForm";
            this.Text = "Xml Import";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// A cancelled dialog leaves the current path text unchanged.
        /// </summary>
        private void openFilePath()
        {
            this.openFileDialog1.InitialDirectory = SettingsControler.Instance.Settings.ImportPath;
            if (DialogResult.OK == this.openFileDialog1.ShowDialog())
            {
                this.uiDBPath.Text = this.openFileDialog1.FileName;
            }
        }
        private bool importPatientXmlFile(string xmlFileName)
        {
            bool result = false;
            this.lockControls(true);
            // The bar has one step for unzipping and one for reading, so its maximum is raised to
            // 2 once unzipping succeeds.
            this.progressBar1.Maximum = 1;

            string realXmlFileName;
            bool deleteUnzippedFilename;
            try
            {
                realXmlFileName = getUnzippedFilename(xmlFileName);
                deleteUnzippedFilename = realXmlFileName != xmlFileName;
                this.progressBar1.Maximum = 2;
                this.progressBar1.PerformStep();
            }
            catch (Exception err)
            {
                // An unzip failure shows the message and returns false before the second try
                // block, so its finally block does not run.
                FormHelper.ShowError(err.Message);
                return false;
            }

            try
            {
                // ReadPatient returns whether the import worked; false shows the import error
                // text, true shows the "ready" text.
                result = new XmlWorker(
                                    SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun,
                                    realXmlFileName,
                                    SettingsControler.Instance.Settings.DefaultPrintLanguage).
                                        ReadPatient(ApplicationControler.ApplicationSettings.Issuer.Issuer_key);
                this.progressBar1.PerformStep();
                if (!result)
                {
                    FormHelper.ShowError(getText("ImportForm", "IMPORT_ERROR"));
                }
                else
                {
                    FormHelper.ShowInfo(getText("ready"));
                }
            }
            catch (BelvaLor.Core.DemoException err)
            {
                // The demo limit is reported with the maximum patient count, and the result stays
                // false; other exception types propagate after the finally block.
                FormHelper.ShowWarning(string.Format(getText("ImportForm", "DEMO_MAXIMUM_REACHED"), err.MaxPatientCount));
            }
            finally
            {
                // The temporary copy is deleted only when unzipping produced a different file
                // name.
                if (deleteUnzippedFilename)
                {
                    System.IO.File.Delete(realXmlFileName);
                }
                this.lockControls(false);
            }
            return result;
        }

        /// <summary>
        /// For "a.xml.zip" the result is TemporaryPath combined with "a.xml"; this path comes from
        /// the archive name, not from the archive's contents.
        /// </summary>
        private string getUnzippedFilename(string xmlFilename)
        {
            if (System.IO.Path.GetExtension(xmlFilename).ToLower() == ".zip")
            {
                string filename = System.IO.Path.GetFileNameWithoutExtension(xmlFilename);
                string destinationFilename = System.IO.Path.Combine(ApplicationControler.ApplicationSettings.TemporaryPath, filename);

                // The password is asked from the user each time; the ExportPwd setting read by
                // getPwd is not used here.
                string password = FormHelper.GetPwdFromInput();
                ZipHelper.Unzip(
                    xmlFilename,
                    ApplicationControler.ApplicationSettings.TemporaryPath,
                    password);
                return destinationFilename;
            }
            return xmlFilename;
        }
        /// <summary>
        /// Returns the decoded ExportPwd setting, or an empty string when none is set.
        /// </summary>
        private string getPwd()
        {
            string pwd = string.Empty;
            if (!string.IsNullOrEmpty(SettingsControler.Instance.Settings.ExportPwd))
            {
                pwd = SettingsControler.Instance.DecodeSettingValue(SettingsControler.Instance.Settings.ExportPwd);
            }
            return pwd;
        }

        #region Event handlers

        private void uiPathSelect_Click(object sender, System.EventArgs e)
        {
            this.openFilePath();
        }

        /// <summary>
        /// A missing file returns without a message and leaves the form open; otherwise setting
        /// DialogResult closes a modal form with OK or Cancel.
        /// </summary>
        private void uiStartImport_Click(object sender, System.EventArgs e)
        {
            string dbPathName = this.uiDBPath.Text.Trim();
            if (!System.IO.File.Exists(dbPathName))
            {
                return;
            }
            if (importPatientXmlFile(dbPathName))
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
        #endregion
    }
}
