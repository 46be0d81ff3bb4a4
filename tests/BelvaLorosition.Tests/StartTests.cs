using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelvaLor.BusinessLogic;
using BelvaLor.Controler;
using BelvaLor.DataAccess;
using BelvaLor.Forms;
using BelvaLor.Forms.Issuer;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using BelvaLor.MVC;
using WaitingSplashScreen.BLL;
using Xunit;

namespace BelvaLorosition.Tests
{
	public class StartTests
	{
		class FailingUsecase : Usecase
		{
			protected override void InternalExecute()
			{
				throw new InvalidOperationException("failed");
			}
		}

		[Fact]
		public void UsecaseHandsItsExceptionToOnShowException()
		{
			Exception shown = null;
			Usecase.ShowExceptionEventHandler handler = ex => shown = ex;
			// OnShowException is static, so the handler is removed in the finally block; left
			// attached, it would catch the exceptions of later tests.
			Usecase.OnShowException += handler;
			try
			{
				new FailingUsecase().Execute();
			}
			finally
			{
				Usecase.OnShowException -= handler;
			}
			Assert.Equal("failed", shown.Message);
		}

		[Fact]
		public void LauncherWaitsUntilTheMarkerExists()
		{
			Logic logic = new Logic();
			Directory.CreateDirectory(Path.GetDirectoryName(logic.SearchPath));
			File.WriteAllText(logic.SearchPath, "old");
			Thread waiting = new Thread(logic.LetsDoIt);
			waiting.Start();

			// While the file still holds its first text, the launcher's thread must still be
			// running after 1.5 s. Only the changed text may let it finish.
			Assert.False(waiting.Join(1500));
			File.WriteAllText(logic.SearchPath, "new");
			Assert.True(waiting.Join(5000));
		}
	
		[Fact]
		public void StartOpensTheDatabaseOfTheSettingsAndTheDefaultUserWorks()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			File.Copy(TestDatabase.Fresh(), Path.Combine(folder, "belvalor.mdb"));
			// Cleared so that the assertion below proves OpenDatabase built the connection from
			// the settings' folder, not from an earlier test's database.
			OleDbStaticHelper.GetInstance().ConnectionString = null;
			SettingsControler.Instance.Settings.DatabasePath = folder;

			Assert.True(BelvaLor.Program.OpenDatabase(null));
			Assert.Contains(Path.Combine(folder, "belvalor.mdb"), OleDbStaticHelper.GetInstance().ConnectionString);
			Assert.Equal(folder, SettingsControler.Instance.Settings.DatabasePath);
			Assert.True(BelvaLor.Program.LogIn(null));
			Assert.Equal("Standard", ApplicationControler.ApplicationSettings.Issuer.Username);
		}

		[Fact]
		public void ProgramVersionHasTheFourPartsItsReadersTake()
		{
			string version = typeof(BelvaLor.MForm).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
			Assert.Equal(4, version.Split('.').Length);
			// int.Parse throws on a part that is not a number, which fails the test.
			Assert.All(version.Split('.'), part => int.Parse(part));
		}

		[Fact]
		public void BuildOutputHoldsTheDefaultBackupFolder()
		{
			// The program's output folder (bin/ of the repository), beside this test's bin/Debug/net48.
			string output = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "bin");
			Assert.True(File.Exists(Path.Combine(output, "BelvaLorosition.exe")));
			Assert.True(Directory.Exists(Path.Combine(output, "Backup")));
		}

		[Fact]
		public void StartClosesTheSplashBeforeItsOwnDialog()
		{
			TestDatabase.Fresh();
			// With the default user inactive, LogIn has to open its login dialog, which the timer
			// below then cancels.
			IssuerInfo standard = new IssuerManager().List().Cast<IssuerInfo>().Single(i => 1 == i.Isdefault);
			standard.Isactive = 0;
			new IssuerManager().Update(standard);
			bool? splashShown = null;
			// The splash's thread may be the first with a window. Under Mono a timer started on a thread
			// with no message queue yet goes to whichever thread activates a window next, the splash's too;
			// with a handle of its own, this thread keeps the timer for its login dialog's loop.
			using (var queue = new Control())
			using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
			{
				queue.CreateControl();
				timer.Tick += (sender, e) =>
				{
					foreach (LoginIssuerForm login in Application.OpenForms.OfType<LoginIssuerForm>().ToArray())
					{
						// Read while the login dialog is open, before it is cancelled.
						splashShown = Application.OpenForms.OfType<SplashScreen>().Any();
						login.DialogResult = DialogResult.Cancel;
					}
				};
				SplashScreen.Showasyncsplash(3000, 0.05, 20);
				// Gives the splash's thread time to show its window before LogIn runs.
				Thread.Sleep(500);
				timer.Start();
				Assert.False(BelvaLor.Program.LogIn(null));
			}
			// Assert.False also fails on null, so the test fails as well if the login dialog never
			// appeared.
			Assert.False(splashShown);
		}
	}
}
