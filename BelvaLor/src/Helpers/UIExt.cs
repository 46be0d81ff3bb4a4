using System;
using System.Threading;
using System.Windows.Forms;
using BelvaLor.Forms;

namespace BelvaLor.Helpers
{
	public static class UIExt
	{
		/// <summary>
		/// Runs the work while a wait dialog over the owner shows the message and offers to cancel
		/// it; returns once the work is done. An exception of the work is thrown here.
		/// </summary>
		public static void ShowWaitDialog(Control owner, Action<CancellationToken> work, CancellationTokenSource cancellation, string message)
		{
			using (WaitForm form = new WaitForm(message, work, cancellation))
			{
				form.ShowDialog(owner);
				if (form.Error != null)
					throw form.Error;
			}
		}
	}
}
