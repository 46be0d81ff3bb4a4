using System;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.Helpers;
using TALManager;

namespace BelvaLor.Forms
{
	/// <summary>
	/// Asks for the old password and twice for the new one. OK passes when the old one is right
	/// (checked by ValidateOldPwd, else compared with OldPassword), the two new ones agree, the
	/// new one is empty (no password) or has at least PasswordLength characters, and has no
	/// umlauts unless UseUmlaute allows them.
	/// </summary>
	public class ChangePasswordForm : BaseForm
	{
		private readonly Label[] _labels = { new Label(), new Label(), new Label() };
		private readonly TextBox uxOldPassword = new TextBox { Name = "uxOldPassword", UseSystemPasswordChar = true };
		private readonly TextBox uxNewPassword = new TextBox { Name = "uxNewPassword", UseSystemPasswordChar = true };
		private readonly TextBox uxRepeatPassword = new TextBox { Name = "uxRepeatPassword", UseSystemPasswordChar = true };
		private readonly Button uxOk = new Button { Name = "uxOk" };
		private readonly Button uxCancel = new Button { Name = "uxCancel", DialogResult = DialogResult.Cancel };

		public ChangePasswordForm(CTALManager talm) : base(talm)
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(400, 150);
			TextBox[] boxes = { uxOldPassword, uxNewPassword, uxRepeatPassword };
			for (int i = 0; i < boxes.Length; i++)
			{
				_labels[i].SetBounds(8, 15 + i * 30, 180, 20);
				boxes[i].SetBounds(192, 12 + i * 30, 196, 24);
				Controls.Add(_labels[i]);
				Controls.Add(boxes[i]);
			}
			uxOk.SetBounds(192, 110, 95, 28);
			uxCancel.SetBounds(293, 110, 95, 28);
			Controls.Add(uxOk);
			Controls.Add(uxCancel);
			AcceptButton = uxOk;
			CancelButton = uxCancel;
			uxOk.Click += uxOk_Click;
		}

		public bool UseUmlaute { get; set; }

		public int PasswordLength { get; set; }

		public Func<string, bool, bool> ValidateOldPwd { get; set; }

		public string OldPassword { get; set; }

		public bool IsPasswordForSettings { get; set; }

		public string NewPassword
		{
			get { return uxNewPassword.Text; }
		}

		public override void Translate()
		{
			Text = getText("Title");
			_labels[0].Text = getText("OldPassword");
			_labels[1].Text = getText("NewPassword");
			_labels[2].Text = getText("RepeatPassword");
			uxOk.Text = getText("OK");
			uxCancel.Text = getText("Cancel");
		}

		/// <summary>
		/// The key of the text that says what is wrong; null when the input passes.
		/// </summary>
		private string validate(string oldPassword, string newPassword, string repeatedPassword)
		{
			bool oldRight = ValidateOldPwd != null ? ValidateOldPwd(oldPassword, IsPasswordForSettings) : (OldPassword ?? string.Empty) == oldPassword;
			if (!oldRight)
				return "WrongOldPassword";
			if (newPassword != repeatedPassword)
				return "PasswordsDiffer";
			if (0 < newPassword.Length && newPassword.Length < PasswordLength)
				return "PasswordTooShort";
			if (!UseUmlaute && 0 <= newPassword.IndexOfAny("äöüÄÖÜß".ToCharArray()))
				return "NoUmlauts";
			return null;
		}

		private void uxOk_Click(object sender, EventArgs e)
		{
			string error = validate(uxOldPassword.Text, uxNewPassword.Text, uxRepeatPassword.Text);
			if (error != null)
			{
				FormHelper.ShowError(this, getText(error));
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
