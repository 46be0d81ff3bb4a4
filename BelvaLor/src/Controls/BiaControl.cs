/*
 * A Windows Forms control that shows a nomogram under an "RDE" header, with mean and standard
 * deviation labels beneath it. The constructor builds the child controls and then sets the
 * nomogram's range width from the nomogram dimension setting. AddPoint sends each point to either
 * the before or the after series of the nomogram. Each resize fits the nomogram to a square and
 * moves the labels below it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using BelvaLor.BaseForms;
using ControlLibrary;
using BelvaLor.Info;
using BelvaLor.Kernel;
using BelvaLor.Kernel.Settings;
using System.Drawing;

using BelvaLor.Core;


namespace BelvaLor.Controls
{
	/// <summary>
	/// Summary description for BiaControl.
	/// </summary>
	public class BiaControl : BaseControl
	{
		private ControlLibrary.Nomogram uxNomogram;
		private System.Windows.Forms.Label uxRDEStdDev;
		private System.Windows.Forms.Label uxRDEMean;
		private System.Windows.Forms.Label uxRDEMeanLabel;
		private System.Windows.Forms.Label uxRDEStdDevLabel;
		private System.Windows.Forms.Label uxHeader;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public BiaControl()
			: this(null)
		{
		}

		public BiaControl(TALManager.CTALManager talm)
		{
			InitializeComponent();

			// The setting is scaled by ten and raised to at least 70. For example, a dimension of
			// 5 gives 50, which becomes 70, while 12 gives 120, which is kept.
			int size = SettingsControler.Instance.Settings.NomogramDimension * 10;
			this.uxNomogram.RangeWidth = size;
			if (70 > size)
			{
                this.uxNomogram.RangeWidth = 70;
            }
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.uxNomogram = new ControlLibrary.Nomogram(this.components);
            this.uxRDEStdDev = new System.Windows.Forms.Label();
            this.uxRDEMean = new System.Windows.Forms.Label();
            this.uxRDEMeanLabel = new System.Windows.Forms.Label();
            this.uxRDEStdDevLabel = new System.Windows.Forms.Label();
            this.uxHeader = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uxNomogram
            // 
            this.uxNomogram.A1 = 0D;
            this.uxNomogram.A2 = 0D;
            this.uxNomogram.A3 = 0D;
            this.uxNomogram.Angle = 0D;
            this.uxNomogram.B1 = 0D;
            this.uxNomogram.B2 = 0D;
            this.uxNomogram.B3 = 0D;
            this.uxNomogram.Location = new System.Drawing.Point(3, 24);
            this.uxNomogram.Name = "uxNomogram";
            this.uxNomogram.Ox = 0D;
            this.uxNomogram.Oy = 0D;
            this.uxNomogram.Size = new System.Drawing.Size(232, 240);
            this.uxNomogram.SmallImage = true;
            this.uxNomogram.TabIndex = 25;
            this.uxNomogram.TabStop = false;
            this.uxNomogram.UseLocalizer = true;
            // 
            // uxRDEStdDev
            // 
            this.uxRDEStdDev.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.uxRDEStdDev.Location = new System.Drawing.Point(56, 296);
            this.uxRDEStdDev.Name = "uxRDEStdDev";
            this.uxRDEStdDev.Size = new System.Drawing.Size(160, 16);
            this.uxRDEStdDev.TabIndex = 24;
            // 
            // uxRDEMean
            // 
            this.uxRDEMean.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.uxRDEMean.Location = new System.Drawing.Point(56, 272);
            this.uxRDEMean.Name = "uxRDEMean";
            this.uxRDEMean.Size = new System.Drawing.Size(160, 16);
            this.uxRDEMean.TabIndex = 23;
            // 
            // uxRDEMeanLabel
            // 
            this.uxRDEMeanLabel.Location = new System.Drawing.Point(0, 272);
            this.uxRDEMeanLabel.Name = "uxRDEMeanLabel";
            this.uxRDEMeanLabel.Size = new System.Drawing.Size(48, 16);
            this.uxRDEMeanLabel.TabIndex = 21;
            this.uxRDEMeanLabel.Text = "Mean:";
            // 
            // uxRDEStdDevLabel
            // 
            this.uxRDEStdDevLabel.Location = new System.Drawing.Point(0, 296);
            this.uxRDEStdDevLabel.Name = "uxRDEStdDevLabel";
            this.uxRDEStdDevLabel.Size = new System.Drawing.Size(48, 16);
            this.uxRDEStdDevLabel.TabIndex = 22;
            this.uxRDEStdDevLabel.Text = "StdDev:";
            // 
            // uxHeader
            // 
            this.uxHeader.Location = new System.Drawing.Point(0, 0);
            this.uxHeader.Name = "uxHeader";
            this.uxHeader.Size = new System.Drawing.Size(224, 23);
            this.uxHeader.TabIndex = 20;
            this.uxHeader.Text = "RDE";
            // 
            // BiaControl
            // 
            this.Controls.Add(this.uxNomogram);
            this.Controls.Add(this.uxRDEStdDev);
            this.Controls.Add(this.uxRDEMean);
            this.Controls.Add(this.uxRDEMeanLabel);
            this.Controls.Add(this.uxRDEStdDevLabel);
            this.Controls.Add(this.uxHeader);
            this.Name = "BiaControl";
            this.Size = new System.Drawing.Size(232, 320);
            this.Resize += new System.EventHandler(this.BiaControl_Resize);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Add Point to nomogram
        /// </summary>
        /// <param name="rz_h">rz/h</param>
        /// <param name="xc_h">xc/h</param>
        /// <param name="isBeforeDialysis">True - is Before dialysis, else false </param>
        public void AddPoint(double rz_h, double xc_h, bool isBeforeDialysis)
        {
            // The flag picks the series, so a point added with the wrong flag goes into the other
            // set.
            if (isBeforeDialysis)
            {
                this.uxNomogram.AddLastPointsBefore(rz_h, xc_h);
            }
            else
            {
                this.uxNomogram.AddLastPointsAfter(rz_h, xc_h);
            }
        }

        private void BiaControl_Resize(object sender, EventArgs e)
        {
            // Worked example at the designer size of 232×320 with the nomogram top at 24: the
            // smaller side is 232, minus 24 gives 208. Since 232 ≤ 416, the size becomes 232/2 −
            // 24 = 92, so the nomogram is 52×52.
            int size = this.Width;
            if (size > this.Height)
            {
                size = this.Height;
            }
            int distance = this.uxNomogram.Top;
            size -= distance;
            if (this.Width <= size * 2)
            {
                size = this.Width / 2;
                size -= distance;
            }
            int MARGIN_LR = 40;
            int size2;
            // The header width follows the nomogram, which is kept square with a 40-pixel margin.
            this.uxHeader.Width = (this.uxNomogram.Width = this.uxNomogram.Height = size - MARGIN_LR);
            // The Mean row sits 5 pixels below the nomogram, at 24+52+5 = 81 in the example, and
            // the StdDev row sits 20 pixels lower.
            this.uxRDEMeanLabel.Top = size2 = this.uxRDEMean.Top = this.uxNomogram.Top + this.uxNomogram.Height + 5;
            this.uxRDEStdDevLabel.Top = this.uxRDEStdDev.Top = size2 = this.uxRDEMean.Top + 20;
        }
    }
}
