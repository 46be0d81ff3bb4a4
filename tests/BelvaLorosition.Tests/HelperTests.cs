/*
 * Checks three helpers after the test database is reset: how the belly-length StatBar is filled,
 * the colour rule behind it, and how a nomogram file is saved and loaded through
 * CryptedBinaryFileIO. The bar test takes its expected third colour from the settings singleton,
 * so it depends on the settings in place after TestDatabase.Fresh.
 */
using System.Drawing;
using System.IO;
using BelvaLor.BinaryFileIO;
using System.Windows.Forms;
using BelvaLor.Controler;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using ControlLibrary;
using Xunit;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// BelvaLor's helpers that the patient screen and the reports draw their bars with.
	/// </summary>
	public class HelperTests
	{
		[Fact]
		public void BellyLengthBarTakesTheLimitsOfSexAndAgeAndTheSettingsColours()
		{
			// Resets the database before the bar is filled, so the result does not depend on what
			// earlier tests left behind.
			TestDatabase.Fresh();
			var bar = new StatBar { Width = 300, Height = 20 };
			var toolTip = new ToolTip();

			// For a man of 40 the limits come out as 94 and 102 cm, and 99 lies between them. The
			// helper returns true when it could fill the bar passed by ref and attach the tool
			// tip.
			Assert.True(new BelvaLor.Helpers.BarHelper().GetBellyLengthBar(ref bar, SexEnum.Male, 40, 99, "Bauchumfang", toolTip));

			Assert.Equal(94, bar.LimitLow);
			Assert.Equal(102, bar.LimitHigh);
			Assert.Equal(99, bar.Position);
			Assert.True(bar.Is3Color);
			Assert.Equal(SettingsControler.Instance.Settings.BellylengthBarColorHeigh, bar.BarColor3);
			Assert.Equal("Bauchumfang < 94 cm, Risiko > 102 cm", toolTip.GetToolTip(bar));
		}

		[Fact]
		public void BellyLengthColourTurnsAtTheLimits()
		{
			// The yellow band includes its upper bound: 93.9 is still green, exactly 102 is
			// yellow, and only above 102 turns red. For a woman, 88.5 is already red.
			Assert.Equal(Color.Green, RalbevanControler.GetBellylengthColor(SexEnum.Male, 93.9));
			Assert.Equal(Color.Yellow, RalbevanControler.GetBellylengthColor(SexEnum.Male, 102));
			Assert.Equal(Color.Red, RalbevanControler.GetBellylengthColor(SexEnum.Male, 102.1));
			Assert.Equal(Color.Red, RalbevanControler.GetBellylengthColor(SexEnum.Female, 88.5));
		}

		[Fact]
		public void BarHelperNeedsABar()
		{
			StatBar bar = null;
			// A null bar makes the helper return false rather than throw, even with an empty title
			// and no tool tip.
			Assert.False(new BelvaLor.Helpers.BarHelper().GetBellyLengthBar(ref bar, SexEnum.Male, 40, 99, "", null));
		}
	
		[Fact]
		public void NomogramFileIsReadBackAndNotStoredPlain()
		{
			string file = ExchangeTests.TempFile("probe.crd", null, null);
			var points = new VectorCollection();
			points.Add(new Vector(310, 31));
			var saved = new BelvaLor.Info.Classes.NomogramFileInfo { Name = "Sportler", Nomogram = new NomogramInfo(new Vector(300, 30), new Vector(40, 5), new Vector(90, 9), new Vector(70, 7), new Vector(50, 5), 12), Points = points };

			Assert.True(new CryptedBinaryFileIO(file).Save(saved));
			var read = (BelvaLor.Info.Classes.NomogramFileInfo)new CryptedBinaryFileIO(file).Load();

			Assert.Equal("Sportler", read.Name);
			Assert.Equal(12, read.Nomogram.Alpha);
			Assert.Equal(31, ((Vector)read.Points[0]).Y);
			// The name must not appear in the file's raw text, so only Load turns the saved bytes
			// back into the object.
			Assert.DoesNotContain("Sportler", File.ReadAllText(file));
		}
	}
}
