using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibrary.FormControls
{
	/// <summary>
	/// One page of a Wizard; the finish button shows on the last page and on a finish page.
	/// </summary>
	public class WizardPage : Panel
	{
		public bool IsFinishPage { get; set; }
	}

	public class WizardPageCollection : List<WizardPage>
	{
	}

	/// <summary>
	/// Shows its Pages one at a time above the buttons Zurück, Weiter/Fertig and Abbrechen.
	/// Fertig closes the form; Abbrechen raises CloseFromCancel and closes the form unless a
	/// handler cancels.
	/// </summary>
	public class Wizard : UserControl
	{
		private readonly Panel _buttons = new Panel { Dock = DockStyle.Bottom, Height = 48 };
		private readonly Button _back = new Button { Name = "uxBack", Text = "< Zurück", Size = new Size(88, 26) };
		private readonly Button _next = new Button { Name = "uxNext", Size = new Size(88, 26) };
		private readonly Button _cancel = new Button { Name = "uxCancel", Text = "Abbrechen", Size = new Size(88, 26) };
		private int _index;

		public event CancelEventHandler CloseFromCancel;

		public Wizard()
		{
			_buttons.Controls.AddRange(new Control[] { _back, _next, _cancel });
			_buttons.Resize += (sender, e) => layoutButtons();
			_back.Click += (sender, e) => NextTo(_index - 1);
			_next.Click += (sender, e) => next();
			_cancel.Click += (sender, e) => cancel();
			Controls.Add(_buttons);
		}

		public WizardPageCollection Pages { get; } = new WizardPageCollection();

		public WizardPage SelectedPage
		{
			get { return 0 < Pages.Count ? Pages[_index] : null; }
		}

		/// <summary>
		/// Shows the page of that index.
		/// </summary>
		public void NextTo(int index)
		{
			if (0 == Pages.Count)
				return;
			_index = Math.Max(0, Math.Min(index, Pages.Count - 1));
			for (int i = 0; i < Pages.Count; i++)
				Pages[i].Visible = i == _index;
			_back.Enabled = 0 < _index;
			_next.Text = isFinish() ? "Fertig" : "Weiter >";
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			// The buttons dock first, so the pages fill what is left above them.
			_buttons.SendToBack();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			NextTo(0);
		}

		private bool isFinish()
		{
			return _index == Pages.Count - 1 || Pages[_index].IsFinishPage;
		}

		private void next()
		{
			if (0 < Pages.Count && isFinish())
				FindForm()?.Close();
			else
				NextTo(_index + 1);
		}

		private void cancel()
		{
			CancelEventArgs args = new CancelEventArgs();
			CloseFromCancel?.Invoke(this, args);
			if (!args.Cancel)
				FindForm()?.Close();
		}

		private void layoutButtons()
		{
			int top = (_buttons.Height - _next.Height) / 2;
			_cancel.Location = new Point(_buttons.Width - _cancel.Width - 12, top);
			_next.Location = new Point(_cancel.Left - _next.Width - 12, top);
			_back.Location = new Point(_next.Left - _back.Width - 4, top);
		}
	}
}
