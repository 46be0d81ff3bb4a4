using System.Windows.Forms;
using BelvaLor.Kernel.Settings;

namespace BelvaLor
{
	/// <summary>
	/// The main window.
	/// </summary>
	public class MForm : Form
	{
		public MForm()
		{
			Setting settings = SettingsControler.Instance.Settings;
			Text = "BelvaLorosition V" + Application.ProductVersion;
			StartPosition = FormStartPosition.Manual;
			SetBounds(settings.X, settings.Y, settings.Width, settings.Height);
		}
	}
}
