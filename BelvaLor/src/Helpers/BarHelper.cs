/*
 * Sets up StatBarBase controls for report values. Each public method gets BarSettingInfo from the
 * business-logic BarHelper and adjusts limits and colours by sex, age or license. It builds a
 * tooltip hint and then passes everything to setupBar, which copies the values onto the bar,
 * repaints it and sets the tooltip. The public methods return false only when the bar is null.
 */
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.BusinessLogic;
using BelvaLor.Controler;
using BelvaLor.Info;
using BelvaLor.Licensing;
using ControlLibrary;

namespace BelvaLor.Helpers
{
	public class BarHelper
	{
		public BarHelper()
		{
		}

		/// <summary>
		/// The values go through the overload below, which truncates both Min and Max to int.
		/// </summary>
		private void setupBar(StatBarBase bar, BarSettingInfo settingInfo, double position, string hint, ToolTip toolTip) => setupBar(bar, settingInfo.LimitLow, settingInfo.LimitHigh, settingInfo.Target, (int)settingInfo.Min, settingInfo.Max, position, hint, toolTip);

		private void setupBar(StatBarBase bar, double limitLow, double limitHigh, double target, double min, double max, double position, string hint, ToolTip toolTip)
		{
			if (bar == null)
				return;

			bar.Position = position;
			bar.Min = (int)min;
			bar.Max = (int)max;
			bar.LimitLow = limitLow;
			bar.LimitHigh = limitHigh;

			// A target of zero or below is not written, so the bar keeps whatever Target it
			// already had.
			if (0 < target)
			{
				bar.Target = target;
			}

			bar.Invalidate();

			if (toolTip != null)
			{
				// When both limits and the target are all zero or negative, there is nothing to
				// explain, so the tooltip becomes empty.
				if (0 >= limitLow && 0 >= limitHigh && 0 >= target)
					hint = string.Empty;

				var min_max = string.Empty;				
				toolTip.SetToolTip(bar, string.Format("{0}{1}", min_max, hint));
			}
		}

		public bool GetFFMFMBar(ref StatBarBase bar, SexEnum sex, double ffm_fm, string hint, ToolTip toolTip)
		{
			if (bar == null)
				return false;

			BarSettingInfo info = BelvaLor.BusinessLogic.BarHelper.GetFFM_FMSettings(sex, ffm_fm);

			var t_hint = string.Empty;
			// When the upper limit equals the bar maximum, the range has no upper bound, so only
			// the lower limit is shown, e.g. "Hint: 12.3". Otherwise the hint shows a range, e.g.
			// "Hint: 12.3 - 20.0".
			if (info.Max == info.LimitHigh)
			{
				t_hint = string.Format("{0}: {1:N1}", hint, info.LimitLow);
			}
			else
			{
				t_hint = string.Format("{0}: {1:N1} - {2:N1}", hint, info.LimitLow, info.LimitHigh);
			}

			// The measured value is added on its own line below the limits.
			t_hint += string.Format("\nFFM/FM: {0:N1}", ffm_fm);

			setupBar(bar, info, ffm_fm, t_hint, toolTip);

			// Males get a three-colour bar with a white third colour and an inverted smiley, while
			// others get a two-colour bar.
			if (sex == SexEnum.Male)
			{
				bar.Is3Color = true;
				bar.BarColor3 = Color.White;
				bar.InvertSmilie = true;
			}
			else
			{
				bar.Is3Color = false;
				bar.InvertSmilie = false;
			}

			return true;
		}

		public bool GetBellyLengthBar(ref StatBar bar, SexEnum sex, int age, double position, string hint, ToolTip toolTip)
		{
			if (bar == null)
				return false;

			// The position is truncated to int for the settings lookup but is used unrounded for
			// the bar.
			var info = BelvaLor.BusinessLogic.BarHelper.GetBellylengthSettings(sex, age, (int)position, LicenseController.Licenser.IsVelsaNo2);

			ReportController.SetBellylengthBarColors(out var c_normal1, out var c_normal2, out var c_risk);
            // VelsaNo2 zeroes the limits and uses the lower belly value as a single target.
            // Otherwise the limits span low to high, and a target of 0 leaves the bar's Target
            // untouched.
            if (LicenseController.Licenser.IsVelsaNo2)
            {
				info.LimitLow = 0;
				info.LimitHigh = 0;
				info.Target = BellyLengthController.GetBellyLow(sex, age);
				bar.BarColor = c_normal1;
				bar.BarColor2 = c_risk;
				bar.GradientColors = false;
			} else
            {
				info.LimitLow = BellyLengthController.GetBellyLow(sex, age);
				info.LimitHigh = BellyLengthController.GetBellyHigh(sex, age);
				info.Target = 0;
				bar.BarColor = c_normal1;
				bar.BarColor2 = c_normal2;
				bar.BarColor3 = c_risk;
				bar.Is3Color = true;
				bar.GradientColors = true;
			}

			RalbevanControler.GetBellylengthColor(sex, (int)position);

			bar.AntiAlias = true;

			var t_hint = string.Empty;
			// The hint depends on the case. VelsaNo2 shows "<target cm". Ages 10 to 18 show a
			// range and swap the two normal colours. Ages over 18 show the normal limit and the
			// risk limit. Ages under 10 get no hint.
			if (LicenseController.Licenser.IsVelsaNo2)
			{
				t_hint = string.Format("{0}: <{1:N0} cm", hint, info.Target);
			}
			else if (10 <= age)
			{
				if (18 >= age)
				{
					t_hint = string.Format("{0}: {1:N0} - {2:N0} cm", hint, info.LimitLow, info.LimitHigh);
					bar.BarColor = c_normal2;
					bar.BarColor2 = c_normal1;
					// For ages 10 to 18 the smiley is inverted while the value is below the upper
					// limit.
					if (position < info.LimitHigh)
						bar.InvertSmilie = true;
					else
						bar.InvertSmilie = false;
				}
				else
					t_hint = string.Format("{0} < {1:N0} cm, Risiko > {2:N0} cm", hint, info.LimitLow, info.LimitHigh);
			}

			// The info adjusted above is passed on, so VelsaNo2 bars get zero limits and a
			// positive target.
			setupBar(bar, info, position, t_hint, toolTip);
			return true;
		}
	}
}
