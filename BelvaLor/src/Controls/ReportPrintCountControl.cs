using System.Drawing;
using System.Windows.Forms;

namespace BelvaLor.Controls
{
	/// <summary>
	/// One report's line on the options' report page: its name, how many copies print after the
	/// first measurement (ReportCount1st) and after each further one (ReportCount).
	/// </summary>
	public class ReportPrintCountControl : UserControl
	{
		private readonly Label _name = new Label { Location = new Point(4, 4), Width = 250 };
		private readonly NumericUpDown _count1st = new NumericUpDown { Location = new Point(260, 2), Width = 50, Maximum = 9 };
		private readonly NumericUpDown _count = new NumericUpDown { Location = new Point(320, 2), Width = 50, Maximum = 9 };

		public ReportPrintCountControl()
		{
			Controls.AddRange(new Control[] { _name, _count1st, _count });
		}

		public string ReportName
		{
			get { return _name.Text; }
			set { _name.Text = value; }
		}

		public int ReportCount
		{
			get { return (int)_count.Value; }
			set { _count.Value = value; }
		}

		public int ReportCount1st
		{
			get { return (int)_count1st.Value; }
			set { _count1st.Value = value; }
		}
	}
}
