using System.Drawing;
using System.Windows.Forms;
using TALManager;

namespace BelvaLor.Controls.Xrd
{
	/// <summary>
	/// The column captions above the XrdFilterItemControl rows: the nomogram's name, its 95 %,
	/// 75 % and 50 % ellipses, its points and its vector, each above its check box.
	/// </summary>
	public class XrdFilterHeaderItemControl : BaseControl
	{
		private static readonly string[] sm_keys = { "Name", "95", "75", "50", "Punkte", "Vektor" };
		private static readonly int[] sm_lefts = { 3, 214, 251, 284, 314, 361 };

		private readonly Label[] _labels = new Label[sm_keys.Length];

		public XrdFilterHeaderItemControl(CTALManager talm)
		{
			_talm = talm;
			for (int i = 0; i < sm_keys.Length; i++)
			{
				_labels[i] = new Label { Location = new Point(sm_lefts[i], 10), AutoSize = true };
				Controls.Add(_labels[i]);
			}
		}

		protected override void translate()
		{
			for (int i = 0; i < sm_keys.Length; i++)
				_labels[i].Text = getText(sm_keys[i]);
		}
	}
}
