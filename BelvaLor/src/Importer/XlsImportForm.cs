/*
 * Imports an Excel file chosen by the user through XlsImporter, stepping a progress bar for each
 * patient reported. It then closes the form, or cancels and closes it when the import fails.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BelvaLor.Exchange;
using BelvaLor.Helpers;
using BelvaLor.Kernel.Settings;
using TALManager;

namespace BelvaLor.Importer
{
	/// <summary>
	/// Import of patients with their measurements from an Excel sheet (XlsImporter); the dialysis
	/// import (DialysisXlsImportForm) is made after it and shares its resources.
	/// </summary>
	public class XlsImportForm : BaseForms.BaseImportForm
	{
		public XlsImportForm(CTALManager talm)
			: base(talm, "Excel (*.xls)|*.xls|*.*|*.*")
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(XlsImportForm));
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			Name = "XlsImportForm";
			Text = "xls Import";
			uiPathSelect.Click += (sender, e) => OpenFile();
			uiClose.Click += (sender, e) => CancelAndClose();
			uiStartImport.Click += (sender, e) => startImport();
		}

		private void startImport()
		{
			// With no file or a missing one, the user is asked for a file, and the import starts
			// again only if one is chosen. The return keeps this call from importing without a
			// file.
			if (uiDBPath.Text.Length == 0 || !File.Exists(uiDBPath.Text))
			{
				if (OpenFile())
					startImport();
				return;
			}
			LockForm();
			bool imported = false;
			try
			{
				// Settings are read when the import starts. Existence is checked on the untrimmed
				// path, but the trimmed one is used here.
				using (Importer = new XlsImporter(SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun, uiDBPath.Text.Trim(), (Core.Language.DataBaseValue)SettingsControler.Instance.Settings.DefaultPrintLanguage))
				{
					Importer.OnPatientImportedEvent += (sender, e) =>
					{
						progressBar1.PerformStep();
						uiNumber.Text = string.Format("{0} - {1}", progressBar1.Value, progressBar1.Maximum);
						// Execute runs on the UI thread, so DoEvents is what lets the progress bar
						// and counter repaint during the import.
						Application.DoEvents();
					};
					// The maximum is set before Execute, so the counter reads, for example, "3 -
					// 40".
					progressBar1.Maximum = Importer.RecordsToImport;
					progressBar1.Step = 1;
					Importer.Execute();
					imported = true;
				}
			}
			catch (Core.DemoException demoEx)
			{
				FormHelper.ShowWarning(string.Format(getText("ImportForm", "DEMO_MAXIMUM_REACHED"), demoEx.MaxPatientCount));
			}
			catch (Exception ex)
			{
				FormHelper.ShowError(ex.Message);
			}
			finally
			{
				// Controls are unlocked and the import errors are shown whether the import
				// succeeded or threw.
				lockControls(false);
				ShowImportErrors();
			}
			// Only a finished import closes normally; a demo limit or any other failure goes
			// through CancelAndClose.
			if (imported)
				close();
			else
				CancelAndClose();
		}
	}
}
