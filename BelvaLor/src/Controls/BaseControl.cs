using System;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using TALManager;

namespace BelvaLor.Controls
{
	/// <summary>
	/// The controls of the patient screen: translated on Load and again whenever the CTALManager
	/// raises Del; getText reads "ControlName.text" and shows "[key]" for a text it can't find.
	/// </summary>
	public class BaseControl : UserControl
	{
		protected CTALManager _talm;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (_talm != null)
				_talm.Del += translate;
			translate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _talm != null)
				_talm.Del -= translate;
			base.Dispose(disposing);
		}

		protected virtual void translate()
		{
		}

		protected string getText(string text)
		{
			return getText(GetType().Name, text);
		}

		protected string getText(string formname, string text)
		{
			return BaseForm.GetText(_talm, formname + "." + text);
		}
	}

	/// <summary>
	/// A BaseControl for the measurement controls.
	/// </summary>
	public class BaseSimpleControl : BaseControl
	{
	}
}
