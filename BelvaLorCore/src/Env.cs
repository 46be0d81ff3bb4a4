using System;
using System.IO;

namespace BelvaLor.Core
{
	/// <summary>
	/// The folders the program works in.
	/// </summary>
	public static class Env
	{
		/// <summary>
		/// The folder the program was started from.
		/// </summary>
		public static readonly string BASE_DIRECTORY = AppDomain.CurrentDomain.BaseDirectory;

		/// <summary>
		/// The folder for unpacked and other passing files; made on first use.
		/// </summary>
		public static string TEMP_DIRECTORY
		{
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "BelvaLorosition")).FullName; }
		}

		/// <summary>
		/// The folder that holds the settings file and the working folders (Temp, Backup, Export ...):
		/// the one the program's configuration names (WorkingDirectory), else the program's own.
		/// </summary>
		public static string WorkingDirectory
		{
			get
			{
				string configured = System.Configuration.ConfigurationManager.AppSettings["WorkingDirectory"];
				return string.IsNullOrEmpty(configured) ? BASE_DIRECTORY : configured;
			}
		}
	}
}
