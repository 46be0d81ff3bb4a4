namespace BelvaLor.Forms
{
	public partial class SplashScreen
	{
		/// <summary>
		/// Closes the splash and waits until its thread has ended, so that no other window of the
		/// program is drawn while the splash still runs on its own UI thread. Without a splash it
		/// returns at once.
		/// </summary>
		public static void CloseAsyncSplashAndWait()
		{
			System.Threading.Thread thread = _splashThread;
			CloseAsyncSplash();
			thread?.Join();
		}
	}
}
