/*
 * Tests for imports from other programs' files and databases into the current database. Each test
 * builds its source in a temporary folder (a dBase table, CSV text, a database built from a
 * script, or a Paradox folder). It then calls TestDatabase.Fresh to set up the target, runs an
 * importer or its form, and reads the result back through the managers. Order matters: whatever is
 * written after the last Fresh call lands in the target database, so a source database must be
 * filled before the second Fresh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BelvaLor.BusinessLogic;
using BelvaLor.Core;
using BelvaLor.Exchange;
using BelvaLor.Info;
using Xunit;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// The imports from other programs' files and databases.
	/// </summary>
	public class ImportTests
	{
		/// <summary>
		/// Writes a dBase III table: fields as (name, type, length), values as text.
		/// </summary>
		public static void WriteDbf(string file, (string Name, char Type, int Length)[] fields, params string[][] records)
		{
			// BinaryWriter writes little-endian numbers, which is the byte order dBase headers
			// use.
			using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
			{
				// The extra byte is the deletion flag at the start of each record. For STAMM the
				// field lengths sum to 115, giving 116.
				short recordLength = (short)(1 + fields.Sum(f => f.Length));
				// Version byte 3 marks a dBase III table without memo file; the next three bytes
				// are the last-update date.
				writer.Write((byte)3);
				writer.Write(new byte[] { 124, 1, 1 });
				writer.Write(records.Length);
				// The header is 32 bytes, plus 32 per field descriptor, plus the 0x0D terminator.
				// Ten fields give 353.
				writer.Write((short)(33 + 32 * fields.Length));
				writer.Write(recordLength);
				// Reserved header bytes, left zero, filling the header to 32 bytes.
				writer.Write(new byte[20]);
				foreach (var field in fields)
				{
					// The array starts zeroed, so names shorter than 11 bytes end up null-padded
					// as the format expects.
					byte[] descriptor = new byte[32];
					Encoding.ASCII.GetBytes(field.Name.ToUpperInvariant()).CopyTo(descriptor, 0);
					descriptor[11] = (byte)field.Type;
					descriptor[16] = (byte)field.Length;
					writer.Write(descriptor);
				}
				// Ends the field descriptors; record data follows directly.
				writer.Write((byte)0x0D);
				foreach (string[] record in records)
				{
					// A space flags the record as not deleted.
					writer.Write((byte)' ');
					// Each value is padded or cut to its field length and encoded in code page
					// 1252, so "ö" takes one byte and the record length stays exact.
					for (int i = 0; i < fields.Length; i++)
						writer.Write(Encoding.GetEncoding(1252).GetBytes(record[i].PadRight(fields[i].Length).Substring(0, fields[i].Length)));
				}
				// End-of-file marker after the last record.
				writer.Write((byte)0x1A);
			}
		}

		/// <summary>
		/// The import of the source through its form, as the file menu starts it.
		/// </summary>
		internal static void ImportThrough(System.Windows.Forms.Form form, string source)
		{
			using (form)
			{
				form.Show();
				// The path box and start button are looked up by control name, so renaming them in
				// the form breaks these tests.
				DialogTests.find(form, "uiDBPath").Text = source;
				((System.Windows.Forms.Button)DialogTests.find(form, "uiStartImport")).PerformClick();
				// The form sets DialogResult OK only if its import finished; disposing it
				// afterwards closes it.
				Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
			}
		}

		[Fact]
		public void DBaseTablesAreImportedWithTheirMeasurements()
		{
			ExchangeTests.German();
			TestDatabase.Fresh();
			string directory = Path.GetDirectoryName(ExchangeTests.TempFile("x", null, Encoding.ASCII));
			WriteDbf(Path.Combine(directory, "STAMM.DBF"),
				new[] { ("patnr", 'N', 5), ("name", 'C', 20), ("vorname", 'C', 20), ("alter", 'N', 3), ("geburt", 'D', 8), ("geschlecht", 'C', 1), ("strasse", 'C', 20), ("ort", 'C', 20), ("erste", 'D', 8), ("kennung", 'C', 10) },
				new[] { "1", "Meier", "Jörg", "0", "19700315", "M", "Hauptstr. 1", "12345 Musterstadt", "20240502", "K1" },
				new[] { "2", "Ohne", "Datum", "0", "", "W", "", "", "", "" });
			WriteDbf(Path.Combine(directory, "MESS.DBF"),
				new[] { ("patnr", 'N', 5), ("messdat", 'D', 8), ("messzeit", 'C', 5), ("groesse_m", 'N', 5), ("gewicht_kg", 'N', 5), ("reakt", 'N', 4), ("w50", 'N', 4) },
				new[] { "1", "20240502", "09:30", "180", "805", "60", "500" });

			// Both tables sit in one folder, and the form is given that folder, not a file.
			ImportThrough(new BelvaLor.Importer.dBaseImportForm(null), directory);

			// Single means the second STAMM record, which has no birth date, must not become a
			// patient.
			PatientInfo patient = PatientManager.List().Cast<PatientInfo>().Single();
			// The postal code in front of the town is split off.
			Assert.Equal("Musterstadt", patient.ORT);
			// patnr becomes the import reference that links MESS rows to the patient.
			Assert.Equal(1, patient.IMPORT_REF);
			MeasureInfo measure = MeasureManager.GetLastMeasurement(patient.PATIENT_ID);
			// messdat and messzeit are joined into one timestamp.
			Assert.Equal(new DateTime(2024, 5, 2, 9, 30, 0), measure.Datum);
			// The stored 805 is read in tenths of a kilogram.
			Assert.Equal(80.5, measure.Gewicht);
			Assert.Equal(180, measure.Groesse);
			// The w50 column feeds RzRARB; reakt is not checked here.
			Assert.Equal(500, measure.RzRARB);
		}

		[Fact]
		public void ForeignCsvMeasurementsFindTheirPatientByImportReference()
		{
			ExchangeTests.German();
			TestDatabase.Fresh();
			string patients = ExchangeTests.TempFile("patienten.csv", "NP Nr.;Name;Vorname;Geb;Auf;;;;;;;;;Geschlecht\r\n7;Meier;;15.03.1970;01.05.2024;;;;;;;;;weiblich\r\n", Encoding.Default);
			string measures = ExchangeTests.TempFile("messungen.csv", "NP Nr.;;;Datum;Zeit;Gewicht;Groesse;Rz5;Rz50;Rz100;Xc5;Xc50;Xc100;Hand;Fuss\r\n7;;;02.05.2024;09:30;70,5;1,68;620;600;580;40;60;55;0;0\r\n", Encoding.Default);

			// Patients must be imported before measurements, since measurements find their patient
			// by the NP Nr. column.
			new FremdCsvImporter(false, patients, measures, "de-DE").Execute();

			PatientInfo patient = PatientManager.GetPatientByImportRef(7);
			// An empty first name is stored as "_".
			Assert.Equal("_", patient.VORNAME);
			Assert.Equal(SexEnum.Female, patient.GESCHLECHT);
			MeasureInfo measure = MeasureManager.GetLastMeasurement(patient.PATIENT_ID);
			Assert.Equal(600, measure.RzRARB);
			// Height given in metres with a comma decimal (1,68) is stored as 168.
			Assert.Equal(168, measure.Groesse);
		}

		[Fact]
		public void TheDemoStopsAnImportAtItsPatientLimit()
		{
			ExchangeTests.German();
			TestDatabase.Fresh();
			// With 19 patients already present, one more reaches the demo limit.
			for (int i = 0; i < 19; i++)
				BusinessLogicTests.NewPatient("Muster" + i, SexEnum.Male);
			string file = ExchangeTests.TempFile("bap.csv", "M1;1;Meier;Jörg;M;15.03.1970;123;01.05.2024;;E\r\nM2;2;Schulz;Anna;W;01.02.1980;456;02.05.2024;;E\r\n", Encoding.GetEncoding(1252));

			new BapImporter(false, file, "de-DE", Guid.Empty, false).Execute();

			// Only the first CSV row is imported; the import stops at 20 patients.
			Assert.Equal(20, PatientManager.List().Count);
			// Once at the limit, constructing another importer already throws.
			Assert.Throws<DemoException>(() => new XlbImporter(false, file, "de-DE"));
		}
	}
}

namespace BelvaLorosition.Tests
{
	public class DatabaseImportTests
	{
		[Fact]
		public void DatabaseOfThisVersionIsImportedThroughItsForm()
		{
			// Fresh returns the path of the new database, kept here as the import source.
			string source = TestDatabase.Fresh();
			BusinessLogicTests.NewPatient("Quelle", SexEnum.Female, BusinessLogicTests.NewMeasure(new DateTime(2024, 3, 1), 70, 520, 55));
			TestDatabase.Fresh();
			BusinessLogicTests.NewPatient("Ziel", SexEnum.Male);

			ImportTests.ImportThrough(new BelvaLor.Importer.BelvaLor8ImportForm(null), source);
			PatientInfo imported = PatientManager.List().Cast<PatientInfo>().Single(p => p.NAME == "Quelle");
			Assert.Equal(520, MeasureManager.GetLastMeasurement(imported.PATIENT_ID).RzRARB);
			// The target keeps its own patient and gains exactly the one imported.
			Assert.Equal(2, PatientManager.List().Count);
		}

		[Fact]
		public void BelvaLor8DatabaseIsImportedWithItsCategories()
		{
			TestDatabase.Fresh();
			string source = TestDatabase.FromScript(ExchangeTests.TempFile("belvalor.mdb", null, Encoding.ASCII), TestDatabase.Data("v8.sql"));

			using (BelvaLor8Importer importer = new BelvaLor8Importer(false, source, false, "de-DE"))
				importer.Execute();

			CategoryInfo praxis = CategoryManager.List().Cast<CategoryInfo>().Single(c => c.Name == "Praxis");
			PatientInfo patient = PatientManager.List(praxis.Category_PK).Cast<PatientInfo>().Single();
			Assert.Equal("Meier", patient.NAME);
			MeasureInfo measure = MeasureManager.GetLastMeasurement(patient.PATIENT_ID);
			Assert.Equal(new DateTime(2024, 5, 2, 9, 30, 0), measure.Datum);
			Assert.Equal(59.971, measure.Ffm, 3);
			// The import must leave out this patient from the script data.
			Assert.Null(PatientManager.GetPatientByNameBirthdate("Alt", "Anna", new DateTime(1950, 1, 1), true));
		}
	
		[Fact]
		public void ToniDatabaseIsImported()
		{
			TestDatabase.Fresh();
			string source = TestDatabase.FromScript(ExchangeTests.TempFile("toni.mdb", null, Encoding.ASCII), TestDatabase.Data("toni.sql"));

			new ToniImporter(false, source, "it-IT").Execute();

			PatientInfo patient = PatientManager.GetPatientByNameBirthdate("Rossi", "Giulia", new DateTime(1970, 3, 15), false);
			Assert.Equal(SexEnum.Female, patient.GESCHLECHT);
			MeasureInfo measure = MeasureManager.GetLastMeasurement(patient.PATIENT_ID);
			Assert.Equal(new DateTime(2024, 5, 2, 9, 30, 0), measure.Datum);
			Assert.Equal(580, measure.RzRARB);
		}

		[Fact]
		public void ParadoxFolderIsImported()
		{
			TestDatabase.Fresh();
			string folder = Path.GetDirectoryName(ExchangeTests.TempFile("x", null, Encoding.ASCII));
			// The script holds three table scripts separated by "--" lines, in the order of names.
			string[] tables = TestDatabase.Data("paradox.sql").Split(new[] { "--\n" }, StringSplitOptions.None);
			string[] names = { "Gruppe.DB", "Patient.DB", "Messung.DB" };
			for (int i = 0; i < 3; i++)
				TestDatabase.FromScript(Path.Combine(folder, names[i]), tables[i]);

			using (PdxImporter importer = new PdxImporter(false, folder, "de-DE"))
			{
				// Initialize must succeed before Execute.
				Assert.True(importer.Initialize());
				importer.Execute();
			}

			CategoryInfo sport = CategoryManager.List().Cast<CategoryInfo>().Single(c => c.Name == "Sport");
			PatientInfo patient = PatientManager.List(sport.Category_PK).Cast<PatientInfo>().Single();
			Assert.Equal(180, MeasureManager.GetLastMeasurement(patient.PATIENT_ID).Groesse);
			// The patient's stored height is taken from the imported measurement.
			Assert.Equal(180, patient.ST_GROESSE);
		}
	
		[Fact]
		public void MeasurementsOfADatabaseGoIntoTheAnalysisDatabase()
		{
			string source = TestDatabase.Fresh();
			BusinessLogicTests.NewPatient("Meier", SexEnum.Male, BusinessLogicTests.NewMeasure(new DateTime(2024, 5, 2), 80, 500, 60));
			string analysis = ExchangeTests.TempFile("analysis.dat", null, Encoding.ASCII);
			// The shipped analysis file is copied so the test writes only to its temporary copy.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "analysis.dat"), analysis);
			Assert.True(AnalysisMeasure.Instance.Init(analysis, true));

			new AnalysisDBImporter(false, null, "AT", "BIA", source, "de-DE").Execute();

			// Reinit reloads the data so the rows just written by the importer are listed.
			AnalysisMeasure.Instance.Reinit();
			System.Data.DataRow row = AnalysisMeasure.Instance.ListMeasuresAsTable().Rows.Cast<System.Data.DataRow>().Single();
			// The computed fat-free mass matches the value the BelvaLor 8 test expects.
			Assert.Equal(59.971, Convert.ToDouble(row["ffm"]), 3);
			Assert.Equal("M", row["sex"]);
			Assert.Equal("AT", row["country"]);
			Assert.Equal("BIA", row["metertype"]);
		}
	}
}
