using System.Drawing;
using System.Windows.Forms;

namespace BelvaLor.Forms
{
	/// <summary>
	/// The small window ShowFormThreaded keeps on screen, on its own thread, while the program
	/// works; StatusInfo is the line it shows.
	/// </summary>
	public class WaitingForm : Form
	{
		private readonly Label _status = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

		public WaitingForm()
		{
			FormBorderStyle = FormBorderStyle.FixedSingle;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(320, 80);
			TopMost = true;
			Controls.Add(_status);
		}

		public string StatusInfo
		{
			get { return _status.Text; }
			set
			{
				if (InvokeRequired)
					Invoke(new MethodInvoker(() => _status.Text = value));
				else
					_status.Text = value;
			}
		}
	}
}
