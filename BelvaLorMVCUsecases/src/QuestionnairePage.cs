using System.Drawing;
using System.Windows.Forms;

namespace BelvaLor.MVC.Usecases
{
	/// <summary>
	/// A page of the anamnese questionnaire in the layout of ucVerhaltensweise: a header, then one
	/// row per question with its answers as check boxes and text boxes.
	/// </summary>
	public class QuestionnairePage : UserControl
	{
		private const int ROW_HEIGHT = 24;
		private const int ANSWER_LEFT = 320;

		private int _top = 8;

		public QuestionnairePage()
		{
			Size = new Size(728, 392);
		}

		protected void addHeader(string text)
		{
			HeaderedSeperatorControl header = new HeaderedSeperatorControl();
			header.Location = new Point(8, _top);
			header.Width = Width - 16;
			header.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(header);
			header.Text = text;
			_top += header.Height + 4;
		}

		/// <summary>
		/// A question; each answer is a check box, an answer in braces ("{Anzahl}") a text box
		/// with that name.
		/// </summary>
		protected void addQuestion(string question, params string[] answers)
		{
			Controls.Add(new Label { Text = question, Location = new Point(16, _top + 3), Size = new Size(ANSWER_LEFT - 24, ROW_HEIGHT - 4) });
			int left = ANSWER_LEFT;
			foreach (string answer in answers)
			{
				Control control = answer.StartsWith("{")
					? (Control)new TextBox { Name = answer.Trim('{', '}'), Width = 100 }
					: new CheckBox { Text = answer, AutoSize = true };
				control.Location = new Point(left, _top);
				Controls.Add(control);
				left += control is TextBox ? 108 : TextRenderer.MeasureText(answer, Font).Width + 32;
			}
			_top += ROW_HEIGHT;
		}
	}
}
