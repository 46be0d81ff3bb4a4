using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using BelvaLor.Controler;
using BelvaLor.Core;
using BelvaLor.Core.Logging;
using BelvaLor.DataAccess;
using BelvaLor.Kernel.Settings;
using BelvaLor.Licensing;

namespace BelvaLor
{
	static class Program
	{
		/// <summary>
		/// The file WaitingSplashScreen waits for: once it exists, the program is up.
		/// </summary>
		private static readonly string sm_markerFile = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BelvaLorosition V8.1", "tmp.a");

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			try
			{
				LicenseController.Init(ApplicationControler.ApplicationSettings.LicenceFile, Application.ProductVersion);
			}
			catch (BelvaLorException ex)
			{
				Logger.Instance.Write("licence", ex);
			}

			GlobalConfigManager.Load();

			// The configured database (ConnectionString in the program's config) is the one the
			// program works on.
			using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
				SettingsControler.Instance.Settings.DatabasePath = connection.DataSource;

			Directory.CreateDirectory(Path.GetDirectoryName(sm_markerFile));
			File.WriteAllText(sm_markerFile, DateTime.Now.ToString("o"));

			Application.Run(new MForm());
			GlobalConfigManager.Save();
		}
	}
}
