/*
 * Extends the import base form with an editable country combo box (default "D") and meter type
 * combo box (default "BIACORPUSRX4000"), and moves the shared controls into place. Subclasses read
 * the trimmed Text of both combos, so typed values are accepted as well as listed ones. LockForm
 * disables both combos along with whatever the base form locks.
 */
using System.Windows.Forms;
using BelvaLor.Kernel;
using BelvaLor.Kernel.Settings;
using System.Drawing;
using BelvaLor.Info;
using TALManager;
using System.Collections.Generic;
using BelvaLor.BusinessLogic;
using BelvaLor.Exchange;
using BelvaLor.Forms;
using BelvaLor.BaseForms;
using System.ComponentModel;

namespace BelvaLor.Importer.AnalyisImport
{
    public class BaseAnalysisImporterForm : BaseImportForm
    {
        private System.Windows.Forms.Label label2;
        protected System.Windows.Forms.ComboBox uxMeterType;
        private System.Windows.Forms.Label label1;
        protected System.Windows.Forms.ComboBox uxCountries;
        private IContainer components = null;

		#region construction/dispose
        /// <summary>
        /// Passes the file dialog filter supplied by each subclass on to BaseImportForm.
        /// </summary>
        public BaseAnalysisImporterForm(TALManager.CTALManager talm, string fileFilter)
			: base(talm, fileFilter)
		{
            InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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

        #region Designer-Code
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.uxMeterType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.uxCountries = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // uiPathSelect
            // 
            this.uiPathSelect.FlatAppearance.BorderSize = 0;
            // 
            // uiNumber
            // 
            this.uiNumber.Location = new System.Drawing.Point(112, 248);
            // 
            // uiClose
            // 
            this.uiClose.FlatAppearance.BorderSize = 0;
            this.uiClose.Location = new System.Drawing.Point(224, 248);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(8, 192);
            // 
            // uiStartImport
            // 
            this.uiStartImport.FlatAppearance.BorderSize = 0;
            this.uiStartImport.Location = new System.Drawing.Point(8, 160);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 23);
            this.label2.TabIndex = 25;
            this.label2.Text = "Meßgerät";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uxMeterType
            // 
            this.uxMeterType.Items.AddRange(new object[] {
            "BIACORPUSRX4000",
            "GALLERIA",
            "DI"});
            this.uxMeterType.Location = new System.Drawing.Point(104, 120);
            this.uxMeterType.Name = "uxMeterType";
            this.uxMeterType.Size = new System.Drawing.Size(100, 21);
            this.uxMeterType.TabIndex = 24;
            this.uxMeterType.Text = "BIACORPUSRX4000";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 23);
            this.label1.TabIndex = 23;
            this.label1.Text = "Messungsland";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uxCountries
            // 
            this.uxCountries.Items.AddRange(new object[] {
            "D",
            "AT",
            "CH",
            "IT",
            "F",
            "NL"});
            this.uxCountries.Location = new System.Drawing.Point(104, 96);
            this.uxCountries.Name = "uxCountries";
            this.uxCountries.Size = new System.Drawing.Size(100, 21);
            this.uxCountries.TabIndex = 22;
            this.uxCountries.Text = "D";
            // 
            // BaseAnalysisImporterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(439, 216);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uxMeterType);
            this.Controls.Add(this.uxCountries);
            this.Name = "BaseAnalysisImporterForm";
            this.Controls.SetChildIndex(this.uiDBPath, 0);
            this.Controls.SetChildIndex(this.uiStartImport, 0);
            this.Controls.SetChildIndex(this.progressBar1, 0);
            this.Controls.SetChildIndex(this.uiClose, 0);
            this.Controls.SetChildIndex(this.uiNumber, 0);
            this.Controls.SetChildIndex(this.uiPathSelect, 0);
            this.Controls.SetChildIndex(this.uxCountries, 0);
            this.Controls.SetChildIndex(this.uxMeterType, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region lock 
        /// <summary>
        /// The base lock runs first, then both selection combos are disabled so they cannot change
        /// during an import.
        /// </summary>
        protected override void LockForm()
		{
			base.LockForm ();
            uxMeterType.Enabled = false;
			uxCountries.Enabled = false;
		}

        #endregion

        #region translate
        public override void Translate()
        {
            base.Translate();
        }
        #endregion
    }
}
