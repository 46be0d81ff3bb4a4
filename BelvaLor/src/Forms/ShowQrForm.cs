/*
 * Shows a given QR bitmap, zoomed in a square picture box, with a label giving the bitmap's and
 * the box's sizes. The box is resized to follow the window, and the label is refreshed after each
 * resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QRCoder;

namespace BelvaLor.Forms
{
	public partial class ShowQrForm : Form
	{
		#region Constructor
		public ShowQrForm(Bitmap qrCode)
		{
			InitializeComponent();
			this.pictureBox1.Image = qrCode;
			showInfos();
		}
		#endregion

		#region private methods
		private void showInfos()
		{
			if (pictureBox1.Image != null)
			{
				label1.Text = String.Format("Bitmap: {0}x{1} / Picturebox: {2}x{3}",
					pictureBox1.Image.Width, pictureBox1.Image.Height,
					pictureBox1.Width, pictureBox1.Height);
			}
		}
		#endregion

		#region Events

		private void ShowQrForm_Resize(object sender, EventArgs e)
		{
			int clientWidth = this.ClientSize.Width;
			int clientHeight = this.ClientSize.Height;
			// The side is the shorter client dimension minus 50; for example, 800x371 gives 321.
			int size = clientHeight;
			if (clientWidth < clientHeight)
			{
				size = clientWidth;
			}
			size -= 50;
			this.pictureBox1.Width = size;
			this.pictureBox1.Height = size;
			showInfos();
		}
		#endregion
	}
}
