/*
 * Shows six spectral channel panels in a scrolling flow layout and keeps them in step. A spectral
 * type set on the composite is pushed to every panel, and translation relabels each panel from a
 * text key. Loading a measurement clears all panels, then hands each one the same measurement with
 * its own channel index, 0 through 5.
 */
using System.Drawing;
using System.Windows.Forms;

using BelvaLor.Info;
using BelvaLor.BaseForms;


namespace BelvaLor.Controls.Spectral
{
	public class SpectralChannelsControl : BaseControl
	{								
		private System.ComponentModel.IContainer components;
        private SpectralChannelControl spectralChannelControl1;
        private SpectralChannelControl spectralChannelControl2;
        private SpectralChannelControl spectralChannelControl3;
        private SpectralChannelControl spectralChannelControl4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private SpectralChannelControl spectralChannelControl5;
        private SpectralChannelControl spectralChannelControl6;
        /// <summary>
        /// The getter reads only the first panel, so it reflects the whole group only while every
        /// panel has been set through this setter; the designer starts all six at FPa.
        /// </summary>
        public SpectralTypeEnum SpectralType
        {
            get
            {
                return spectralChannelControl1.SpectralType;
            }
            set
            {
                spectralChannelControl1.SpectralType = value;
                spectralChannelControl2.SpectralType = value;
                spectralChannelControl3.SpectralType = value;
                spectralChannelControl4.SpectralType = value;
                spectralChannelControl5.SpectralType = value;
                spectralChannelControl6.SpectralType = value;
            }
        }
        
        public SpectralChannelsControl(TALManager.CTALManager talm)
		{
			_talm = talm;

			// This call is required by the Windows Form Designer.
			InitializeComponent();			
		}
			
		/// <summary>
		/// Replaces the designer's literal channel codes with the text getText returns for those
		/// same codes, so each label stays tied to its panel's position.
		/// </summary>
		protected override void translate()
		{
			base.translate();

            spectralChannelControl1.Channel = this.getText("RARF");
            spectralChannelControl2.Channel = this.getText("RALA");
            spectralChannelControl3.Channel = this.getText("RFLF");
            spectralChannelControl4.Channel = this.getText("LALF");
            spectralChannelControl5.Channel = this.getText("RALF");
            spectralChannelControl6.Channel = this.getText("RFLA");
		}

        public void Clear()
        {
            this.spectralChannelControl1.Clear();
            this.spectralChannelControl2.Clear();
            this.spectralChannelControl3.Clear();
            this.spectralChannelControl4.Clear();
            this.spectralChannelControl5.Clear();
            this.spectralChannelControl6.Clear();
        }
        
        public void LoadMeasureIntoForm(SMeasureInfo sMeasureInfo)
        {
			// Clearing comes before the null check, so a null measurement leaves all six panels
			// empty instead of showing the previous data.
			this.Clear();

            if (sMeasureInfo == null)
				return;
				
			// The index is the panel's position, so the panel labelled RARF reads channel 0.
			// Changing a label here without changing its index would show data under the wrong
			// name.
			this.spectralChannelControl1.LoadMeasureIntoForm(sMeasureInfo, 0);            
			this.spectralChannelControl2.LoadMeasureIntoForm(sMeasureInfo, 1);
			this.spectralChannelControl3.LoadMeasureIntoForm(sMeasureInfo, 2);
			this.spectralChannelControl4.LoadMeasureIntoForm(sMeasureInfo, 3);
            this.spectralChannelControl5.LoadMeasureIntoForm(sMeasureInfo, 4);
            this.spectralChannelControl6.LoadMeasureIntoForm(sMeasureInfo, 5);
        }

        protected override void Dispose(bool disposing)
		{
			// Clean up any resources being used.
			if(disposing)
                if (components != null)
                    components.Dispose();

			base.Dispose(disposing);
		} 
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.spectralChannelControl1 = new BelvaLor.Controls.Spectral.SpectralChannelControl();
            this.spectralChannelControl2 = new BelvaLor.Controls.Spectral.SpectralChannelControl();
            this.spectralChannelControl3 = new BelvaLor.Controls.Spectral.SpectralChannelControl();
            this.spectralChannelControl4 = new BelvaLor.Controls.Spectral.SpectralChannelControl();
            this.spectralChannelControl5 = new BelvaLor.Controls.Spectral.SpectralChannelControl();
            this.spectralChannelControl6 = new BelvaLor.Controls.Spectral.SpectralChannelControl();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.spectralChannelControl1);
            this.flowLayoutPanel1.Controls.Add(this.spectralChannelControl2);
            this.flowLayoutPanel1.Controls.Add(this.spectralChannelControl3);
            this.flowLayoutPanel1.Controls.Add(this.spectralChannelControl4);
            this.flowLayoutPanel1.Controls.Add(this.spectralChannelControl5);
            this.flowLayoutPanel1.Controls.Add(this.spectralChannelControl6);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1069, 648);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // spectralChannelControl1
            // 
            this.spectralChannelControl1.Channel = "RARF";
            this.spectralChannelControl1.Location = new System.Drawing.Point(4, 4);
            this.spectralChannelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.spectralChannelControl1.Name = "spectralChannelControl1";
            this.spectralChannelControl1.Size = new System.Drawing.Size(525, 315);
            this.spectralChannelControl1.SpectralType = SpectralTypeEnum.FPa;
            this.spectralChannelControl1.TabIndex = 1;
            // 
            // spectralChannelControl2
            // 
            this.spectralChannelControl2.Channel = "RALA";
            this.spectralChannelControl2.Location = new System.Drawing.Point(537, 4);
            this.spectralChannelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.spectralChannelControl2.Name = "spectralChannelControl2";
            this.spectralChannelControl2.Size = new System.Drawing.Size(525, 315);
            this.spectralChannelControl2.SpectralType = SpectralTypeEnum.FPa;
            this.spectralChannelControl2.TabIndex = 1;
            // 
            // spectralChannelControl3
            // 
            this.spectralChannelControl3.Channel = "RFLF";
            this.spectralChannelControl3.Location = new System.Drawing.Point(4, 327);
            this.spectralChannelControl3.Margin = new System.Windows.Forms.Padding(4);
            this.spectralChannelControl3.Name = "spectralChannelControl3";
            this.spectralChannelControl3.Size = new System.Drawing.Size(525, 315);
            this.spectralChannelControl3.SpectralType = SpectralTypeEnum.FPa;
            this.spectralChannelControl3.TabIndex = 1;
            // 
            // spectralChannelControl4
            // 
            this.spectralChannelControl4.Channel = "LALF";
            this.spectralChannelControl4.Location = new System.Drawing.Point(537, 327);
            this.spectralChannelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.spectralChannelControl4.Name = "spectralChannelControl4";
            this.spectralChannelControl4.Size = new System.Drawing.Size(525, 315);
            this.spectralChannelControl4.SpectralType = SpectralTypeEnum.FPa;
            this.spectralChannelControl4.TabIndex = 1;
            // 
            // spectralChannelControl5
            // 
            this.spectralChannelControl5.Channel = "RALF";
            this.spectralChannelControl5.Location = new System.Drawing.Point(4, 650);
            this.spectralChannelControl5.Margin = new System.Windows.Forms.Padding(4);
            this.spectralChannelControl5.Name = "spectralChannelControl5";
            this.spectralChannelControl5.Size = new System.Drawing.Size(525, 315);
            this.spectralChannelControl5.SpectralType = SpectralTypeEnum.FPa;
            this.spectralChannelControl5.TabIndex = 2;
            // 
            // spectralChannelControl6
            // 
            this.spectralChannelControl6.Channel = "RFLA";
            this.spectralChannelControl6.Location = new System.Drawing.Point(537, 650);
            this.spectralChannelControl6.Margin = new System.Windows.Forms.Padding(4);
            this.spectralChannelControl6.Name = "spectralChannelControl6";
            this.spectralChannelControl6.Size = new System.Drawing.Size(525, 315);
            this.spectralChannelControl6.SpectralType = SpectralTypeEnum.FPa;
            this.spectralChannelControl6.TabIndex = 3;
            // 
            // SpectralChannelsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "SpectralChannelsControl";
            this.Size = new System.Drawing.Size(1069, 648);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
