/*
 * Checks the Excel imports and exports end to end. Workbook writes .xls files with NPOI, an
 * importer or import form reads them into a fresh database, and lastMeasureOf fetches the
 * resulting measurement by patient name. Exports go to a temp file and are read back through
 * MicrosoftExcelClient with SQL on a sheet named as [sheet$]. Most import tests call
 * ExchangeTests.German before TestDatabase.Fresh, and the expected FFM of 59.971 recurs wherever a
 * measurement has weight 80, rz 500 and xc 60.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using BelvaLor.BusinessLogic;
using BelvaLor.Core;
using BelvaLor.Exchange;
using BelvaLor.Exchange.Excel;
using BelvaLor.Exchange.Excel.DialyseImport;
using BelvaLor.Exchange.Excel.FremdExcelImport;
using BelvaLor.Exchange.Excel2;
using BelvaLor.Info;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// The Excel imports and exports, on workbooks the tests write (NPOI).
	/// </summary>
	public class ExcelTests
	{
		/// <summary>
		/// A workbook with sheets of rows; a DateTime is written as a date cell, a number as a number.
		/// </summary>
		public static string Workbook(string name, params (string Sheet, object[][] Rows)[] sheets)
		{
			string file = ExchangeTests.TempFile(name, null, Encoding.ASCII);
			HSSFWorkbook workbook = new HSSFWorkbook();
			// One date style is made per workbook and given to every DateTime cell, so these cells
			// show as dates with time rather than as bare serial numbers.
			ICellStyle date = workbook.CreateCellStyle();
			date.DataFormat = workbook.CreateDataFormat().GetFormat("dd.mm.yyyy hh:mm");
			foreach (var sheet in sheets)
			{
				ISheet target = workbook.CreateSheet(sheet.Sheet);
				// Array row r becomes sheet row r, so the first array is the sheet's first row,
				// the header in these tests.
				for (int r = 0; r < sheet.Rows.Length; r++)
				{
					IRow row = target.CreateRow(r);
					for (int c = 0; c < sheet.Rows[r].Length; c++)
					{
						object value = sheet.Rows[r][c];
						ICell cell = row.CreateCell(c);
						if (value is DateTime)
						{
							cell.SetCellValue((DateTime)value);
							cell.CellStyle = date;
						}
						else if (value is string)
							cell.SetCellValue((string)value);
						else if (value != null)
							cell.SetCellValue(Convert.ToDouble(value));
					}
				}
			}
			using (FileStream stream = File.Create(file))
				workbook.Write(stream, false);
			return file;
		}

		private static MeasureInfo lastMeasureOf(string name)
		{
			// Single fails if the name matches no patient or several, so each test keeps its names
			// unique within its fresh database.
			PatientInfo patient = PatientManager.List().Cast<PatientInfo>().Single(p => p.NAME == name);
			return MeasureManager.GetLastMeasurement(patient.PATIENT_ID);
		}

		[Fact]
		public void XlsMeasurementListIsImported()
		{
			ExchangeTests.German();
			TestDatabase.Fresh();
			// The birth, admission and measurement dates are date cells; the measurement's time of
			// 9:30 must come through into Datum.
			string file = Workbook("liste.xls", ("Tabelle1", new[]
			{
				new object[] { "name", "vorname", "Messungsdatum", "geb-datum", "alter", "geschlecht", "land", "aufnahmedatum", "groesse", "gewicht", "rz", "xc" },
				new object[] { "Meier", "Jörg", new DateTime(2024, 5, 2, 9, 30, 0), new DateTime(1970, 3, 15), 54, "M", "D", new DateTime(2024, 1, 1), 180, 80, 500, 60 }
			}));

			ImportTests.ImportThrough(new BelvaLor.Importer.XlsImportForm(null), file);

			MeasureInfo measure = lastMeasureOf("Meier");
			Assert.Equal(new DateTime(2024, 5, 2, 9, 30, 0), measure.Datum);
			Assert.Equal(59.971, measure.Ffm, 3);
		}

		[Fact]
		public void ExportedGroupImportsAgain()
		{
			ExchangeTests.German();
			TestDatabase.Fresh();
			BusinessLogicTests.NewPatient("Meier", SexEnum.Male, BusinessLogicTests.NewMeasure(new DateTime(2024, 5, 2, 9, 30, 0), 80, 500, 60));
			string file = ExchangeTests.TempFile("gruppe.xls", null, Encoding.ASCII);
			ExcelExporter exporter = new ExcelExporter(file, false);
			exporter.LoadExportPatients();
			exporter.StartExport();

			// The second Fresh empties the database, so the patient found afterwards can only come
			// from the exported file; date with time and rz must come back as exported.
			TestDatabase.Fresh();
			ExcelImporter importer = new ExcelImporter(false, file, null, "de-DE", true);
			importer.Execute();
			importer.Dispose();

			MeasureInfo measure = lastMeasureOf("Meier");
			Assert.Equal(new DateTime(2024, 5, 2, 9, 30, 0), measure.Datum);
			Assert.Equal(500, measure.RzRARB);
			Assert.Equal(59.971, measure.Ffm, 3);
		}

		[Fact]
		public void AnonymousExportHidesTheNames()
		{
			TestDatabase.Fresh();
			BusinessLogicTests.NewPatient("Meier", SexEnum.Male, BusinessLogicTests.NewMeasure(new DateTime(2024, 5, 2), 80, 500, 60));
			string file = ExchangeTests.TempFile("anonym.xls", null, Encoding.ASCII);
			// With DoAnonymize the name column holds Patient instead of Meier, while measurement
			// values such as FFM are still exported.
			ExcelExporter exporter = new ExcelExporter(file, false) { DoAnonymize = true };
			exporter.LoadExportPatients();
			exporter.StartExport();

			MicrosoftExcelClient client = new MicrosoftExcelClient(file);
			client.OpenConnection();
			DataRow row = client.ReadForSpecificQuery("SELECT * FROM [Patienten$]").Rows[0];
			Assert.Equal("Patient", row["name"]);
			Assert.Equal(59.971, Convert.ToDouble(row["FFM"]), 3);
		}

		[Fact]
		public void ClassListIsImported()
		{
			ExchangeTests.German();
			TestDatabase.Fresh();
			// Height is given in metres (1.45) and the import must store Groesse in centimetres,
			// 145; the class 5a becomes the patient name that lastMeasureOf looks up.
			string file = Workbook("klasse.xls", ("Klasse", new[]
			{
				new object[] { "klasse", "nummer", "geschlecht", "alter", "groesse_m", "gewicht_kg", "bauchumfang_cm", "rzRARF", "xcRARF", "rzRALA", "xcRALA", "rzRFLF", "xcRFLF", "rzLALF", "xcLALF" },
				new object[] { "5a", "7", "M", 11, 1.45, 38.5, 60, 700, 70, 0, 0, 0, 0, 0, 0 }
			}));

			using (Xls2Importer importer = new Xls2Importer(false, file, "de-DE"))
				importer.Execute();

			MeasureInfo measure = lastMeasureOf("5a");
			Assert.Equal(145, measure.Groesse);
			Assert.Equal(700, measure.RzRARB);
		}

		[Fact]
		public void DialysisListIsImported()
		{
			ExchangeTests.German();
			TestDatabase.Fresh();
			// A row with zeitpunkt 1 starts a patient, and a row with zeitpunkt 2 and blank name,
			// birth date and date belongs to the patient above it; the sheet's second row, marked
			// Header, is a second header line, and the last row lacks a birth date.
			string file = Workbook("dialyse.xls", ("Dialyse", new[]
			{
				new object[] { "zeitpunkt", "Name", "Vorname", "Geb.-Dat", "Geschlecht", "Größe (cm)", "Gewicht (kg)", "Filtratmenge Steps(ml)", "Datum/Uhrzeit", "rz", "xc", "rz-ff", "xc-ff" },
				new object[] { "", "Header", "", "", "", "", "", "", "", "", "", "", "" },
				new object[] { 1, "Vorher", "Anna", new DateTime(1960, 1, 1), "W", 165, 70, 0, new DateTime(2024, 5, 1, 7, 0, 0), 520, 50, 0, 0 },
				new object[] { 2, "", "", null, "", "", 69, 0, null, 530, 51, 0, 0 },
				new object[] { 1, "Schulz", "Eva", new DateTime(1980, 1, 1), "W", 170, 60, 0, new DateTime(2024, 5, 3, 7, 0, 0), 500, 50, 0, 0 },
				new object[] { 2, "", "", null, "", "", 59, 0, null, 510, 52, 0, 0 },
				new object[] { 1, "Meier", "Jörg", new DateTime(1970, 3, 15), "M", 180, 82, 2000, new DateTime(2024, 5, 2, 7, 0, 0), 480, 55, 0, 0 },
				new object[] { 1, "Ohne", "Geburtstag", null, "W", 170, 60, 0, new DateTime(2024, 5, 2, 8, 0, 0), 500, 50, 0, 0 }
			}));

			var form = new BelvaLor.Importer.DialysisXlsImportForm(null);
			using (FormTests.answering(form, System.Windows.Forms.DialogResult.OK))
				ImportTests.ImportThrough(form, file);

			MeasureInfo measure = lastMeasureOf("Meier");
			Assert.Equal(82, measure.Gewicht);
			Assert.Equal(480, measure.RzRARB);
			// A row without a date of its own comes an hour after its own patient's row.
			Assert.Equal(new DateTime(2024, 5, 3, 8, 0, 0), lastMeasureOf("Schulz").Datum);
			// Its category is one of the tree's.
			Assert.Contains(CategoryManager.List().Cast<CategoryInfo>(), category => category.Category_PK == PatientManager.GetPatientById(measure.Patient_FK).GRUPPE_ID);
			// The bad row is among the errors the import frame shows.
			Assert.Contains("Ohne, Geburtstag", (string)form.Importer.ErrorList.Cast<object>().Single());
		}

		[Fact]
		public void ForeignWorkbookIsImported()
		{
			ExchangeTests.German();
			TestDatabase.Fresh();
			// Patients and measurements sit on two sheets joined by NP Nr., 3 here; the height is
			// in metres, 1.8.
			string file = Workbook("fremd.xls",
				("Patientenstamm", new[]
				{
					new object[] { "NP Nr.", "Name", "Vorname", "GebDat", "Straße", "Plz", "Ort", "Telefon", "Fax", "Mobil", "Email", "Geschlecht", "Gewichtslos" },
					new object[] { 3, "Meier", "Jörg", new DateTime(1970, 3, 15), "Hauptstr. 1", "12345", "Musterstadt", "", "", "", "", "Männlich", "" }
				}),
				("Messergebnis", new[]
				{
					new object[] { "NP Nr.", "Datum", "Uhrzeit", "Gewicht", "Große", "Widerstand50", "Reaktanz50" },
					// The time as the day's fraction, as a spreadsheet keeps it.
					new object[] { 3, new DateTime(2024, 5, 2), 9.5 / 24, 80, 1.8, 500, 60 }
				}));

			FremdExcelImporter importer = new FremdExcelImporter(false, file, "de-DE");
			importer.Execute();
			importer.Dispose();

			MeasureInfo measure = lastMeasureOf("Meier");
			Assert.Equal(500, measure.RzRARB);
			Assert.Equal(59.971, measure.Ffm, 3);
			Assert.Equal(new DateTime(2024, 5, 2, 9, 30, 0), measure.Datum);
		}

		[Fact]
		public void AnalysisExcelImportLeavesItsDialogUnlockedAfterAFailure()
		{
			TestDatabase.Fresh();
			// The analysis database is a copy of the shipped analysis.dat, and the setting that
			// points to it is kept in before so it can be put back.
			string analysis = ExchangeTests.TempFile("analyse.db", null, Encoding.ASCII), before = BelvaLor.Kernel.Settings.SettingsControler.Instance.Settings.AnalysisDbPathName;
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "analysis.dat"), analysis);
			BelvaLor.Kernel.Settings.SettingsControler.Instance.Settings.AnalysisDbPathName = analysis;
			// A sheet with only the columns a and b is expected to make the import fail.
			string file = Workbook("fremdformat.xls", ("Blatt", new[] { new object[] { "a", "b" }, new object[] { 1, 2 } }));
			var form = new BelvaLor.Importer.AnalyisImport.AnalysisExcelImportForm(null);
			// Taken while the dialog is open, and only its top-level controls, since form.Controls
			// is not searched recursively here.
			System.Windows.Forms.Control[] controls;
			using (FormTests.answering(form, System.Windows.Forms.DialogResult.OK))
			{
				form.Show();
				controls = form.Controls.Cast<System.Windows.Forms.Control>().ToArray();
				DialogTests.find(form, "uiDBPath").Text = file;
				DialogTests.find(form, "uxCountries").Text = "D";
				DialogTests.find(form, "uxMeterType").Text = "BIA";
				((System.Windows.Forms.Button)DialogTests.find(form, "uiStartImport")).PerformClick();
			}
			// The setting is restored before the assertion, so a failing check still leaves the
			// shared Settings as they were.
			BelvaLor.Kernel.Settings.SettingsControler.Instance.Settings.AnalysisDbPathName = before;
			Assert.All(controls, control => Assert.True(control.Enabled, control.Name));
		}

		[Fact]
		public void AddressListIsExported()
		{
			TestDatabase.Fresh();
			PatientInfo patient = BusinessLogicTests.NewPatient("Meier", SexEnum.Female);
			// ORT is set on the object after NewPatient returns, and the exporter gets that same
			// object in its collection.
			patient.ORT = "Musterstadt";
			string file = ExchangeTests.TempFile("adressen.xls", null, Encoding.ASCII);
			ExcelAddressExporter exporter = new ExcelAddressExporter(file);
			PatientsCollection patients = new PatientsCollection();
			patients.Add(patient);
			exporter.InitExport(patients);
			exporter.StartExport();

			MicrosoftExcelClient client = new MicrosoftExcelClient(file);
			client.OpenConnection();
			DataRow row = client.ReadForSpecificQuery("SELECT * FROM [list$]").Rows[0];
			// A female patient is addressed as Frau in the list sheet.
			Assert.Equal("Frau", row["Anrede"]);
			Assert.Equal("Musterstadt", row["Ort"]);
		}
	
		[Fact]
		public void AnalysisWorkbookGoesIntoTheAnalysisDatabase()
		{
			TestDatabase.Fresh();
			string analysis = ExchangeTests.TempFile("analysis.dat", null, Encoding.ASCII);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "analysis.dat"), analysis);
			// Init must succeed on the copy; the importer then writes into AnalysisMeasure with
			// country D and meter type BIA, and Reinit reloads it before the single row is read.
			Assert.True(AnalysisMeasure.Instance.Init(analysis, true));
			string file = Workbook("analyse.xls", ("Analyse", new[]
			{
				new object[] { "name", "vorname", "geschlecht", "alter", "größe", "gewicht", "rz", "xc" },
				new object[] { "Meier", "Jörg", "M", 40, 180, 80, 500, 60 }
			}));

			AnalysisDBExcelImporter importer = new AnalysisDBExcelImporter(false, "D", "BIA", file, "de-DE");
			importer.Execute();
			importer.Dispose();

			AnalysisMeasure.Instance.Reinit();
			DataRow row = AnalysisMeasure.Instance.ListMeasuresAsTable().Rows.Cast<DataRow>().Single();
			Assert.Equal(59.971, Convert.ToDouble(row["ffm"]), 3);
		}

		[Fact]
		public void DialysisListIsExportedAndImportedAgain()
		{
			ExchangeTests.German();
			TestDatabase.Fresh();
			// Two measurements of one day, before dialysis at 7:00 and after at 12:00, are
			// exported as two rows of list; sorting by Datum puts the before row first.
			MeasureInfo before = BusinessLogicTests.NewMeasure(new DateTime(2024, 5, 2, 7, 0, 0), 82, 480, 55), after = BusinessLogicTests.NewMeasure(new DateTime(2024, 5, 2, 12, 0, 0), 80, 500, 55);
			before.Dialysis_status = DialysisTypeEnum.Before;
			after.Dialysis_status = DialysisTypeEnum.After;
			BusinessLogicTests.NewPatient("Meier", SexEnum.Male, before, after);
			string file = ExchangeTests.TempFile("dialyse.xls", null, Encoding.ASCII);
			ExcelDialysisExporter exporter = new ExcelDialysisExporter(file);
			exporter.LoadExportPatients();
			exporter.StartExport();

			MicrosoftExcelClient client = new MicrosoftExcelClient(file);
			client.OpenConnection();
			DataRow[] rows = client.ReadForSpecificQuery("SELECT * FROM [list$]").Rows.Cast<DataRow>().OrderBy(row => row["Datum"]).ToArray();
			Assert.Equal("Meier", rows[0]["Name"]);
			Assert.Equal(new DateTime(2024, 5, 2, 7, 0, 0), rows[0]["Datum"]);
			// Numbers come back from the sheet as double, hence 480d.
			Assert.Equal(480d, rows[0]["Rz"]);

			// The rows' Zeitpunkt in the dialysis import's list: before and after again.
			TestDatabase.Fresh();
			// The import sheet is built from the exported rows with the dialysis import's two
			// header rows; Geschlecht is fixed to 1, filtrate and the ff columns to 0, and
			// Zeitpunkt is copied from the export.
			string list = Workbook("import.xls", ("Dialyse", new[]
			{
				new object[] { "zeitpunkt", "Name", "Vorname", "Geb.-Dat", "Geschlecht", "Größe (cm)", "Gewicht (kg)", "Filtratmenge Steps(ml)", "Datum/Uhrzeit", "rz", "xc", "rz-ff", "xc-ff" },
				new object[] { "", "Header" }
			}.Concat(rows.Select(row => new object[] { row["Zeitpunkt"], row["Name"], row["Vorname"], row["Geb-Dat"], 1, row["Groesse"], row["Gewicht"], 0, row["Datum"], row["Rz"], row["Xc"], 0, 0 })).ToArray()));
			var form = new BelvaLor.Importer.DialysisXlsImportForm(null);
			using (FormTests.answering(form, System.Windows.Forms.DialogResult.OK))
				ImportTests.ImportThrough(form, list);
			PatientInfo patient = PatientManager.List().Cast<PatientInfo>().Single();
			// Ordered by date, the imported measurements must again be Before then After, so the
			// exported Zeitpunkt values are read back as the dialysis status.
			Assert.Equal(new[] { DialysisTypeEnum.Before, DialysisTypeEnum.After }, new Measure().GetMeasurements(patient.PATIENT_ID).Cast<MeasureInfo>().OrderBy(m => m.Datum).Select(m => m.Dialysis_status).ToArray());
		}
	}
}
