/*
 * Blocks the calling thread until a marker file in the user's local application data folder
 * appears. Any existing marker is deleted first, then the file is polled every 500 ms. The
 * constructor builds the full path, which SearchPath exposes.
 */
using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace WaitingSplashScreen.BLL
{
	public class Logic
	{
		private string _systemDrive;
		private string _tempFile = @"tmp.a";

		public Logic()
		{
			String searchPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
			searchPath = Path.Combine(searchPath, @"BelvaLorosition V8.1");
			// The marker path is LocalApplicationData\BelvaLorosition V8.1\tmp.a.
			searchPath = Path.Combine(searchPath, _tempFile);

			_tempFile = searchPath;
		}

		public string SearchPath
		{ 
			get { return _tempFile;}
		}

		public void LetsDoIt()
		{
			doLoop();
		}

		#region Check Temporary File
		private void checkFile()
		{
			if (File.Exists(_tempFile))
				File.Delete(_tempFile);
		}

		private bool doBreak()
		{
			bool ok = false;
			if (File.Exists(_tempFile))
				ok = true;

			return ok;
		}

		private void doLoop()
		{
			// A marker left from an earlier run would otherwise end the wait at once.
			checkFile();

			while (true)
			{
				if (doBreak())
					break;

				Thread.Sleep(500);
			}
		}
		#endregion
	}
}
