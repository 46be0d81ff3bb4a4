using System.IO;
using System.Windows.Forms;
using BelvaLor.Core;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;

namespace BelvaLor.Controler
{
	/// <summary>
	/// What the running program keeps for all its parts.
	/// </summary>
	public static class ApplicationControler
	{
		public static ApplicationSettings ApplicationSettings { get; } = new ApplicationSettings();
	}

	public class ApplicationSettings
	{
		/// <summary>
		/// The licence key file, beside the settings.
		/// </summary>
		public string LicenceFile { get; } = Path.Combine(Env.WorkingDirectory, "BelvaLorosition.lic");

		public string ApplicationVersion { get; } = Application.ProductVersion;

		/// <summary>
		/// The program's own backup folder, used where the one of the settings can't be.
		/// </summary>
		public string BackupPath { get; } = SettingDefaults.BackupPath;

		/// <summary>
		/// The folder for unpacked and other passing files.
		/// </summary>
		public string TemporaryPath
		{
			get { return Env.TEMP_DIRECTORY; }
		}

		/// <summary>
		/// The user working with the program.
		/// </summary>
		public IssuerInfo Issuer { get; set; }
	}
}
