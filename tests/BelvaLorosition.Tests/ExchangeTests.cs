/*
 * Covers the exchange formats. GDT requests and HL7 admissions are parsed from files, GDT and HL7
 * results are written from a computed patient and checked field by field, and XML, BAP, XLB and
 * plain CSV files are imported into a fresh database. TempFile gives each file a new directory
 * under the temp path, so tests can reuse file names. German sets the thread culture, so dates and
 * decimals are parsed under de-DE. GDT record lengths are checked as bytes in code page 1252.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using BelvaLor.BusinessLogic;
using BelvaLor.BusinessLogic.Controller;
using BelvaLor.Exchange;
using BelvaLor.Exchange.Gdt;
using BelvaLor.Exchange.Hl7;
using BelvaLor.Info;
using Xunit;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// The text formats: GDT, HL7, XML, CSV.
	/// </summary>
	public class ExchangeTests
	{
		public static string TempFile(string name, string content, Encoding encoding)
		{
			// Each call gets a new directory, so equal names do not collide. With null content,
			// only the path is returned and the code under test creates the file.
			string directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "belvalor-test-" + Guid.NewGuid())).FullName;
			string file = Path.Combine(directory, name);
			if (content != null)
				File.WriteAllText(file, content, encoding);
			return file;
		}

		public static void German()
		{
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
		}

		/// <summary>
		/// A GDT line: three digits of length (with CRLF), four of field id, the content.
		/// </summary>
		public static string Gdt(int field, string content)
		{
			// The length counts the three digits, the field id, the content and CRLF: Gdt(8000,
			// "6302") gives "0138000" + "6302", since 3 + 4 + 4 + 2 = 13.
			return string.Format("{0:D3}{1:D4}{2}\r\n", 9 + content.Length, field, content);
		}

		[Fact]
		public void GdtRequestIsRead()
		{
			German();
			// Record type 6302 marks the request. The birth date is day, month, year, and height
			// and weight use a decimal point.
			string request = Gdt(8000, "6302") + Gdt(3000, "4711") + Gdt(3101, "Meier") + Gdt(3102, "Jörg") + Gdt(3103, "15031970")
				+ Gdt(3106, "12345 Musterstadt") + Gdt(3110, "1") + Gdt(3622, "180.90") + Gdt(3623, "72.50");

			GdtReader reader = new GdtReader(TempFile("request.gdt", request, Encoding.GetEncoding(1252)));

			Assert.True(reader.IsValid());
			Assert.Equal("4711", reader.Patientennummer);
			Assert.Equal("Jörg", reader.Vorname);
			Assert.Equal(new DateTime(1970, 3, 15), reader.Geburtsdatum);
			// Field 3106 holds postcode and town, of which the postcode is kept. "1" in 3110 reads
			// as male, and under the German culture "180.90" gives 180 cm and "72.50" gives 72.5
			// kg.
			Assert.Equal("12345", reader.Postleitzahl);
			Assert.Equal(SexEnum.Male, reader.Geschlecht);
			Assert.Equal(180, reader.GroesseCm);
			Assert.Equal(72.5, reader.GewichtKg);
			// An unknown day leaves the birth date unset and the rest is read.
			reader = new GdtReader(TempFile("request.gdt", request.Replace("15031970", "00031970"), Encoding.GetEncoding(1252)));
			Assert.Equal("Jörg", reader.Vorname);
			Assert.Equal(DateTime.MinValue, reader.Geburtsdatum);
		}

		[Fact]
		public void OnlyAnExaminationRequestIsAGdtRequest()
		{
			// Record type 6301 is not accepted as a request.
			Assert.False(new GdtReader(TempFile("other.gdt", Gdt(8000, "6301") + Gdt(3000, "4711"), Encoding.ASCII)).IsValid());
		}

		[Fact]
		public void GdtResultRecordsHoldTheirLengthAndTheFileItsSize()
		{
			TestDatabase.Fresh();
			PatientInfo patient = BusinessLogicTests.NewPatient("Meier", SexEnum.Male, BusinessLogicTests.NewMeasure(new DateTime(2024, 5, 2), 80, 500, 60));
			// GdtImportReference is the patient number written to field 3000.
			patient.GdtImportReference = "4711";
			string file = TempFile("result.gdt", null, Encoding.ASCII);

			GdtExporter exporter = new GdtExporter(file);
			exporter.LoadExportPatientWithMeasure(patient, MeasureManager.GetLastMeasurement(patient.PATIENT_ID), "report.pdf");
			exporter.StartExport();

			byte[] bytes = File.ReadAllBytes(file);
			string[] lines = Encoding.GetEncoding(1252).GetString(bytes).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string line in lines)
				Assert.Equal(int.Parse(line.Substring(0, 3)), Encoding.GetEncoding(1252).GetByteCount(line) + 2);
			// The first record is length 13, field 8000, record type 6310. The second record's
			// content from position 7 is the file size in bytes.
			Assert.Equal("01380006310", lines[0]);
			Assert.Equal(bytes.Length, int.Parse(lines[1].Substring(7)));
			Assert.Contains("0133000" + "4711", lines);
			// Fat mass appears as 8410 "FM", followed by 8420 with 20.029 rounded to "20.03" with
			// a point.
			Assert.Contains("0118410FM", lines);
			Assert.Contains("014842020.03", lines);
		}

		[Fact]
		public void GdtListExportWritesEveryPatient()
		{
			TestDatabase.Fresh();
			BusinessLogicTests.NewPatient("Meier", SexEnum.Male);
			BusinessLogicTests.NewPatient("Schulz", SexEnum.Female);
			string file = TempFile("list", null, Encoding.ASCII);

			GdtExporter exporter = new GdtExporter(file);
			exporter.LoadExportPatients();
			exporter.StartExport();

			// The list export writes to the given name with ".001" appended, using record type
			// 6301 and one 3101 surname per patient ("0143101Meier": 9 + 5 = 14).
			string text = File.ReadAllText(file + ".001", Encoding.GetEncoding(1252));
			Assert.StartsWith("01380006301", text);
			Assert.Contains("0143101Meier", text);
			Assert.Contains("0153101Schulz", text);
			Assert.Equal(text.Length, int.Parse(text.Split(new[] { "\r\n" }, StringSplitOptions.None)[1].Substring(7)));
		}

		[Fact]
		public void Hl7AdmissionIsRead()
		{
			// MSH field 9 names ADT^A01, PID gives number, name, birth date, sex and address, PV1
			// field 19 gives the case number, and OBX gives the height.
			string message = "MSH|^~\\&|KIS|Klinik|BELVALOR|Station|20240502101500||ADT^A01|1|P|2.5\r"
				+ "PID|1|4711|||Meier^Jörg||19700315|M|||Hauptstr. 1^^Musterstadt^^12345^DEU\r"
				+ "PV1|1|I|Station||||^Doktor^17^^^Dr.||||||||||||F-99\r"
				+ "OBX|1|NM|HEIGHT||181|cm\r";

			// The message's BELVALOR matches "belvalor", so the receiver check ignores case.
			Hl7Reader reader = new Hl7Reader(TempFile("adt.hl7", message, Encoding.UTF8), "belvalor", BelvaLor.Kernel.Settings.Hl7FileEncoding.UTF8);

			Assert.True(reader.IsValid());
			Assert.Equal("4711", reader.Patientennummer);
			Assert.Equal("Jörg", reader.Vorname);
			Assert.Equal(new DateTime(1970, 3, 15), reader.Geburtsdatum);
			// Address components run street, empty, town, empty, postcode, country. Town and
			// country come from the third and sixth.
			Assert.Equal("Musterstadt", reader.Wohnort);
			Assert.Equal("DEU", reader.Land);
			Assert.Equal("F-99", reader.Fallnummer);
			Assert.Equal(181, reader.GroesseCm);
			// A result message, ORU^R01, is not an admission, so the reader rejects it.
			Assert.False(new Hl7Reader(TempFile("adt.hl7", message.Replace("ADT^A01", "ORU^R01"), Encoding.UTF8), "BELVALOR", BelvaLor.Kernel.Settings.Hl7FileEncoding.UTF8).IsValid());
			// HL7 2.4 and later name the message structure too, and may leave out the trailing empty fields.
			reader = new Hl7Reader(TempFile("adt.hl7", message.Replace("ADT^A01", "ADT^A01^ADT_A01").Replace("|M|||Hauptstr. 1^^Musterstadt^^12345^DEU", "|M"), Encoding.UTF8), "belvalor", BelvaLor.Kernel.Settings.Hl7FileEncoding.UTF8);
			Assert.True(reader.IsValid());
			Assert.Equal("Jörg", reader.Vorname);
			Assert.Equal(SexEnum.Male, reader.Geschlecht);
			// An unknown sex is no male patient: the admission lacks a required field.
			Assert.False(new Hl7Reader(TempFile("adt.hl7", message.Replace("|19700315|M|", "|19700315|U|"), Encoding.UTF8), "belvalor", BelvaLor.Kernel.Settings.Hl7FileEncoding.UTF8).IsValid());
		}

		[Fact]
		public void XmlSavesAPatientWithMeasurementsAndReadsItBack()
		{
			German();
			TestDatabase.Fresh();
			PatientInfo patient = BusinessLogicTests.NewPatient("Meier", SexEnum.Female, BusinessLogicTests.NewMeasure(new DateTime(2024, 5, 2, 9, 30, 0), 70, 600, 60));
			// Reading the patient again gives the measurements as the database holds them.
			patient = PatientManager.GetPatientById(patient.PATIENT_ID);
			string file = TempFile("patient.xml", null, Encoding.UTF8);
			// Written where the month comes first, read back day first all the same.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			Assert.True(new XmlWorker(false, file, "de-DE").SavePatient(patient));

			German();
			TestDatabase.Fresh();
			Assert.True(new XmlWorker(false, file, "de-DE").ReadPatient(2));

			// The first name Max and birth date come from BusinessLogicTests.NewPatient.
			PatientInfo read = PatientManager.GetPatientByNameBirthdate("Meier", "Max", new DateTime(1980, 6, 1), false);
			Assert.Equal(SexEnum.Female, read.GESCHLECHT);
			MeasureInfo measure = MeasureManager.GetLastMeasurement(read.PATIENT_ID);
			Assert.Equal(new DateTime(2024, 5, 2, 9, 30, 0), measure.Datum);
			Assert.Equal(600, measure.RzRARB);
			Assert.Equal(70, measure.Gewicht);
			Assert.Equal(Recalculation.FORMULA_KUSHNER_KYLE, measure.Calc);

			// The caller's choice of formula is the one the read measurements are computed with.
			TestDatabase.Fresh();
			// With the first argument true, the read measurement is recomputed with the Sun
			// equations instead of Kushner and Kyle.
			Assert.True(new XmlWorker(true, file, "de-DE").ReadPatient(2));
			read = PatientManager.GetPatientByNameBirthdate("Meier", "Max", new DateTime(1980, 6, 1), false);
			Assert.Equal(Recalculation.FORMULA_SUN, MeasureManager.GetLastMeasurement(read.PATIENT_ID).Calc);
		}

		[Fact]
		public void BapListAddsPatientsOnceAndFindsThemAgain()
		{
			German();
			TestDatabase.Fresh();
			string file = TempFile("bap.csv", "M1;1;Meier;Jörg;M;15.03.1970;123;01.05.2024;;E\r\n\"M2\";2;Schulz;Anna;W;01.02.1980;456;02.05.2024;;E\r\n", Encoding.GetEncoding(1252));

			// Importing the same file twice still leaves one patient per line. The quoted
			// matchcode "M2" is stored without quotes, and W reads as female.
			new BapImporter(false, file, "de-DE", Guid.Empty, false).Execute();
			new BapImporter(false, file, "de-DE", Guid.Empty, false).Execute();

			PatientsCollection patients = PatientManager.List();
			Assert.Equal(new[] { "Meier", "Schulz" }, patients.Cast<PatientInfo>().Select(p => p.NAME).OrderBy(n => n));
			Assert.Equal("M2", patients.Cast<PatientInfo>().Single(p => p.NAME == "Schulz").Matchcode);
			Assert.Equal(SexEnum.Female, patients.Cast<PatientInfo>().Single(p => p.NAME == "Schulz").GESCHLECHT);
		}

		[Fact]
		public void XlbMeasurementsAreImportedAndComputed()
		{
			German();
			TestDatabase.Fresh();
			// A code page 850 file with a decimal comma in the weight. The second row, dated
			// 00.00.0000, yields no patient.
			string file = TempFile("mess.xlb", "Name;Vorname;Alter;Geschlecht;Groesse;Gewicht;Datum;Zeit;Rz;Xc\r\nMeier;Jörg;44;M;180;80,0;02.05.2024;09:30;500;60\r\nLeer;Satz;44;M;180;80;00.00.0000;00:00;500;60\r\n", Encoding.GetEncoding(850));

			new XlbImporter(false, file, "de-DE").Execute();

			PatientInfo patient = PatientManager.List().Cast<PatientInfo>().Single();
			MeasureInfo measure = MeasureManager.GetLastMeasurement(patient.PATIENT_ID);
			Assert.Equal(new DateTime(2024, 5, 2, 9, 30, 0), measure.Datum);
			// 59.971 is the Kyle fat-free mass for the same 180 cm, 80 kg, 500 and 60 inputs.
			Assert.Equal(59.971, measure.Ffm, 3);
		}
	}
}

namespace BelvaLorosition.Tests
{
	public class CsvTests
	{
		[Fact]
		public void QuotesAreTrimmedAndTheHeaderSkipped()
		{
			TestDatabase.Fresh();
			string file = ExchangeTests.TempFile("liste.csv", "Name;Vorname;Ort\r\n\"Meier\";Jörg;\"Bonn\"\r\n\r\nSchulz;\"An;na\";Berlin;Rest\r\n", Encoding.UTF8);
			System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
			// The delegate receives the one-based line number and the fields for the three named
			// columns.
			CsvImporter importer = new CsvImporter((line, category, fields) => lines.Add(line + ":" + string.Join("|", fields)), "Name", "Vorname", "Ort");
			importer.Encoding = Encoding.UTF8;

			importer.Read(file, false, Guid.Empty);

			Assert.Equal(new[] { "2:Meier|Jörg|Bonn", "4:Schulz|An|na" }, lines);
			// For this four-line file, GetLinesCount gives 3 with the flag false and 4 with it
			// true.
			Assert.Equal(3, importer.GetLinesCount(file, false));
			Assert.Equal(4, importer.GetLinesCount(file, true));
		}
	}
}

namespace BelvaLorosition.Tests
{
	public class Hl7WriterTests
	{
		/// <summary>
		/// Stores a computed male patient and sets the HL7 patient id written to PID.
		/// </summary>
		private static PatientInfo patient()
		{
			TestDatabase.Fresh();
			PatientInfo patient = BusinessLogicTests.NewPatient("Meier", SexEnum.Male, BusinessLogicTests.NewMeasure(new DateTime(2024, 5, 2, 9, 30, 0), 80, 500, 60));
			patient.Hl7PatientID = "4711";
			return patient;
		}

		[Fact]
		public void ResultMessageHoldsTheResults()
		{
			PatientInfo meier = patient();
			string file = ExchangeTests.TempFile("result.hl7", null, Encoding.ASCII);
			Hl7Writer writer = new Hl7Writer(file, "20240502093000", false);
			writer.LoadHl7HeaderData("8.1", "GALTARA", "BIA", "CLINIC", "EDV1");
			writer.LoadExportPatientWithMeasure(meier, MeasureManager.GetLastMeasurement(meier.PATIENT_ID), "/tmp/report.pdf", "F-99", BelvaLor.Kernel.Settings.Hl7FileEncoding.UTF8);
			writer.StartExport();

			// Segments end in a carriage return. In MSH the separator itself is field 1, so after
			// splitting on '|', index 8 is MSH-9; in the other segments, index n is field n.
			string[] segments = File.ReadAllText(file).Split(new[] { '\r' }, StringSplitOptions.RemoveEmptyEntries);
			Assert.StartsWith("MSH|^~\\&|GALTARA|BIA|CLINIC|EDV1|", segments[0]);
			Assert.Equal("ORU^R01", segments[0].Split('|')[8]);
			Assert.Equal("4711", segments[1].Split('|')[2]);
			Assert.Equal("F-99", segments[2].Split('|')[19]);
			// Observation 8 carries the fat mass 20.029 rounded to 20.0 kg, and no BCM observation
			// is written.
			Assert.Contains("OBX|8|NM|FM^Fettmasse||20.0|kg|||||F", segments);
			Assert.DoesNotContain(segments, s => s.Contains("BCM"));
			// The last segment refers to the report by its path.
			Assert.EndsWith("RP|REPORT^Bericht||/tmp/report.pdf||||||F", segments.Last());
		}

		[Fact]
		public void DocumentMessageHoldsTheReport()
		{
			PatientInfo meier = patient();
			string pdf = ExchangeTests.TempFile("report.pdf", "%PDF-1.4", Encoding.ASCII);
			string file = ExchangeTests.TempFile("document.hl7", null, Encoding.ASCII);
			// The document export writes MDM^T02 with TXA as the fifth segment, and the next
			// segment embeds the report's bytes in Base64. The ANSI choice is read back with code
			// page 1252.
			Hl7WriterForMdm writer = new Hl7WriterForMdm(file, "20240502093000", true);
			writer.LoadHl7HeaderData("8.1", "GALTARA", "BIA", "CLINIC", "EDV1");
			writer.LoadExportPatientWithMeasure(meier, MeasureManager.GetLastMeasurement(meier.PATIENT_ID), pdf, "F-99", BelvaLor.Kernel.Settings.Hl7FileEncoding.ANSI, BelvaLor.Kernel.Settings.Hl7Exporttype.MDM);
			writer.StartExport();

			string[] segments = File.ReadAllText(file, Encoding.GetEncoding(1252)).Split(new[] { '\r' }, StringSplitOptions.RemoveEmptyEntries);
			Assert.Equal("MDM^T02", segments[0].Split('|')[8]);
			Assert.StartsWith("TXA|1|BIA|AP|20240502093000", segments[4]);
			Assert.EndsWith("^application^pdf^Base64^" + Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4")) + "||||||F", segments[5]);
		}
	}
}
