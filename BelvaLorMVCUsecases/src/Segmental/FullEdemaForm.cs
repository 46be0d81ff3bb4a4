using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelvaLor.MVC.Usecases.Segmental
{
    /// <summary>
    /// Segmental Edema Fullscreen Form
    /// </summary>
	public class FullEdemaForm : Form
	{
    #region fields
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Fills the form and uses Zoom, so the image keeps its aspect ratio at any window size.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox1;
    #endregion //fields

    #region constructor
        /// <summary>
        /// Constructor of the FullEdemaForm class
        /// </summary>
		public FullEdemaForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
    #endregion //constructor

    #region methods
        /// <summary>
        /// loads a given image and puts it into the pictureBox for showing
        /// </summary>
        /// <param name="image">image to be loaded</param>
        public void LoadImage(Image image) 
        {
            // A null image leaves the box empty. The image is shown by reference and stays owned
            // by the caller.
            if(image != null)
            {
                pictureBox1.Image = image;
            }
        }

        /// <summary>
        /// Load Event 
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">event parameters</param>
        private void FullEdemaForm_Load(object sender, EventArgs e) 
        {
            // set formsize and other properties
            this.BackColor = Color.Black;
            // Maximized and TopMost, the form covers the screen above other windows. Besides the
            // tool-window close box, a double-click closes it.
            this.WindowState = FormWindowState.Maximized;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.TopMost = true;
        }
        
        /// <summary>
        /// doubleclick event
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">event parameters</param>
        private void FullEdemaForm_DoubleClick(object sender, EventArgs e) 
        {
            // close form on doubleclick
            this.Close();
        }

        /// <summary>
        /// doubleclick event
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">event parameters</param>
        private void pictureBox1_DoubleClick(object sender, EventArgs e) 
        {
            // close form on doubleclick
            this.Close();
        }
    #endregion //methods

    #region destructor
        /// <summary>
        /// Dispose method
        /// </summary>
        /// <param name="disposing">true to release managed resources</param>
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
    #endregion //destructor

        /// <summary>
        /// Designer function to initialize some controls and positions on the form
        /// </summary>
		private void InitializeComponent()
		{
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(284, 262);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            // 
            // FullEdemaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.pictureBox1);
            this.Name = "FullEdemaForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ödem-Check";
            this.Load += new System.EventHandler(this.FullEdemaForm_Load);
            this.DoubleClick += new System.EventHandler(this.FullEdemaForm_DoubleClick);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
