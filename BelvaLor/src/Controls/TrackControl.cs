/*
 * A vertical track bar with labels for its lower bound, upper bound and current value, left
 * disabled until Init supplies a range; each value change refreshes the value label and raises
 * OnCountChangedEvent.
 */
using System;
using System.Windows.Forms;


namespace BelvaLor.Controls
{
	public class TrackControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TrackControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.uxTrack = new System.Windows.Forms.TrackBar();
			this.uxPos = new System.Windows.Forms.Label();
			this.uxFrom = new System.Windows.Forms.Label();
			this.uxTo = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.uxTrack)).BeginInit();
			this.SuspendLayout();
			// 
			// uxTrack
			// 
			this.uxTrack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.uxTrack.LargeChange = 1;
			this.uxTrack.Location = new System.Drawing.Point(0, 24);
			this.uxTrack.Name = "uxTrack";
			this.uxTrack.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.uxTrack.Size = new System.Drawing.Size(45, 208);
			this.uxTrack.TabIndex = 0;
			this.uxTrack.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.uxTrack.ValueChanged += new System.EventHandler(this.uxTrack_ValueChanged);
			// 
			// uxPos
			// 
			this.uxPos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.uxPos.Location = new System.Drawing.Point(48, 24);
			this.uxPos.Name = "uxPos";
			this.uxPos.Size = new System.Drawing.Size(40, 208);
			this.uxPos.TabIndex = 1;
			this.uxPos.Text = "4";
			this.uxPos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uxFrom
			// 
			this.uxFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.uxFrom.Location = new System.Drawing.Point(0, 232);
			this.uxFrom.Name = "uxFrom";
			this.uxFrom.Size = new System.Drawing.Size(48, 23);
			this.uxFrom.TabIndex = 1;
			this.uxFrom.Text = "4";
			this.uxFrom.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// uxTo
			// 
			this.uxTo.Location = new System.Drawing.Point(0, 0);
			this.uxTo.Name = "uxTo";
			this.uxTo.Size = new System.Drawing.Size(48, 23);
			this.uxTo.TabIndex = 1;
			this.uxTo.Text = "10";
			this.uxTo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// TrackControl
			// 
			this.Controls.Add(this.uxPos);
			this.Controls.Add(this.uxTrack);
			this.Controls.Add(this.uxFrom);
			this.Controls.Add(this.uxTo);
			this.Enabled = false;
			this.Name = "TrackControl";
			this.Size = new System.Drawing.Size(88, 256);
			((System.ComponentModel.ISupportInitialize)(this.uxTrack)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        public event EventHandler OnCountChangedEvent;
        private System.Windows.Forms.Label uxPos;
        private System.Windows.Forms.Label uxFrom;
        private System.Windows.Forms.TrackBar uxTrack;
        private System.Windows.Forms.Label uxTo;

        public void Init(int max, int pos)
        {
            init(max, pos);
        }

        private void init(int max, int pos)
        {
            // A zero or negative maximum leaves the control unchanged and still disabled.
            if (0 >= max) return;

            // The lower bound is 4 unless max is smaller, and pos is then clamped into min..max;
            // for example max 3 and pos 10 give a range of 3 to 3 with value 3.
            int min = 4;

            if (max < min) min = max;
            if (max < pos) pos = max;
            if (pos < min) pos = min;

            this.uxTrack.Minimum = min;
            this.uxTrack.Maximum = max;
            this.uxTrack.Value = pos;
            this.uxFrom.Text = min.ToString("N0");
            this.uxTo.Text = max.ToString("N0");
            this.uxPos.Text = this.uxTrack.Value.ToString("N0");

            this.Enabled = true;
        }
 
        private void uxTrack_ValueChanged(object sender, System.EventArgs e)
        {
            this.uxPos.Text = this.uxTrack.Value.ToString("N0");
            if (OnCountChangedEvent != null)
            {
                // The new value is passed as the sender, boxed as an int, so handlers must cast
                // sender to int rather than to the control.
                OnCountChangedEvent(uxTrack.Value, System.EventArgs.Empty);
            }
        }
    }
}
