using BelvaLor.Kernel.Settings;

namespace BelvaLor.Controler
{
	public static class BarController
	{
		/// <summary>
		/// Whether the belly length is shown (the setting WidthBellylength).
		/// </summary>
		public static bool ShowBellylength()
		{
			return SettingsControler.Instance.Settings.WidthBellylength;
		}
	}
}
