/*
 * Wraps a PrintPreviewControl in a form whose tool strip prints, zooms in or out, or closes it.
 * The constructor stores the patient, the measurement and the print target, and wires the buttons.
 * Translate builds the localized title and button texts. print() asks for a printer only when the
 * target is Printer, then prints the document the preview shows, so a document must already be set
 * on printPreviewControl1.
 */
using System;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.Definitions;
using BelvaLor.Info;
using TALManager;

namespace BelvaLor.Forms
{
	/// <summary>
	/// The print preview of a document (printPreviewControl1.Document), with zoom and printing:
	/// to a printer the user chooses, or, for any other target, to the printer the document is
	/// set up for. The title names the patient and the measurement where there are some.
	/// </summary>
	public class PreviewForm : BaseForm
	{
		/// <summary>
		/// Public so the caller can set its Document; a Zoom of 1 starts the preview at full size.
		/// </summary>
		public PrintPreviewControl printPreviewControl1 = new PrintPreviewControl { Name = "printPreviewControl1", Dock = DockStyle.Fill, Zoom = 1 };
		private readonly ToolStrip _toolStrip = new ToolStrip();
		private readonly ToolStripButton uxPrint = new ToolStripButton { Name = "uxPrint" };
		private readonly ToolStripButton uxZoomIn = new ToolStripButton { Name = "uxZoomIn", Text = "+" };
		private readonly ToolStripButton uxZoomOut = new ToolStripButton { Name = "uxZoomOut", Text = "-" };
		private readonly ToolStripButton uxClose = new ToolStripButton { Name = "uxClose" };
		private readonly PatientInfo _patientInfo;
		private readonly MeasureInfo _measureInfo;
		private readonly PrintTarget _printTarget;

		public PreviewForm(CTALManager talm, PatientInfo patientInfo, MeasureInfo measureInfo, PrintTarget printTarget) : base(talm)
		{
			_patientInfo = patientInfo;
			_measureInfo = measureInfo;
			_printTarget = printTarget;
			ClientSize = new System.Drawing.Size(800, 600);
			StartPosition = FormStartPosition.CenterParent;
			_toolStrip.Items.AddRange(new ToolStripItem[] { uxPrint, uxZoomIn, uxZoomOut, new ToolStripSeparator(), uxClose });
			Controls.Add(printPreviewControl1);
			// Added after the Fill control so that it is docked first, and the preview fills only
			// the space left below the strip.
			Controls.Add(_toolStrip);
			uxPrint.Click += (sender, e) => print();
			// Each click multiplies or divides by 1.25, so zooming in and then out returns to the
			// same value, e.g. 1 → 1.25 → 1.
			uxZoomIn.Click += (sender, e) => printPreviewControl1.Zoom *= 1.25;
			uxZoomOut.Click += (sender, e) => printPreviewControl1.Zoom /= 1.25;
			uxClose.Click += (sender, e) => Close();
		}

		public override void Translate()
		{
			Text = getText("Title");
			// The name part is added only with a patient, and the date part only with a
			// measurement, e.g. "Title - Name, Vorname (date)".
			if (_patientInfo != null)
				Text += string.Format(" - {0}, {1}", _patientInfo.NAME, _patientInfo.VORNAME);
			if (_measureInfo != null)
				Text += string.Format(" ({0:g})", _measureInfo.Datum);
			uxPrint.Text = getText("Print");
			uxClose.Text = getText("Close");
		}

		private void print()
		{
			// A cancelled dialog returns without printing. With OK, the dialog has written the
			// chosen printer into the document's settings, which Print then uses. Other targets
			// print at once with the document's own settings.
			if (PrintTarget.Printer == _printTarget)
			{
				using (PrintDialog dialog = new PrintDialog { Document = printPreviewControl1.Document })
					if (DialogResult.OK != dialog.ShowDialog(this))
						return;
			}
			printPreviewControl1.Document.Print();
		}
	}
}
