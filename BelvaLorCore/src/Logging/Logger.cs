using System;
using System.IO;

namespace BelvaLor.Core.Logging
{
	/// <summary>
	/// Writes the program's log lines to BelvaLorosition.log in the temp directory.
	/// </summary>
	public class Logger
	{
		private static readonly Logger sm_instance = new Logger();
		private readonly object _lockObject = new object();

		public static Logger Instance
		{
			get { return sm_instance; }
		}

		private static string LogFile
		{
			get { return Path.Combine(Env.TEMP_DIRECTORY, "BelvaLorosition.log"); }
		}

		public void Write(string message)
		{
			lock (_lockObject)
			{
				try
				{
					File.AppendAllText(LogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}{2}", DateTime.Now, message, Environment.NewLine));
				}
				catch (IOException)
				{
				}
			}
		}

		public void Write(string message, Exception ex)
		{
			Write(message + Environment.NewLine + ex);
		}

		/// <summary>
		/// Detail lines, written in debug builds only.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		public void DebugWrite(string message)
		{
			Write(message);
		}
	}
}
