/*
 * Execute runs a subclass's InternalExecute and sends any thrown exception to one static event
 * shared by all use cases, instead of rethrowing it.
 */
using System;

namespace BelvaLor.MVC
{
	public abstract class Usecase
	{
		protected abstract void InternalExecute();

		public delegate void ShowExceptionEventHandler(Exception ex);
		public static event ShowExceptionEventHandler OnShowException;

		public static void ShowException(Exception ex)
		{
			// With no subscriber, the exception is dropped silently.
			if(OnShowException != null)
				OnShowException(ex);
		}

		public void Execute()
		{
			try
			{
				this.InternalExecute();
			}
			catch(Exception ex)
			{
				ShowException(ex);
			}
		}
	}
}
