using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BelvaLor.BusinessLogic;
using BelvaLor.Controler;
using BelvaLor.Controls;
using BelvaLor.Forms;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using Xunit;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// Requests of other systems (GDT, HL7, the app) answered with a measurement, and the PDF of a
	/// report. The licences for them are not given; the tests begin behind the gates.
	/// </summary>
	public class RequestTests
	{
		private static string folder(string name)
		{
			return Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(ExchangeTests.TempFile("x", null, null)), name)).FullName;
		}

		/// <summary>
		/// The patient screen on a window; while it runs, each measurement asked for is typed in
		/// (the weight the request brings is kept, 80 kg where it brings none) and any message is
		/// closed.
		/// </summary>
		private static void onPatientScreen(Action<PatientDetails> run)
		{
			SettingsControler.Instance.Settings.MeterType = "None";
			SettingsControler.Instance.Settings.IsSta = false;
			SettingsControler.Instance.Settings.IsChksumRequired = false;
			var form = new Form();
			var details = new PatientDetails(new TALManager.CTALManager(AppDomain.CurrentDomain.BaseDirectory, null, false)) { Dock = DockStyle.Fill };
			form.Controls.Add(details);
			form.Show();
			var timer = new Timer { Interval = 200 };
			timer.Tick += (sender, e) =>
			{
				foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
				{
					if (!(open is NewMeasureForm))
						open.DialogResult = DialogResult.OK;
					else if (open.Visible)
					{
						DialogTests.find(open, "uxHeight").Text = "180";
						Control weight = DialogTests.find(open, "uxWeight");
						if (!weight.Text.Any(c => '1' <= c && c <= '9'))
							weight.Text = "80";
						DialogTests.find(open, "uxRzRARB").Text = "480";
						DialogTests.find(open, "uxXcRARB").Text = "52";
						((Button)DialogTests.find(open, "uxSave")).PerformClick();
					}
				}
			};
			timer.Start();
			try
			{
				run(details);
			}
			finally
			{
				timer.Stop();
				form.Close();
			}
		}

		[Fact]
		public void GdtRequestLeadsToPatientMeasurementAndResult()
		{
			TestDatabase.Fresh();
			Setting settings = SettingsControler.Instance.Settings;
			settings.GdtPath = folder("gdt");
			settings.GdtDocumentsPath = folder("gdt-doc");
			settings.GdtDoExportDocuments = false;
			string request = Path.Combine(settings.GdtPath, settings.GdtTargetId + settings.GdtId + ".001");
			File.WriteAllText(request, ExchangeTests.Gdt(8000, "6302") + ExchangeTests.Gdt(3000, "4711") + ExchangeTests.Gdt(3101, "Meier")
				+ ExchangeTests.Gdt(3102, "Jörg") + ExchangeTests.Gdt(3103, "15031970") + ExchangeTests.Gdt(3110, "1") + ExchangeTests.Gdt(3623, "72.50"), Encoding.GetEncoding(1252));
			Assert.Equal(request, ImportRequestController.ListGdtFiles().Single().FullFilename);

			onPatientScreen(details => ImportRequestController.ImportGdtFile(details, request));

			PatientInfo patient = PatientManager.GetPatientByGdtId("4711");
			MeasureInfo measure = MeasureManager.GetLastMeasurement(patient.PATIENT_ID);
			Assert.Equal(72.5, measure.Gewicht);
			Assert.True(File.Exists(request + ".archive"));
			string result = File.ReadAllText(Path.Combine(settings.GdtPath, settings.GdtId + settings.GdtTargetId + ".001"), Encoding.GetEncoding(1252));
			Assert.Contains(ExchangeTests.Gdt(3000, "4711"), result);
		}

		/// <summary>
		/// An HL7 admission in the HL7 folder (with fresh folders for results and documents).
		/// </summary>
		private static string hl7Admission(Setting settings)
		{
			settings.Hl7SendingApplication = "BELVALOR";
			settings.Hl7ExportType = Hl7Exporttype.ORU;
			settings.Hl7PathIn = folder("hl7-in");
			settings.Hl7PathOut = folder("hl7-out");
			settings.Hl7DocumentsPath = folder("hl7-doc");
			string request = Path.Combine(settings.Hl7PathIn, "adt.hl7");
			File.WriteAllText(request, "MSH|^~\\&|KIS|Klinik|BELVALOR|Station|20240502101500||ADT^A01|1|P|2.5\r"
				+ "PID|1|4711|||Meier^Jörg||19700315|M|||Hauptstr. 1^^Musterstadt^^12345^DEU\rPV1|1|I|Station||||^Doktor^17^^^Dr.||||||||||||F-99\r", Encoding.UTF8);
			return request;
		}

		[Fact]
		public void Hl7RequestIsAnsweredWithAResultMessage()
		{
			TestDatabase.Fresh();
			Setting settings = SettingsControler.Instance.Settings;
			string request = hl7Admission(settings);

			bool answered = false;
			onPatientScreen(details => answered = new Hl7Controller(details, request).ImportPatientFromHl7());

			Assert.True(answered);
			Assert.True(File.Exists(request + ".archive"));
			string result = File.ReadAllText(Directory.GetFiles(settings.Hl7PathOut, "*.hl7").Single());
			Assert.Contains("ORU^R01", result);
			Assert.Contains("F-99", result);
		}

		[Fact]
		public void ReportIsPrintedIntoAPdfFile()
		{
			TestDatabase.Fresh();
			PatientInfo patient = BusinessLogicTests.NewPatient("Meier", SexEnum.Male, BusinessLogicTests.NewMeasure(new DateTime(2024, 3, 10, 9, 0, 0), 80, 470, 55));
			SettingsControler.Instance.Settings.PdfPath = folder("pdf");
			string pdf = null;
			onPatientScreen(details =>
			{
				((TabControl)details.Controls["tabControl1"]).SelectedIndex = 1;
				details.LoadPatient(patient, CategoryManager.Get(patient.GRUPPE_ID));
				// The PDF licence is not given: the printer is refused (with a message).
				details.PrintMeasureReportsToPdf(BelvaLor.Definitions.PrintTarget.Pdf);
				pdf = PdfController.GetFullFilenameForPdf(patient, MeasureManager.GetLastMeasurement(patient.PATIENT_ID));
				Assert.False(File.Exists(pdf));

				// Past the licence check, as PdfController prints on its printer.
				var printDocument = (System.Drawing.Printing.PrintDocument)typeof(PatientDetails).GetField("printDocument1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(details);
				var driver = new CDIntfEx.CDIntfEx();
				driver.DriverInit(PdfController.PdfPrinter);
				driver.DefaultFileName = pdf;
				driver.EnablePrinter("", "");
				printDocument.PrinterSettings.PrinterName = PdfController.PdfPrinter;
				printDocument.PrintController = new CDIntfEx.PrinterPort();
				printDocument.Print();
				driver.DriverEnd();
			});
			Assert.Equal(1, PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
			// No stream is Flate-compressed (PDFsharp's Flate streams fail their checksum here).
			Assert.DoesNotContain("/FlateDecode", File.ReadAllText(pdf, System.Text.Encoding.ASCII));
		}

		[Fact]
		public void AppRequestIsListedAndLeadsToPatientAndMeasurement()
		{
			TestDatabase.Fresh();
			Setting settings = SettingsControler.Instance.Settings;
			settings.AppImportPath = folder("app");
			settings.AppImportPwd = SettingsControler.Instance.EncodeSettingValue("1234567890ABCDEF");
			string request = Path.Combine(settings.AppImportPath, "request.xml");
			File.WriteAllText(request, QrController.GetEncryptedText("<document><patients><patient><name>Meier</name><firstname>Jörg</firstname>"
				+ "<birthdate>1970-03-15</birthdate><gender>1</gender></patient></patients></document>"));

			ImportRequestController.FileContentInfo listed = ImportRequestController.ListAppFiles().Single();
			Assert.Equal("Meier, Jörg", listed.PatientName);
			Assert.Equal(new DateTime(1970, 3, 15), listed.Birthday);
			Assert.Equal(SexEnum.Male, listed.Sex);

			onPatientScreen(details => ImportRequestController.ImportAppFile(details, request));

			PatientInfo patient = PatientManager.GetPatientByNameBirthdate("Meier", "Jörg", new DateTime(1970, 3, 15), false);
			Assert.NotNull(MeasureManager.GetLastMeasurement(patient.PATIENT_ID));
			Assert.True(File.Exists(request + ".archive"));
		}

		[Fact]
		public void ResultsAreBufferedWhileTheDocumentFolderIsMissingAndMovedOnLater()
		{
			TestDatabase.Fresh();
			Setting settings = SettingsControler.Instance.Settings;
			settings.GdtPath = folder("gdt");
			settings.GdtDocumentsPath = Path.Combine(settings.GdtPath, "missing");
			settings.GdtDoExportDocuments = false;
			string buffer = Path.Combine(BelvaLor.Core.Env.TEMP_DIRECTORY, "GDT");
			if (Directory.Exists(buffer))
				Directory.Delete(buffer, true);
			string request = Path.Combine(settings.GdtPath, settings.GdtTargetId + settings.GdtId + ".001");
			string content = ExchangeTests.Gdt(8000, "6302") + ExchangeTests.Gdt(3000, "4712") + ExchangeTests.Gdt(3101, "Muster")
				+ ExchangeTests.Gdt(3102, "Eva") + ExchangeTests.Gdt(3103, "01011980") + ExchangeTests.Gdt(3110, "2");
			File.WriteAllText(request, content, Encoding.GetEncoding(1252));

			// A request put back for later is not among the requests until it is made ready again.
			ImportRequestController.MoveFileToLater(request);
			Assert.Empty(ImportRequestController.ListGdtFiles());
			ImportRequestController.MoveLaterToFile(ImportRequestController.ListLaterFiles().Single());

			onPatientScreen(details => ImportRequestController.ImportGdtFile(details, request));

			string result = settings.GdtId + settings.GdtTargetId + ".001";
			Assert.Equal(Path.Combine(buffer, result), ImportRequestController.ListPufferdFiles().Single());
			Assert.False(ImportRequestController.MovePufferdFilesToDestination());
			Directory.CreateDirectory(settings.GdtDocumentsPath);
			settings.Hl7PathOut = settings.Hl7DocumentsPath = settings.GdtPath;
			Assert.True(ImportRequestController.MovePufferdFilesToDestination());
			Assert.True(File.Exists(Path.Combine(settings.GdtPath, result)));
			Assert.Empty(ImportRequestController.ListPufferdFiles());
		}

		[Fact]
		public void FolderCheckTakesInHl7AdmissionsAndCountsTheRequestsWaiting()
		{
			TestDatabase.Fresh();
			Setting settings = SettingsControler.Instance.Settings;
			string admission = hl7Admission(settings);
			settings.GdtPath = folder("gdt");
			File.WriteAllText(Path.Combine(settings.GdtPath, settings.GdtTargetId + settings.GdtId + ".001"), ExchangeTests.Gdt(8000, "6302"));

			onPatientScreen(details =>
			{
				ImportRequestController.RefreshFilesCount(details);
				ToolBar toolbar = (ToolBar)details.Controls["uiToolbar"];
				Assert.Equal("1", toolbar.Buttons.Cast<ToolBarButton>().Single(button => button.Name == "uiTbGdtHl7").Text);
			});
			Assert.Equal("Musterstadt", PatientManager.GetPatientByGdtId("4711").ORT);
			Assert.True(File.Exists(admission + ".archive"));
		}
	}
}
