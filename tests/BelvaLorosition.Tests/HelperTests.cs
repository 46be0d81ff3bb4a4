using System.Drawing;
using System.Windows.Forms;
using BelvaLor.Controler;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using ControlLibrary;
using Xunit;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// Part 006's helpers that the patient screen and the reports draw their bars with.
	/// </summary>
	public class HelperTests
	{
		[Fact]
		public void BellyLengthBarTakesTheLimitsOfSexAndAgeAndTheSettingsColours()
		{
			TestDatabase.Fresh();
			var bar = new StatBar { Width = 300, Height = 20 };
			var toolTip = new ToolTip();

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
			Assert.Equal(Color.Green, RalbevanControler.GetBellylengthColor(SexEnum.Male, 93.9));
			Assert.Equal(Color.Yellow, RalbevanControler.GetBellylengthColor(SexEnum.Male, 102));
			Assert.Equal(Color.Red, RalbevanControler.GetBellylengthColor(SexEnum.Male, 102.1));
			Assert.Equal(Color.Red, RalbevanControler.GetBellylengthColor(SexEnum.Female, 88.5));
		}

		[Fact]
		public void BarHelperNeedsABar()
		{
			StatBar bar = null;
			Assert.False(new BelvaLor.Helpers.BarHelper().GetBellyLengthBar(ref bar, SexEnum.Male, 40, 99, "", null));
		}
	}
}
