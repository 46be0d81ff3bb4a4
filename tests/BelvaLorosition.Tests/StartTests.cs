using System;
using System.IO;
using System.Threading;
using BelvaLor.Controler;
using BelvaLor.DataAccess;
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
			OleDbStaticHelper.GetInstance().ConnectionString = null;
			SettingsControler.Instance.Settings.DatabasePath = folder;

			Assert.True(BelvaLor.Program.OpenDatabase(null));
			Assert.Contains(Path.Combine(folder, "belvalor.mdb"), OleDbStaticHelper.GetInstance().ConnectionString);
			Assert.Equal(folder, SettingsControler.Instance.Settings.DatabasePath);
			Assert.True(BelvaLor.Program.LogIn(null));
			Assert.Equal("Standard", ApplicationControler.ApplicationSettings.Issuer.Username);
		}
	}
}
