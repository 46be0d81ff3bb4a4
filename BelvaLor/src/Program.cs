using System;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelvaLor.BusinessLogic;
using BelvaLor.BusinessLogic.Controller;
using BelvaLor.Controler;
using BelvaLor.Core;
using BelvaLor.Core.Logging;
using BelvaLor.Data.OleDb;
using BelvaLor.DataAccess;
using BelvaLor.Forms;
using BelvaLor.Forms.Issuer;
using BelvaLor.Helpers;
using BelvaLor.Kernel.Settings;
using BelvaLor.Licensing;
using TALManager;

namespace BelvaLor
{
	public static class Program
	{
		/// <summary>
		/// The file WaitingSplashScreen waits for: once it exists, the program is up.
		/// </summary>
		private static readonly string sm_markerFile = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BelvaLorosition V8.1", "tmp.a");

		/// <summary>
		/// The empty database the build makes beside the program, copied where a new one is asked for.
		/// </summary>
		private const string EMPTY_DATABASE = "belvalor.empty.mdb";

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
			SplashScreen.Showasyncsplash(3000, 0.05, 20);
			CTALManager talm = new CTALManager(Env.WorkingDirectory, null, false);
			talm.Sprache = SettingsControler.Instance.Settings.DefaultLanguage;

			if (!OpenDatabase(talm) || !LogIn(talm) || !Authenticate(false))
			{
				SplashScreen.CloseAsyncSplashAndWait();
				return;
			}
			TextHelper.Init(talm);

			Directory.CreateDirectory(Path.GetDirectoryName(sm_markerFile));
			File.WriteAllText(sm_markerFile, DateTime.Now.ToString("o"));
			SplashScreen.CloseAsyncSplashAndWait();

			Application.Run(new MForm(talm));
			GlobalConfigManager.Save();
		}

		/// <summary>
		/// Opens the database (belvalor.mdb) in the folder of the settings (DatabasePath), else the
		/// configured one (ConnectionString); when that file is missing SelectDbForm asks for one or
		/// for a new, empty one, once the splash is gone. False when the user cancels.
		/// </summary>
		public static bool OpenDatabase(CTALManager talm)
		{
			string folder = SettingsControler.Instance.Settings.DatabasePath;
			string path = string.IsNullOrEmpty(folder) ? string.Empty : Path.Combine(folder, "belvalor.mdb");
			if (!File.Exists(path))
				path = Path.Combine(Env.BASE_DIRECTORY, (string)new DbConnectionStringBuilder { ConnectionString = ConfigurationManager.AppSettings["ConnectionString"] }["Data Source"]);

			if (!File.Exists(path))
			{
				SplashScreen.CloseAsyncSplashAndWait();
				using (SelectDbForm form = new SelectDbForm(talm))
				{
					form.InitialDirectory = path;
					switch (form.ShowDialog())
					{
						case DialogResult.Yes:
							path = form.InitialDirectory;
							break;
						case DialogResult.No:
							File.Copy(Path.Combine(Env.BASE_DIRECTORY, EMPTY_DATABASE), path);
							break;
						default:
							return false;
					}
				}
			}

			SettingsControler.Instance.Settings.DatabasePath = Path.GetDirectoryName(path);
			UseDatabase("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path);
			return true;
		}

		/// <summary>
		/// Points the program's data helpers at the database and reloads the cache from it; opens
		/// the analysis database of the settings (analysis.dat beside the program by default).
		/// </summary>
		public static void UseDatabase(string connectionString)
		{
			OleDbStaticHelper.GetInstance().CloseConnection();
			OleDbStaticHelper.GetInstance().ConnectionString = connectionString;
			ProviderHelper.ConnectionString = connectionString;
			TexteProviderHelper.ConnectionString = connectionString;
			CacheController.ReloadCache();
			string analysisDb = SettingsControler.Instance.Settings.AnalysisDbPathName;
			AnalysisMeasure.Instance.Init(string.IsNullOrEmpty(analysisDb) ? Path.Combine(Env.BASE_DIRECTORY, "analysis.dat") : analysisDb);
		}

		/// <summary>
		/// Asks for the application password (or, for the options, the settings password) where
		/// one is set; false when the answer is wrong or the user cancels.
		/// </summary>
		public static bool Authenticate(bool isPasswordForSettings)
		{
			Core.Security.Authentication authentication = new Core.Security.Authentication(Env.WorkingDirectory);
			if (!authentication.ExistPassword(isPasswordForSettings))
				return true;
			SplashScreen.CloseAsyncSplashAndWait();
			return authentication.CheckPassword(FormHelper.GetPwdFromInput(), isPasswordForSettings);
		}

		/// <summary>
		/// Where users are managed (the default user is not active) the user logs in; otherwise
		/// the default user works. False when the login is cancelled.
		/// </summary>
		public static bool LogIn(CTALManager talm)
		{
			if (new IssuerManager().List().Cast<Info.IssuerInfo>().Any(i => 1 == i.Isdefault && 1 == i.Isactive))
			{
				IssuerController.ChangeToDefaultIssuer();
				return true;
			}

			SplashScreen.CloseAsyncSplashAndWait();
			using (LoginIssuerForm form = new LoginIssuerForm(talm))
			{
				if (DialogResult.OK != form.ShowDialog())
					return false;
				ApplicationControler.ApplicationSettings.Issuer = form.Issuer;
				return true;
			}
		}
	}
}
