/*
 * Tests persistence of the settings and the config, the meter-type fallback, the encoding of
 * setting values, the MRU list and the licence. TestLicence.Demo initialises the licence before
 * tests that touch the settings, and it swallows a BelvaLorException. As
 * DemoLicenceWhenThereIsNoKey shows, the demo licence is still in place after that exception.
 */
using System;
using System.IO;
using System.Reflection;
using BelvaLor.Controler;
using BelvaLor.Kernel.Settings;
using BelvaLor.Licensing;
using Xunit;

namespace BelvaLorosition.Tests
{
	public class KernelTests
	{
		[Fact]
		public void SettingsAreSavedAndReadBack()
		{
			TestLicence.Demo();
			SettingsControler controler = SettingsControler.Instance;
			controler.Settings.Width = 1111;
			controler.Settings.MeterType = "Smartmeter3";
			Assert.True(controler.SaveSettings());

			controler.Settings.Width = 1;
			// Calls the private loadSettings by reflection to reread the saved file, so the Width
			// of 1 set just before must give way to 1111. If the method is renamed, GetMethod
			// returns null and the call throws.
			typeof(SettingsControler).GetMethod("loadSettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controler, null);

			Assert.Equal(1111, controler.Settings.Width);
			Assert.Equal("Smartmeter3", controler.Settings.MeterType);
		}

		[Fact]
		public void UnknownMeterTypeFallsBackToBsmBdf()
		{
			TestLicence.Demo();
			Setting setting = new Setting();
			setting.MeterType = "NoSuchMeter";
			// An unknown meter name is not kept: reading MeterType back gives "BsmBdf".
			Assert.Equal("BsmBdf", setting.MeterType);
		}

		[Fact]
		public void EncodedSettingValueDecodesToTheValue()
		{
			// The encoded form must differ from the input and decode back to it exactly.
			string encoded = SettingsControler.Instance.EncodeSettingValue("geheim");
			Assert.NotEqual("geheim", encoded);
			Assert.Equal("geheim", SettingsControler.Instance.DecodeSettingValue(encoded));
		}

		[Fact]
		public void ConfigIsSavedAndLoaded()
		{
			ConfigManager.Load();
			string db = "/data/" + Guid.NewGuid() + ".mdb";
			// A fresh GUID in the path makes the entry unique, so finding it after Load proves it
			// came from the saved config.
			ConfigManager.CurrentConfig.MruDB.Add(db);
			ConfigManager.Save();

			ConfigManager.Load();

			Assert.Contains(db, ConfigManager.CurrentConfig.MruDB.GetMruAsList());
		}

		[Fact]
		public void MruKeepsFourDistinctEntriesNewestFirst()
		{
			Mru mru = new Mru();
			// The empty entry leaves no trace, and adding "a" again does not move it forward. The
			// list therefore grows a, b, c, d, e, and keeping four newest first gives e, d, c, b.
			foreach (string entry in new[] { "a", "b", "", "a", "c", "d", "e" })
				mru.Add(entry);

			Assert.Equal(new[] { "e", "d", "c", "b" }, mru.GetMruAsList());
		}

		[Fact]
		public void DemoLicenceWhenThereIsNoKey()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lic");
			// A fresh temp path has no key file, so Init falls back to the demo licence.
			LicenseController.Init(file, "8.1");
			Assert.True(LicenseController.Licenser.LicenseData.IsDemo);

			LicenseController.WriteKeyToFile(file, "1234-5678-9012-3456-7890");
			// A key that does not validate makes Init throw, yet the licence left in place is the
			// demo and not segmental.
			Assert.Throws<BelvaLor.Core.BelvaLorException>(() => LicenseController.Init(file, "8.1"));
			Assert.True(LicenseController.Licenser.LicenseData.IsDemo);
			Assert.False(LicenseController.Licenser.IsSegmental);
			File.Delete(file);
		}
	}

	static class TestLicence
	{
		/// <summary>
		/// Loads the program's licence as it starts: no key file, so the demo.
		/// </summary>
		public static void Demo()
		{
			// A BelvaLorException from Init is ignored, so tests that only need a loaded licence
			// go on with whatever Init left.
			try
			{
				LicenseController.Init(ApplicationControler.ApplicationSettings.LicenceFile, "8.1");
			}
			catch (BelvaLor.Core.BelvaLorException)
			{
			}
		}
	}
}
