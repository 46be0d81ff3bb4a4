// Stand-in for the virtual PDF printer driver (its API CDIntfEx) that PdfController drives. On
// Windows the driver is a printer: a document printed on it becomes the PDF file set as
// DefaultFileName. Here the driver's printer is entered in Mono's printer list, and the pages of a
// document that prints through its PrinterPort are drawn with System.Drawing at the configured
// resolution and written as image pages (JPEG, with uncompressed content streams) into the PDF with
// PDFsharp (appended with option 4).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace CDIntfEx
{
	public class CDIntfEx
	{
		private const int Concat = 4;
		private static readonly Dictionary<string, CDIntfEx> sm_enabled = new Dictionary<string, CDIntfEx>();
		private string _printer;

		public string DefaultFileName { get; set; }
		public int PaperSize { get; set; }
		public int Orientation { get; set; }
		public int HorizontalMargin { get; set; }
		public int VerticalMargin { get; set; }
		public int Resolution { get; set; } = 300;
		public int ImageOptions { get; set; }
		public int FileNameOptionsEx { get; set; }
		public int FileNameOptions { get; set; }

		public void DriverInit(string printerName)
		{
			_printer = printerName;
			Type services = typeof(PrintDocument).Assembly.GetType("System.Drawing.Printing.PrintingServicesUnix");
			if (services == null)
				return;
			Hashtable printers = (Hashtable)services.GetField("installed_printers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			if (printers.ContainsKey(printerName))
				return;
			Type printerType = typeof(PrintDocument).Assembly.GetType("System.Drawing.Printing.SysPrn+Printer");
			object printer = Activator.CreateInstance(printerType, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new object[] { string.Empty, "PDF", string.Empty, string.Empty }, null);
			printerType.GetField("Settings").SetValue(printer, new PrinterSettings());
			printers[printerName] = printer;
		}

		public void SetDefaultConfigEx()
		{
		}

		/// <summary>
		/// Takes the next document printed on the driver's printer.
		/// </summary>
		public void EnablePrinter(string licensee, string activationCode)
		{
			sm_enabled[_printer] = this;
		}

		public void RestoreDefaultPrinter()
		{
		}

		public void DriverEnd()
		{
			sm_enabled.Remove(_printer);
		}

		internal static CDIntfEx Enabled(string printerName)
		{
			CDIntfEx driver;
			sm_enabled.TryGetValue(printerName ?? string.Empty, out driver);
			return driver;
		}

		internal void Write(List<Bitmap> pages)
		{
			bool append = 0 != (FileNameOptionsEx & Concat) && File.Exists(DefaultFileName);
			using (PdfDocument pdf = append ? PdfReader.Open(DefaultFileName, PdfDocumentOpenMode.Modify) : new PdfDocument())
			{
				// PDFsharp's Flate streams lack a valid checksum under Mono: the page's content stays
				// uncompressed and its image goes in as JPEG (DCTDecode).
				pdf.Options.CompressContentStreams = false;
				foreach (Bitmap page in pages)
				{
					PdfPage pdfPage = pdf.AddPage();
					pdfPage.Width = XUnit.FromInch(page.Width / page.HorizontalResolution);
					pdfPage.Height = XUnit.FromInch(page.Height / page.VerticalResolution);
					using (MemoryStream jpeg = new MemoryStream())
					{
						page.Save(jpeg, ImageFormat.Jpeg);
						jpeg.Position = 0;
						using (XGraphics graphics = XGraphics.FromPdfPage(pdfPage))
						using (XImage image = XImage.FromStream(jpeg))
							graphics.DrawImage(image, 0, 0, pdfPage.Width.Point, pdfPage.Height.Point);
					}
				}
				pdf.Save(DefaultFileName);
			}
		}
	}

	/// <summary>
	/// The driver's printer port: where the spooler would hand it the pages of a document printed
	/// on its printer. A document printed elsewhere, or while no driver is enabled, prints no page.
	/// </summary>
	public class PrinterPort : PrintController
	{
		private CDIntfEx _driver;
		private readonly List<Bitmap> _pages = new List<Bitmap>();

		public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
		{
			_driver = CDIntfEx.Enabled(document.PrinterSettings.PrinterName);
			e.Cancel = _driver == null;
		}

		public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
		{
			Bitmap page = new Bitmap(e.PageBounds.Width * _driver.Resolution / 100, e.PageBounds.Height * _driver.Resolution / 100);
			page.SetResolution(_driver.Resolution, _driver.Resolution);
			_pages.Add(page);
			Graphics graphics = Graphics.FromImage(page);
			graphics.Clear(Color.White);
			graphics.ScaleTransform(_driver.Resolution / 100f, _driver.Resolution / 100f);
			return graphics;
		}

		public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
		{
			e.Graphics.Dispose();
		}

		public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
		{
			try
			{
				if (0 < _pages.Count)
					_driver.Write(_pages);
			}
			finally
			{
				_pages.ForEach(page => page.Dispose());
				_pages.Clear();
			}
		}
	}
}
