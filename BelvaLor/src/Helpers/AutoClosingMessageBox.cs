/*
 * Shows a message box that closes itself after a timeout. A one-shot thread-pool timer is started
 * before the blocking MessageBox.Show call. When the timer fires, it finds a top-level window
 * whose title equals the caption, sends that window WM_CLOSE and then disposes the timer.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace BelvaLor.Helpers
{
	/// <summary>
	///     Summary description for AutoClosingMessageBox.
	/// </summary>
	public class AutoClosingMessageBox
	{
		private System.Threading.Timer _timeoutTimer;
		private string _caption;
		private const int WM_CLOSE = 0x0010;

		[DllImport("user32.dll", SetLastError = true)]
		private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
		private AutoClosingMessageBox(string text, string caption, int timeout)
		{
			_caption = caption;
			// A period of Timeout.Infinite makes the timer fire once. It has to be created before
			// Show, because Show does not return until the box closes.
			_timeoutTimer = new System.Threading.Timer(OnTimerElapsed, null, timeout, Timeout.Infinite);
			MessageBox.Show(text, caption);
		}

		public static void Show(string text, string caption, int timeout)
		{
			// The caller gives the timeout in seconds and the timer needs milliseconds, so 5
			// becomes 5000.
			timeout *= 1000;
			new AutoClosingMessageBox(text, caption, timeout);
		}

		private void OnTimerElapsed(object state)
		{
			var mbWnd = FindWindow(null, _caption);
			if (mbWnd != IntPtr.Zero)
				SendMessage(mbWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
			_timeoutTimer.Dispose();
		}
	}
}
