/*
 * A small always-on-top progress window for an export loop. The caller sets MaxPatients to size
 * the bar and sets PatientName to show the current entry. It then calls PerformStep once per
 * entry, which advances the bar by one and writes "value / maximum" into the counter label. The
 * Cancel button carries DialogResult.Cancel, and the caller can read that result while the loop
 * runs.
 */
namespace BelvaLor.Forms.Exporter
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    /// Zusammenfassung für ExportProgressForm.
    /// </summary>
	[Obsolete ("ExportProgressForm wurde schon längst ersetzt!?", false)]
	public class ExportProgressForm : Form
    {
        #region Properties
        public int MaxPatients
        {
            set 
            { 
                // If the new Maximum is below the current Value, ProgressBar lowers Value to
                // match, so set this before stepping starts.
                this.progressBar1.Maximum = value;
                this.progressBar1.Invalidate ();
            }
        }

        public string PatientName
        {
            set { this.uxInfo.Text = value; }
        }
        #endregion
        #region Member Variables
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button uxCancel;
        private System.Windows.Forms.Label uxInfo;
        private System.Windows.Forms.Label uxCounter;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion
        #region Constructor
        public ExportProgressForm()
        {
            //
            // Erforderlich für die Unterstützung des Windows Forms-Designer
            //
            InitializeComponent();

            // With Value 0 and Step 1, each PerformStep counts exactly one entry. For example,
            // with Maximum 5, three calls show "3 / 5".
            this.progressBar1.Value = 0;
            this.progressBar1.Step = 1;
        }
        #endregion
        #region Overriden Methods
        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose( disposing );
        }
        #endregion
        #region Helper Methods
        /// <summary>
        /// Komponenten initialisieren.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.uxInfo = new System.Windows.Forms.Label();
            this.uxCounter = new System.Windows.Forms.Label();
            this.uxCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(8, 40);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(272, 23);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 0;
            // 
            // uxInfo
            // 
            this.uxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.uxInfo.Location = new System.Drawing.Point(8, 8);
            this.uxInfo.Name = "uxInfo";
            this.uxInfo.Size = new System.Drawing.Size(272, 23);
            this.uxInfo.TabIndex = 1;
            this.uxInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxCounter
            // 
            this.uxCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.uxCounter.Location = new System.Drawing.Point(8, 72);
            this.uxCounter.Name = "uxCounter";
            this.uxCounter.Size = new System.Drawing.Size(272, 23);
            this.uxCounter.TabIndex = 1;
            this.uxCounter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxCancel
            // 
            this.uxCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uxCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxCancel.Location = new System.Drawing.Point(208, 112);
            this.uxCancel.Name = "uxCancel";
            this.uxCancel.TabIndex = 2;
            this.uxCancel.Text = "Abbruch";
            this.uxCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // ExportProgressForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(288, 140);
            this.ControlBox = false;
            this.Controls.Add(this.uxCancel);
            this.Controls.Add(this.uxInfo);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.uxCounter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ExportProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Anzeige nachführen.
        /// </summary>
        public void PerformStep ()
        {
            // ProgressBar stops at Maximum, so extra calls leave the counter at "5 / 5" for
            // Maximum 5.
            this.progressBar1.PerformStep ();

            this.uxCounter.Text = string.Format ("{0} / {1}", this.progressBar1.Value, this.progressBar1.Maximum);
            // Pumps pending window messages so the bar repaints and a Cancel click is processed
            // while the caller's loop holds the UI thread.
            Application.DoEvents ();
        }
        #endregion
    }
}
