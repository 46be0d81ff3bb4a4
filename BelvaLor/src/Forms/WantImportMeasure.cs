/*
 * Shows a modal yes/no question about importing a measurement, with its RzRARB and XcRARB values
 * plus either an age or a patient birth date. Each of the four buttons carries its own
 * DialogResult: Yes gives OK, Yes always gives Yes, No gives Cancel, and No always gives No. The
 * caller reads the choice from ShowDialog's result. Question and button texts come from getText in
 * the base form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BelvaLor.Info;
using TALManager;
using System.Data.SqlTypes;

namespace BelvaLor.Forms
{
	/// <summary>
	/// Summary description for WantImportMeasure.
	/// </summary>
	public class WantImportMeasure : BelvaLor.BaseForms.BaseForm
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label uxQuestion;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button uxNo;
		private System.Windows.Forms.Button uxYesAlways;
		private System.Windows.Forms.Button uxYes;
		private System.Windows.Forms.Button uxNoAlways;
		private MeasureInfo _measureInfo;
		private PatientInfo _patientInfo;

		/// <summary>
		/// measureInfo is required and is checked before any controls are built. patientInfo may be
		/// null.
		/// </summary>
		public WantImportMeasure(TALManager.CTALManager talm, PatientInfo patientInfo, MeasureInfo measureInfo) : base(talm)
		{
			if (measureInfo == null)
			{
				throw new ArgumentNullException("MeasureInfo", "Measure expected!");
			}
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			_measureInfo = measureInfo;
			_patientInfo = patientInfo;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WantImportMeasure));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.uxQuestion = new System.Windows.Forms.Label();
			this.uxNo = new System.Windows.Forms.Button();
			this.uxYesAlways = new System.Windows.Forms.Button();
			this.uxYes = new System.Windows.Forms.Button();
			this.uxNoAlways = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 9;
			this.pictureBox1.TabStop = false;
			// 
			// uxQuestion
			// 
			this.uxQuestion.Location = new System.Drawing.Point(56, 16);
			this.uxQuestion.Name = "uxQuestion";
			this.uxQuestion.Size = new System.Drawing.Size(296, 120);
			this.uxQuestion.TabIndex = 8;
			this.uxQuestion.Text = "Question";
			// 
			// uxNo
			// 
			this.uxNo.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.uxNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uxNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxNo.Location = new System.Drawing.Point(192, 141);
			this.uxNo.Name = "uxNo";
			this.uxNo.TabIndex = 7;
			this.uxNo.Text = "No";
			// 
			// uxYesAlways
			// 
			this.uxYesAlways.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.uxYesAlways.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.uxYesAlways.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxYesAlways.Location = new System.Drawing.Point(96, 141);
			this.uxYesAlways.Name = "uxYesAlways";
			this.uxYesAlways.TabIndex = 6;
			this.uxYesAlways.Text = "Yes, always";
			// 
			// uxYes
			// 
			this.uxYes.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.uxYes.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.uxYes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxYes.Location = new System.Drawing.Point(16, 141);
			this.uxYes.Name = "uxYes";
			this.uxYes.TabIndex = 5;
			this.uxYes.Text = "Yes";
			// 
			// uxNoAlways
			// 
			this.uxNoAlways.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.uxNoAlways.DialogResult = System.Windows.Forms.DialogResult.No;
			this.uxNoAlways.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxNoAlways.Location = new System.Drawing.Point(272, 141);
			this.uxNoAlways.Name = "uxNoAlways";
			this.uxNoAlways.TabIndex = 7;
			this.uxNoAlways.Text = "No, always";
			// 
			// WantImportMeasure
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 176);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.uxQuestion);
			this.Controls.Add(this.uxNo);
			this.Controls.Add(this.uxYesAlways);
			this.Controls.Add(this.uxYes);
			this.Controls.Add(this.uxNoAlways);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WantImportMeasure";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BelvaLorosition";
			this.ResumeLayout(false);

		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Without a patient, the age comes from the measurement. With a patient, the birth
			// date is shown as a short date. Either phrase fills the fourth slot of the same
			// PlausiCheck template, after a newline, RzRARB and XcRARB.
			if (_patientInfo == null)
			{
				string an = String.Format(getText("WantImportMeasure", "Age"), _measureInfo.Age);
				uxQuestion.Text = String.Format(getText("WantImportMeasure", "PlausiCheck"), Environment.NewLine, _measureInfo.RzRARB, _measureInfo.XcRARB, an);
			}
			else
			{
				string gd = String.Format(getText("WantImportMeasure", "BirthDate"), _patientInfo.GEB_DATUM.ToShortDateString());
				uxQuestion.Text = String.Format(getText("WantImportMeasure", "PlausiCheck"), Environment.NewLine, _measureInfo.RzRARB, _measureInfo.XcRARB, gd);
			}
		}

		/// <summary>
		/// Replaces the designer's English button captions with localized texts from the "Button"
		/// section.
		/// </summary>
		public override void Translate()
		{
			base.Translate ();
			uxYes.Text = this.getText("Button", "Yes");
			uxYesAlways.Text = this.getText("Button", "YesAlways");
			uxNo.Text = this.getText("Button", "No");
			uxNoAlways.Text = this.getText("Button", "NoAlways");
		}
	}
}
