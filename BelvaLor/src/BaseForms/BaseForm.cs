using System;
using System.Windows.Forms;
using TALManager;

namespace BelvaLor.BaseForms
{
	/// <summary>
	/// The program's forms: translated through the CTALManager on Load and again whenever it
	/// raises Del; getText shows "[key]" for a text it can't find.
	/// </summary>
	public class BaseForm : Form
	{
		protected CTALManager _talm;

		public BaseForm() : this(null)
		{
		}

		public BaseForm(CTALManager talm)
		{
			_talm = talm;
			Load += OnLoad;
		}

		public virtual void Translate()
		{
		}

		protected virtual void OnLoad(object sender, EventArgs e)
		{
			if (_talm != null)
				_talm.Del += Translate;
			Translate();
		}

		protected override void OnClosed(EventArgs e)
		{
			if (_talm != null)
				_talm.Del -= Translate;
			base.OnClosed(e);
		}

		/// <summary>
		/// The text of the key "FormName.text" (the form's class name).
		/// </summary>
		protected string getText(string text)
		{
			return getText(GetType().Name, text);
		}

		protected string getText(string formname, string text)
		{
			return GetText(_talm, formname + "." + text);
		}

		/// <summary>
		/// The text of the key, "[key]" without one.
		/// </summary>
		public static string GetText(CTALManager talm, string key)
		{
			string result = null;
			try
			{
				if (talm != null)
					result = talm[key];
			}
			catch
			{
			}
			return string.IsNullOrEmpty(result) ? "[" + key + "]" : result;
		}

		/// <summary>
		/// While locked the form shows the wait cursor and takes no input.
		/// </summary>
		protected virtual void lockControls(bool doLock)
		{
			UseWaitCursor = doLock;
			foreach (Control control in Controls)
				control.Enabled = !doLock;
		}
	}

	/// <summary>
	/// A BaseForm for dialogs without more of their own.
	/// </summary>
	public class BaseSimpleForm : BaseForm
	{
		public BaseSimpleForm() : this(null)
		{
		}

		public BaseSimpleForm(CTALManager talm) : base(talm)
		{
		}
	}
}
