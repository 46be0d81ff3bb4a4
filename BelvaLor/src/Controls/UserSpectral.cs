/*
 * A WinForms control that shows one patient's spectral measurements. LoadPatient clears the
 * control, then fills the date drop-down with the patient's measurements. If there are any, it
 * selects the first one, and that selection fills the height/weight label and passes the
 * measurement to the embedded SpectralChannelsControl. The link labels change which SpectralType
 * the channel control shows. The preview button raises OnPreview with the selected measurement and
 * the current type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.BusinessLogic;
using BelvaLor.Controls.Spectral;
using BelvaLor.Definitions;
using BelvaLor.Info;
using BelvaLor.Kernel;

namespace BelvaLor.Controls
{
    public class UserSpectral : BaseControl
    {
        private IContainer components;
        private SplitContainer splitContainer1;
        private SpectralChannelsControl spectralChannelControl1;
        private LinkLabel uxFXc;
        private LinkLabel uxFRz;
        private LinkLabel uxFPa;
        private LinkLabel uxRzXc;
        private Label label2;
        private LinkLabel uxRzPa;
        private ToolStrip toolStrip1;
        private ToolStripLabel label1;
        private ToolStripComboBox uxMeasureDates;
        private ToolStripLabel uxMeasureDetails;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton uxPreview;
        /// <summary>
        /// Set only by LoadPatient for a non-null patient; resetControl sets it back to null.
        /// </summary>
        private PatientInfo _patientInfo;
        public event SpectralEvent OnPreview;

        /// <summary>
        /// _talm must be assigned before InitializeComponent, because InitializeComponent passes
        /// _talm to the SpectralChannelsControl constructor.
        /// </summary>
        public UserSpectral(TALManager.CTALManager talm)
        {
            _talm = talm;
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer's default German texts with localized ones looked up through
        /// getText.
        /// </summary>
        protected override void translate()
        {
            base.translate();
            label1.Text = getText("PatientCalc.MeasureFrom") + ":";

            uxPreview.Text = getText("Druckvorschau");
        }

        public void LoadPatient(PatientInfo patientInfo)
        {
            // Resetting first means a null patient leaves an empty control rather than the
            // previous patient's data.
            resetControl();
            if (patientInfo == null)
            {
                return;
            }

            _patientInfo = patientInfo;

            loadPatientIntoForm();
        }

        private void resetControl()
        {
            _patientInfo = null;

            uxMeasureDates.Items.Clear();

            uxMeasureDetails.Text = "";

            spectralChannelControl1.Clear();
        }

        private void loadPatientIntoForm()
        {
            // Each row is shown as short date plus short time and is kept as the ComboObject's
            // Value, which getSelectedMeasure reads back.
            var rows = SMeasureManager.List(_patientInfo.PATIENT_ID);
            foreach (var row in rows)
            {
                var o = new ComboObject(row.SmeasureDate.ToShortDateString() + " " + row.SmeasureDate.ToShortTimeString(), row);
                uxMeasureDates.Items.Add(o);
            }

            // Setting index 0 after Clear raises SelectedIndexChanged, which loads the first
            // measurement; with no rows the channel control stays cleared.
            if (0 < rows.Count)
            {
                uxMeasureDates.SelectedIndex = 0;
            }
        }

        private void UxMeasureDatesSelectedIndexChanged(object sender, EventArgs e)
        {
            var sMeasureInfo = getSelectedMeasure();
            loadMeasureIntoForm(sMeasureInfo);
        }

        /// <summary>
        /// Returns null when nothing is selected or when the item's value is not an SMeasureInfo.
        /// </summary>
        private SMeasureInfo getSelectedMeasure()
        {
            var o = uxMeasureDates.SelectedItem as ComboObject;
            if (o == null)
            {
                return null;
            }
            return o.Value as SMeasureInfo;
        }

        /// <summary>
        /// For example, height 178 and weight 72.5 give "Size: 178 cm - Weight: 72.50 kg" with
        /// localized labels. A null measurement blanks the text but is still passed to the channel
        /// control.
        /// </summary>
        private void loadMeasureIntoForm(SMeasureInfo sMeasureInfo)
        {
            uxMeasureDetails.Text = "";

            if (sMeasureInfo != null)
            {
                uxMeasureDetails.Text = string.Format("{2}: {0:N0} cm - {3}: {1:N2} kg",
                                                      sMeasureInfo.Height,
                                                      sMeasureInfo.Weight,
                                                      getText("Size"),
                                                      getText("Weight"));
            }

            spectralChannelControl1.LoadMeasureIntoForm(sMeasureInfo);
        }

        /// <summary>
        /// Each link handler sets one spectral type on the channel control; the designer starts it
        /// at FPa.
        /// </summary>
        private void uxFPa_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            spectralChannelControl1.SpectralType = SpectralTypeEnum.FPa;
        }

        private void uxFRz_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            spectralChannelControl1.SpectralType = SpectralTypeEnum.FRz;
        }

        private void uxFXc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            spectralChannelControl1.SpectralType = SpectralTypeEnum.FXc;
        }

        private void uxRzXc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            spectralChannelControl1.SpectralType = SpectralTypeEnum.RzXc;
        }

        private void uxRzPa_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            spectralChannelControl1.SpectralType = SpectralTypeEnum.RzPa;
        }

        /// <summary>
        /// Raised only when a handler is subscribed; the measurement argument is null when the list
        /// is empty.
        /// </summary>
        private void uxPreview_Click(object sender, EventArgs e)
        {
            if (OnPreview != null)
            {
                OnPreview(getSelectedMeasure(), new SpectralEventArgs(spectralChannelControl1.SpectralType));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panel1 keeps a fixed height for the toolbar and links, while Panel2 is filled by the
        /// channel control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserSpectral));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.label1 = new System.Windows.Forms.ToolStripLabel();
            this.uxMeasureDates = new System.Windows.Forms.ToolStripComboBox();
            this.uxMeasureDetails = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.uxPreview = new System.Windows.Forms.ToolStripButton();
            this.label2 = new System.Windows.Forms.Label();
            this.uxRzPa = new System.Windows.Forms.LinkLabel();
            this.uxRzXc = new System.Windows.Forms.LinkLabel();
            this.uxFXc = new System.Windows.Forms.LinkLabel();
            this.uxFRz = new System.Windows.Forms.LinkLabel();
            this.uxFPa = new System.Windows.Forms.LinkLabel();
            this.spectralChannelControl1 = new BelvaLor.Controls.Spectral.SpectralChannelsControl(_talm);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.uxRzPa);
            this.splitContainer1.Panel1.Controls.Add(this.uxRzXc);
            this.splitContainer1.Panel1.Controls.Add(this.uxFXc);
            this.splitContainer1.Panel1.Controls.Add(this.uxFRz);
            this.splitContainer1.Panel1.Controls.Add(this.uxFPa);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.spectralChannelControl1);
            this.splitContainer1.Size = new System.Drawing.Size(924, 907);
            this.splitContainer1.SplitterDistance = 53;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.label1,
            this.uxMeasureDates,
            this.uxMeasureDetails,
            this.toolStripSeparator2,
            this.uxPreview});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(924, 28);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 25);
            this.label1.Text = "Messung vom:";
            // 
            // uxMeasureDates
            // 
            this.uxMeasureDates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxMeasureDates.Name = "uxMeasureDates";
            this.uxMeasureDates.Size = new System.Drawing.Size(199, 28);
            this.uxMeasureDates.SelectedIndexChanged += new System.EventHandler(this.UxMeasureDatesSelectedIndexChanged);
            // 
            // uxMeasureDetails
            // 
            this.uxMeasureDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.uxMeasureDetails.Name = "uxMeasureDetails";
            this.uxMeasureDetails.Size = new System.Drawing.Size(30, 25);
            this.uxMeasureDetails.Text = "<>";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 28);
            // 
            // uxPreview
            // 
            this.uxPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.uxPreview.Image = ((System.Drawing.Image)(resources.GetObject("uxPreview.Image")));
            this.uxPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxPreview.Name = "uxPreview";
            this.uxPreview.Size = new System.Drawing.Size(109, 25);
            this.uxPreview.Text = "Druckvorschau";
            this.uxPreview.Click += new System.EventHandler(this.uxPreview_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(561, 36);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 17);
            this.label2.TabIndex = 5;
            this.label2.Text = "(Cole)";
            // 
            // uxRzPa
            // 
            this.uxRzPa.AutoSize = true;
            this.uxRzPa.Location = new System.Drawing.Point(457, 36);
            this.uxRzPa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.uxRzPa.Name = "uxRzPa";
            this.uxRzPa.Size = new System.Drawing.Size(48, 17);
            this.uxRzPa.TabIndex = 4;
            this.uxRzPa.TabStop = true;
            this.uxRzPa.Text = "Rz-PA";
            this.uxRzPa.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uxRzPa_LinkClicked);
            // 
            // uxRzXc
            // 
            this.uxRzXc.AutoSize = true;
            this.uxRzXc.Location = new System.Drawing.Point(515, 36);
            this.uxRzXc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.uxRzXc.Name = "uxRzXc";
            this.uxRzXc.Size = new System.Drawing.Size(46, 17);
            this.uxRzXc.TabIndex = 4;
            this.uxRzXc.TabStop = true;
            this.uxRzXc.Text = "Rz-Xc";
            this.uxRzXc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uxRzXc_LinkClicked);
            // 
            // uxFXc
            // 
            this.uxFXc.AutoSize = true;
            this.uxFXc.Location = new System.Drawing.Point(411, 36);
            this.uxFXc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.uxFXc.Name = "uxFXc";
            this.uxFXc.Size = new System.Drawing.Size(37, 17);
            this.uxFXc.TabIndex = 4;
            this.uxFXc.TabStop = true;
            this.uxFXc.Text = "F-Xc";
            this.uxFXc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uxFXc_LinkClicked);
            // 
            // uxFRz
            // 
            this.uxFRz.AutoSize = true;
            this.uxFRz.Location = new System.Drawing.Point(364, 36);
            this.uxFRz.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.uxFRz.Name = "uxFRz";
            this.uxFRz.Size = new System.Drawing.Size(38, 17);
            this.uxFRz.TabIndex = 4;
            this.uxFRz.TabStop = true;
            this.uxFRz.Text = "F-Rz";
            this.uxFRz.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uxFRz_LinkClicked);
            // 
            // uxFPa
            // 
            this.uxFPa.AutoSize = true;
            this.uxFPa.Location = new System.Drawing.Point(316, 36);
            this.uxFPa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.uxFPa.Name = "uxFPa";
            this.uxFPa.Size = new System.Drawing.Size(39, 17);
            this.uxFPa.TabIndex = 4;
            this.uxFPa.TabStop = true;
            this.uxFPa.Text = "F-PA";
            this.uxFPa.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uxFPa_LinkClicked);
            // 
            // spectralChannelControl1
            // 
            this.spectralChannelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spectralChannelControl1.Location = new System.Drawing.Point(0, 0);
            this.spectralChannelControl1.Margin = new System.Windows.Forms.Padding(5);
            this.spectralChannelControl1.Name = "spectralChannelControl1";
            this.spectralChannelControl1.Size = new System.Drawing.Size(924, 849);
            this.spectralChannelControl1.SpectralType = BelvaLor.Controls.Spectral.SpectralTypeEnum.FPa;
            this.spectralChannelControl1.TabIndex = 0;
            // 
            // UserSpectral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UserSpectral";
            this.Size = new System.Drawing.Size(924, 907);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
