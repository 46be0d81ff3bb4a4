using System;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.Kernel.Settings;
using TALManager;

namespace BelvaLor.BaseForms
{
	/// <summary>
	/// The frame of the import dialogs: the source's path with its choice, the progress with the
	/// count, start and close. The import forms set up their importer (Importer) and run it;
	/// OpenFile chooses the source (a file here, derived forms choose otherwise), LockForm locks
	/// the dialog while the import runs.
	/// </summary>
	public class BaseImportForm : BaseForm
	{
		protected TextBox uiDBPath = new TextBox { Name = "uiDBPath", Location = new Point(12, 12), Width = 360, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
		protected Button uiPathSelect = new Button { Name = "uiPathSelect", Location = new Point(380, 10), Width = 30, Text = "...", Anchor = AnchorStyles.Top | AnchorStyles.Right };
		protected ProgressBar progressBar1 = new ProgressBar { Name = "progressBar1", Location = new Point(12, 44), Width = 398, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
		protected Label uiNumber = new Label { Name = "uiNumber", Location = new Point(12, 72), Width = 200 };
		protected Button uiStartImport = new Button { Name = "uiStartImport", Location = new Point(214, 100), Width = 95, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
		protected Button uiClose = new Button { Name = "uiClose", Location = new Point(315, 100), Width = 95, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
		protected CheckBox uxDoIgnorePatientId = new CheckBox { Name = "uxDoIgnorePatientId", Location = new Point(12, 100), Width = 190, Visible = false };
		private readonly OpenFileDialog _openFile = new OpenFileDialog { CheckFileExists = true };

		public BaseImportForm() : this(null)
		{
		}

		public BaseImportForm(CTALManager talm) : this(talm, null)
		{
		}

		/// <summary>
		/// The file dialog offers the files of the filter (all files without one).
		/// </summary>
		public BaseImportForm(CTALManager talm, string fileFilter) : base(talm)
		{
			_openFile.Filter = string.IsNullOrEmpty(fileFilter) ? "*.*|*.*" : fileFilter;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(422, 136);
			Controls.AddRange(new Control[] { uiDBPath, uiPathSelect, progressBar1, uiNumber, uiStartImport, uiClose, uxDoIgnorePatientId });
		}

		/// <summary>
		/// The import running, or run last.
		/// </summary>
		public Exchange.Importer Importer { get; set; }

		public override void Translate()
		{
			uiStartImport.Text = getText("ImportForm", "Start");
			uiClose.Text = getText("ImportForm", "Close");
			uxDoIgnorePatientId.Text = getText("ImportForm", "IgnorePatientId");
		}

		/// <summary>
		/// Chooses the file to import from; false when the user cancels.
		/// </summary>
		protected virtual bool OpenFile()
		{
			_openFile.InitialDirectory = SettingsControler.Instance.Settings.ImportPath;
			if (DialogResult.OK != _openFile.ShowDialog(this))
				return false;
			uiDBPath.Text = _openFile.FileName;
			return true;
		}

		protected virtual void LockForm()
		{
			lockControls(true);
			uiDBPath.Enabled = uiPathSelect.Enabled = uiStartImport.Enabled = false;
		}

		/// <summary>
		/// Tells what the last import could not take, where it left something out.
		/// </summary>
		protected void ShowImportErrors()
		{
			if (Importer != null && 0 < Importer.ErrorList.Count)
				Helpers.FormHelper.ShowWarning(string.Join(Environment.NewLine, Importer.ErrorList.ToArray()));
		}

		/// <summary>
		/// Stops a running import and closes.
		/// </summary>
		protected void CancelAndClose()
		{
			Importer?.CancelImport();
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Closes after the import is done.
		/// </summary>
		protected void close()
		{
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
