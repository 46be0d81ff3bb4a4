using System.Diagnostics;

namespace BelvaLor.Utils
{
	/// <summary>
	/// Measures how long something takes.
	/// </summary>
	public class HiPerfTimer
	{
		private readonly Stopwatch _watch = new Stopwatch();

		public HiPerfTimer(bool start)
		{
			if (start)
				_watch.Start();
		}

		/// <summary>
		/// Stops and gives the seconds measured.
		/// </summary>
		public double Stop()
		{
			_watch.Stop();
			return _watch.Elapsed.TotalSeconds;
		}
	}
}
