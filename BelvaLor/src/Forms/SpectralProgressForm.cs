using System.Drawing;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.Classes;
using BelvaLor.Info;
using TALManager;

namespace BelvaLor.Forms
{
	/// <summary>
	/// Shows the spectral values while the meter sends them; abort ends the measurement.
	/// </summary>
	public class SpectralProgressForm : BaseForm
	{
		private readonly ListView uxValues = new ListView { Name = "uxValues", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
		private readonly Button uxAbort = new Button { Name = "uxAbort", Dock = DockStyle.Bottom, Height = 28, DialogResult = DialogResult.Abort };

		public SpectralProgressForm(CTALManager talm) : base(talm)
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 300);
			uxValues.Columns.Add("Ch", 40);
			uxValues.Columns.Add("kHz", 60, HorizontalAlignment.Right);
			uxValues.Columns.Add("Rz", 80, HorizontalAlignment.Right);
			uxValues.Columns.Add("Xc", 80, HorizontalAlignment.Right);
			Controls.Add(uxValues);
			Controls.Add(uxAbort);
		}

		public override void Translate()
		{
			Text = getText("Title");
			uxAbort.Text = getText("Abort");
		}

		/// <summary>
		/// Adds the values received last; may be called from the measuring thread.
		/// </summary>
		public void LoadList(SValueCollection values)
		{
			uxValues.Threadsafe(list =>
			{
				foreach (SValueInfo value in values)
					list.Items.Add(new ListViewItem(new[] { value.Ch.ToString(), value.F.ToString(), value.Rz.ToString("N1"), value.Xc.ToString("N1") }));
			});
		}
	}
}
