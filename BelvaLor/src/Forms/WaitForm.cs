using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BelvaLor.Forms
{
	/// <summary>
	/// Runs a piece of work on another thread while it shows a message with a cancel button; it
	/// closes once the work is done. Cancel asks the work to stop through its token.
	/// </summary>
	public class WaitForm : Form
	{
		private readonly Label _message = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
		private readonly Button _cancel = new Button { Dock = DockStyle.Bottom, Text = "Abbrechen", Height = 28 };
		private readonly Action<CancellationToken> _work;
		private readonly CancellationTokenSource _cancellation;

		public WaitForm(string message, Action<CancellationToken> work, CancellationTokenSource cancellation)
		{
			_work = work;
			_cancellation = cancellation;
			_message.Text = message;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(320, 100);
			Controls.Add(_message);
			Controls.Add(_cancel);
			_cancel.Click += (sender, e) => { _cancellation.Cancel(); _cancel.Enabled = false; };
		}

		/// <summary>
		/// The work's exception, if it failed.
		/// </summary>
		public Exception Error { get; private set; }

		/// <summary>
		/// The work starts with the window; a timer of the window's own loop closes it once the
		/// work is done.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Task work = Task.Run(() =>
			{
				try
				{
					_work(_cancellation.Token);
				}
				catch (Exception ex)
				{
					Error = ex;
				}
			});
			System.Windows.Forms.Timer done = new System.Windows.Forms.Timer { Interval = 100 };
			done.Tick += (sender, args) =>
			{
				if (!work.IsCompleted)
					return;
				done.Dispose();
				DialogResult = DialogResult.OK;
			};
			done.Start();
		}
	}
}
