/*
 * Shows a single image file in a fixed dialog that resizes itself around the picture. Setting
 * PreviewFile loads the file as a bitmap when it exists. Because the picture box auto-sizes,
 * loading an image fires its Resize handler, which fits the form to the image and centres it.
 * Clicking the image closes the form.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using TALManager;
using System.Drawing;
using System.ComponentModel;

namespace BelvaLor.Forms
{
    /// <summary>
    /// Summary description for PreviewPTouchForm.
    /// </summary>
    public class PreviewPTouchForm : BelvaLor.BaseForms.BaseForm
    {
        private PictureBox uiImage;
        private Container components = null;

        private string _previewFile;

        public string PreviewFile
        {
            set {
                _previewFile = value;
                // If the file is missing, nothing is loaded and whatever image was already shown
                // stays.
                if (File.Exists(_previewFile)) {
                    uiImage.Image = new Bitmap(_previewFile);
                }
            }
        }

        public PreviewPTouchForm(CTALManager talm)
            : base(talm)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Disposes the bitmap that the PreviewFile setter created.
                if (uiImage != null && uiImage.Image != null)
                { uiImage.Image.Dispose(); }
                if(components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(PreviewPTouchForm));
            this.uiImage = new PictureBox();
            this.SuspendLayout();

            // 
            // uiImage
            // 
            this.uiImage.BorderStyle = BorderStyle.FixedSingle;
            this.uiImage.Cursor = Cursors.Hand;
            this.uiImage.Location = new Point(8, 8);
            this.uiImage.Name = "uiImage";
            this.uiImage.SizeMode = PictureBoxSizeMode.AutoSize;
            this.uiImage.TabIndex = 0;
            this.uiImage.TabStop = false;
            this.uiImage.Click += new EventHandler(this.uiImage_Click);
            this.uiImage.Resize += new EventHandler(this.uiImage_Resize);

            // 
            // PreviewPTouchForm
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.BackColor = Color.FromArgb(((System.Byte)(144)), ((System.Byte)(153)), ((System.Byte)(174)));
            this.ClientSize = new Size(266, 333);
            this.Controls.Add(this.uiImage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreviewPTouchForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PreviewPTouchForm";
            this.ResumeLayout(false);
        }

        public override void Translate()
        {
            base.Translate();
            // Takes its title from the "PreviewForm" text section.
            this.Text = getText("PreviewForm", "Title");
        }

        private void uiImage_Resize(object sender, EventArgs e)
        {
            // For a 200x300 image the form becomes 230x350, giving Left (230-200)/2 = 15 and Top
            // (350-300-20)/2 = 15.
            this.Width = uiImage.Width + 30;
            this.Height = uiImage.Height + 50;
            uiImage.Left = (this.Width - uiImage.Width) / 2;
            uiImage.Top = (this.Height - uiImage.Height - 20) / 2;
        }

        private void uiImage_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
