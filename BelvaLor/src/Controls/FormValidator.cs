/*
 * Static helpers that check text boxes and report problems through an ErrorProvider. The last
 * message is kept in a shared static field so that Error(errorProvider, sender) can show it again
 * later. The ErrorProvider overload of Required sets or clears the error on the box. The
 * TextBox-only overload merely records the message.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace BelvaLor.Controls
{
	/// <summary>
	/// Validating for form data.
	/// </summary>
	public sealed class FormValidator
	{
		/// <summary>
		/// Being static, this field is shared by every caller, and the most recent write wins.
		/// </summary>
		private static string _lastErrorMessage;

		private FormValidator()
		{
		}

		private static void SetError(ErrorProvider errorProvider, Control sender, string errorMessage)
		{
			_lastErrorMessage = errorMessage;
			errorProvider.SetError(sender, _lastErrorMessage);
		}
		public static void Error(ErrorProvider errorProvider, TextBoxBase sender)
		{
			Error(errorProvider, sender, _lastErrorMessage);
		}

		public static void Error(ErrorProvider errorProvider, TextBoxBase sender, string errorMessage)
		{
			// Selecting all the text lets the user overtype the value that was flagged.
			sender.Select(0,sender.Text.Length);
			SetError(errorProvider, sender, errorMessage);
		}

		public static bool Required(ErrorProvider errorProvider, TextBoxBase sender)
		{
			bool success = false;
			string message = String.Empty;
			if (sender.Text.Trim().Length==0)
			{
				message = "Muss ausgefüllt werden!";
				success = false;
			}
			else success = true;

			// This also runs on success, with an empty message. That clears the provider's error
			// for the box and resets _lastErrorMessage to empty.
			Error(errorProvider, sender, message);
			
			return success;
		}

		/// <summary>
		/// Unlike the other overload, this one does not trim, so text made only of spaces counts as
		/// filled. On failure it only stores the message, for a later Error(errorProvider, sender)
		/// call.
		/// </summary>
		public static bool Required(TextBox sender)
		{
			bool success = false;
			string message="";
			if (sender.Text.Length==0)
			{
				message = "Diese Angabe ist erforderlich.";
				success = false;
			}
			else success = true;

			if (!success) _lastErrorMessage = message;
			
			return success;
		}
	}
}
