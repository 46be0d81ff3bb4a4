using System.Drawing;
using BelvaLor.Kernel.Settings;

namespace BelvaLor.Controler
{
	public static class ReportController
	{
		/// <summary>
		/// The belly length bar's colours from the settings: below the lower limit, between the
		/// limits, above the upper limit.
		/// </summary>
		public static void SetBellylengthBarColors(out Color normal1, out Color normal2, out Color risk)
		{
			Setting settings = SettingsControler.Instance.Settings;
			normal1 = settings.BellylengthBarColorLow;
			normal2 = settings.BellylengthBarColorNormal;
			risk = settings.BellylengthBarColorHeigh;
		}
	}
}
