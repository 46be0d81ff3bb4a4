/*
 * Wraps the WinForms message boxes so that most carry the program name as caption and a fixed icon
 * per kind, and offers KeyPress handlers that drop a key by setting Handled to true. A password
 * prompt, and logging either to the logger alone or to both Trace and the logger, complete it.
 */
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.Controler;
using BelvaLor.Core.Logging;

namespace BelvaLor.Helpers
{
	/// <summary>
	/// The program's message boxes, its key filters for text boxes, and its logging from forms.
	/// </summary>
	public static class FormHelper
	{
		public const string C_APP_NAME = "BelvaLorosition";

		public static string AppVer
		{
			get { return ApplicationControler.ApplicationSettings.ApplicationVersion; }
		}

		public static void ShowError(string text)
		{
			ShowError(null, text);
		}

		public static void ShowError(IWin32Window owner, string text)
		{
			MessageBox.Show(owner, text, C_APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShowWarning(string text)
		{
			ShowWarning(text, C_APP_NAME, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult ShowWarning(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
		{
			return MessageBox.Show(text, caption, buttons, MessageBoxIcon.Warning, defaultButton);
		}

		public static void ShowInfo(string text)
		{
			ShowInfo(null, text);
		}

		public static void ShowInfo(IWin32Window owner, string text)
		{
			MessageBox.Show(owner, text, C_APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static DialogResult ShowQuestion(string text)
		{
			return ShowQuestion(null, text, C_APP_NAME, MessageBoxButtons.YesNo);
		}

		public static DialogResult ShowQuestion(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
		{
			return MessageBox.Show(owner, text, caption, buttons, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Asks for a password; null when the user cancels.
		/// </summary>
		public static string GetPwdFromInput()
		{
			using (InputForm input = new InputForm(null))
			{
				input.Text = C_APP_NAME;
				input.uiInputBox.PasswordChar = '*';
				// Any result other than OK, such as Cancel or closing the box, yields null. The
				// text is read before the using block disposes the form.
				return DialogResult.OK == input.ShowDialog() ? input.uiInputBox.Text : null;
			}
		}

		public static void KeyFilter4Int(object sender, KeyPressEventArgs e)
		{
			// Control keys such as Backspace pass, so editing still works. For example, 'a' is
			// neither a control key nor a digit, so it is dropped.
			e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
		}

		/// <summary>
		/// Digits and one decimal separator of the current culture.
		/// </summary>
		public static void KeyFilter4Decimal(object sender, KeyPressEventArgs e)
		{
			string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			// With a separator of ",", typing ',' into "3,5" finds one already there, so
			// isSeparator is false and the key is dropped. If the sender is not a Control, a
			// separator is always let through.
			bool isSeparator = separator == e.KeyChar.ToString()
				&& !(sender is Control control && control.Text.Contains(separator));
			e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !isSeparator;
		}

		public static void KeyFilter4LetterAndDigits(object sender, KeyPressEventArgs e)
		{
			e.Handled = !char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar);
		}

		/// <summary>
		/// Everything but the comma, which separates the fields of the exports.
		/// </summary>
		public static void KeyFilter4AllWithoutComma(object sender, KeyPressEventArgs e)
		{
			// Only the comma is dropped, and control keys pass.
			e.Handled = ',' == e.KeyChar;
		}

		public static void WriteDebug(string text)
		{
			// Goes to the logger only, not to Trace listeners.
			Logger.Instance.DebugWrite(text);
		}

		public static void WriteTrace(string text)
		{
			// Trace listeners, such as the main window's trace form, see the text as well as the
			// logger.
			Trace.WriteLine(text);
			Logger.Instance.Write(text);
		}
	}
}
