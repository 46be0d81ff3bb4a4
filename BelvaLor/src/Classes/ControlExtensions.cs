using System;
using System.Windows.Forms;

namespace BelvaLor.Classes
{
	public static class ControlExtensions
	{
		/// <summary>
		/// Runs the action on the control's own thread, so a worker thread can change the control.
		/// </summary>
		public static void Threadsafe<T>(this T control, Action<T> action) where T : Control
		{
			if (control.InvokeRequired)
				control.Invoke(action, control);
			else
				action(control);
		}
	}
}
