/*
 * Exercises the data providers directly, each test starting from TestDatabase.Fresh. Patients,
 * measurements, categories, issuers, settings, questionnaires, spectral measurements and analysis
 * groups are written and read back, and TALManager texts are looked up. NewPatient stores a woman
 * born 15 March 1970 under ROOT, and most tests attach their rows to her. Several assertions fix
 * lookups that ignore case, the order rows come back in, and the rows a fresh database starts
 * with.
 */
using System;
using System.Data;
using System.Linq;
using BelvaLor.Data.OleDb;
using BelvaLor.DataAccess;
using BelvaLor.DataAccess.DataProvider;
using BelvaLor.Info;
using Xunit;

namespace BelvaLorosition.Tests
{
	public class DataProviderTests
	{
		/// <summary>
		/// ROOT is the category NewPatient files patients under and the parent of the categories
		/// created here.
		/// </summary>
		private static readonly Guid ROOT = new Guid("{4C8498D4-FB70-4F78-83C5-7DC3F64CF8C5}");
		private static readonly Guid RECYCLER = new Guid("{34C0D984-C85E-4173-89F1-616845865D80}");

		public static PatientInfo NewPatient(string name)
		{
			PatientInfo patient = new PatientInfo();
			patient.NAME = name;
			patient.VORNAME = "Anna";
			patient.GEB_DATUM = new DateTime(1970, 3, 15);
			patient.GESCHLECHT = SexEnum.Female;
			patient.GRUPPE_ID = ROOT;
			patient.PRINT_LANG = "de-DE";
			patient.PATIENT_ID = new PatientDataProvider().Create(patient);
			return patient;
		}

		[Fact]
		public void TextsComeInTheChosenLanguage()
		{
			TestDatabase.Fresh();
			new TexteDataProvider().Create(new TexteInfo { Id = "Speichern", De_de = "Speichern", En_us = "Save" });
			var talm = new TALManager.CTALManager(AppDomain.CurrentDomain.BaseDirectory, null, false);
			int translated = 0;
			talm.Del += () => translated++;

			// Texts come back in German until Sprache is set. Setting it raises Del once and
			// switches lookups to English, and an unknown id gives an empty string.
			Assert.Equal("Speichern", talm["Speichern"]);
			talm.Sprache = "en_US";
			Assert.Equal(1, translated);
			Assert.Equal("Save", talm.GetText("Speichern"));
			Assert.Equal(string.Empty, talm["Unbekannt"]);
		}

		[Fact]
		public void PatientIsWrittenFoundAndUpdated()
		{
			TestDatabase.Fresh();
			PatientDataProvider provider = new PatientDataProvider();
			Guid id = NewPatient("Muster").PATIENT_ID;

			PatientInfo read = provider.GetPatientById(id);
			Assert.Equal("Muster", read.NAME);
			Assert.Equal(new DateTime(1970, 3, 15), read.GEB_DATUM);
			Assert.Equal(SexEnum.Female, read.GESCHLECHT);
			Assert.Equal(ROOT, read.GRUPPE_ID);
			// The name lookup ignores case: "MUSTER" and "anna" find Muster, Anna.
			Assert.Equal(id, provider.GetPatientByNameBirthdate("MUSTER", "anna", new DateTime(1970, 3, 15), false).PATIENT_ID);

			read.ORT = "Musterstadt";
			// Update returns a positive count for the row written.
			Assert.True(provider.Update(read) > 0);
			Assert.Equal("Musterstadt", provider.GetPatientById(id).ORT);
			Assert.Single(provider.List(ROOT));
		}

		[Fact]
		public void MeasurementIsStoredAndTheLastOneFoundBeforeADate()
		{
			TestDatabase.Fresh();
			PatientInfo patient = NewPatient("Muster");
			MeasurementDataProvider provider = new MeasurementDataProvider();
			// Arguments after the date are dialysis, two zeros, height 170, weight, Xc 50 and Rz
			// 500; RzRARB reads back as 500.
			provider.Create(patient, new MeasureInfo(patient.PATIENT_ID, 1, new DateTime(2024, 1, 10, 9, 0, 0), DialysisTypeEnum.Without, 0, 0, 170, 70.5, 50, 500, 0, 0, 5.7));
			provider.Create(patient, new MeasureInfo(patient.PATIENT_ID, 2, new DateTime(2024, 2, 10, 9, 0, 0), DialysisTypeEnum.Without, 0, 0, 170, 69.0, 52, 510, 0, 0, 5.8));

			// Of the measurements on 10 January and 10 February, only the first lies before 1
			// February, so it is the one returned.
			MeasureInfo last = provider.GetLastMeasurement(patient.PATIENT_ID, new DateTime(2024, 2, 1));

			Assert.Equal(70.5, last.Gewicht);
			Assert.Equal(500, last.RzRARB);
			Assert.Equal(2, provider.ListIds(patient.PATIENT_ID).Length);
			Assert.Equal(2, provider.GetMeasureCount());
		}

		[Fact]
		public void CategoriesAreCreatedListedMovedAndDeleted()
		{
			TestDatabase.Fresh();
			CategoryDB categories = new CategoryDB();
			// 7 is the import reference that GetCategory2ImportReferences resolves back to this
			// category.
			Guid praxis = categories.CreateCategory("Praxis", "", ROOT, false, 7);
			Guid sub = categories.CreateCategory("Montag", "", praxis, false, 0);

			Assert.Equal(praxis, categories.GetCategory2ImportReferences(7));
			// The root's children include Papierkorb from the fresh database.
			Assert.Equal(new[] { "Papierkorb", "Praxis" }, categories.GetCategories(ROOT).Rows.Cast<DataRow>().Select(r => r["categoryname"].ToString()));

			categories.MoveCategory(sub, ROOT);
			Assert.Equal(ROOT, new CategoryInfo(categories.GetCategory(sub)).ParentCategory_FK);

			Guid patient = NewPatient("Muster").PATIENT_ID;
			new PatientDataProvider().UpdateCategory(new[] { patient }, sub);
			categories.DeleteCategory(sub);
			// Deleting marks the category with 2 in its deleted column, and its patients are no
			// longer listed under it.
			Assert.Equal(2, Convert.ToInt32(categories.GetCategory(sub)["deleted"]));
			Assert.Empty(new PatientDataProvider().List(sub));
			Assert.Equal(new[] { "Papierkorb", "Patienten", "Praxis" }, new CategoryDataProvider().List().Cast<CategoryInfo>().Select(c => c.Name));

			// A category read takes its children and locks, each lock on its own.
			CategoryInfo listed = new CategoryDataProvider().List().Cast<CategoryInfo>().First();
			listed.ChildCategories.Add(new CategoryInfo(categories.GetCategory(praxis)));
			listed.BlockEdit = true;
			// Setting BlockEdit leaves BlockDelete false, and with only the edit lock set,
			// EditState is Edit.
			Assert.False(listed.BlockDelete);
			listed.BlockDelete = false;
			listed.BlockMove = false;
			Assert.Equal(CategoryEditBlocked.Edit, listed.EditState);

			// A delete that fails is undone and reported.
			using (var connection = OleDbStaticHelper.GetInstance().GetConnection())
			{
				var command = connection.CreateCommand();
				// Dropping the Messung table makes the next delete throw, and praxis keeps 0 in
				// its deleted column.
				command.CommandText = "DROP TABLE [Messung]";
				command.ExecuteNonQuery();
			}
			Assert.ThrowsAny<Exception>(() => categories.DeleteCategory(praxis));
			Assert.Equal(0, Convert.ToInt32(categories.GetCategory(praxis)["deleted"]));
		}

		[Fact]
		public void IssuerIsCreatedAndLogsIn()
		{
			TestDatabase.Fresh();
			IssuerDataProvider provider = new IssuerDataProvider();
			uint key = provider.Create(new IssuerInfo("Berta", "geheim", 0, 1, 0));

			// The first issuer created gets key 3, and login ignores the case of the name. A wrong
			// password gives null, and the list includes the fresh database's Standard issuer.
			Assert.Equal(3u, key);
			Assert.Equal(key, provider.Login("berta", "geheim").Issuer_key);
			Assert.Null(provider.Login("Berta", "falsch"));
			Assert.Equal(new[] { "Berta", "Standard" }, provider.List().Select(i => i.Username));
		}

		[Fact]
		public void OptionIsSavedAndReadBack()
		{
			TestDatabase.Fresh();
			SettingDB settings = new SettingDB();
			// A missing setting gives the default passed in. A second SetSetting replaces the
			// first, and the key lookup ignores case.
			Assert.Equal("vorgabe", settings.GetSetting("Sprache", "vorgabe"));
			settings.SetSetting("Sprache", "de-DE");
			settings.SetSetting("Sprache", "en-US");
			Assert.Equal("en-US", settings.GetSetting("sprache", "vorgabe"));
		}

		[Fact]
		public void QuestionnairesAreSavedAndListedPerPatient()
		{
			TestDatabase.Fresh();
			Guid patient = NewPatient("Muster").PATIENT_ID;

			AnamneseDataProvider anamnese = new AnamneseDataProvider();
			anamnese.Create(new AnamneseInfo { Patient_FK = patient, Created_at = new DateTime(2024, 1, 1), Beruf = "Lehrerin", Nachkinder = 1 });
			anamnese.Create(new AnamneseInfo { Patient_FK = patient, Created_at = new DateTime(2024, 3, 1), Beruf = "Rektorin" });
			// GetLast picks the questionnaire with the latest Created_at, 1 March.
			Assert.Equal("Rektorin", anamnese.GetLast(patient).Beruf);
			Assert.Equal(2, anamnese.List(patient).Count);

			FindriskDataProvider findrisk = new FindriskDataProvider();
			uint key = findrisk.Create(new FindriskInfo(patient, new DateTime(2024, 1, 1), 1, 2, 3, 4, 0, 1, 2, 3));
			// Summary 16 is the sum of the eight answers: 1 + 2 + 3 + 4 + 0 + 1 + 2 + 3.
			Assert.Equal(16, findrisk.Get((int)key).Summary);
			Assert.Single(findrisk.List(patient));

			MetabolicDataProvider metabolic = new MetabolicDataProvider();
			metabolic.Create(new MetabolicInfo { Patient_FK = patient, Datum = new DateTime(2024, 1, 1), Hdl = 50 });
			metabolic.Create(new MetabolicInfo { Patient_FK = patient, Datum = new DateTime(2024, 5, 1), Hdl = 60 });
			// Only the January row lies before 1 April, so its Hdl of 50 is returned.
			Assert.Equal(50, metabolic.GetLastMetabolicInfo(patient, new DateTime(2024, 4, 1)).Hdl);
			Assert.Equal(2, metabolic.List(patient).Count);
		}

		[Fact]
		public void SpectralMeasurementIsStoredWithItsValues()
		{
			TestDatabase.Fresh();
			PatientInfo patient = NewPatient("Muster");
			SMeasureInfo measure = new SMeasureInfo { SmeasurePk = Guid.NewGuid(), PatientFk = patient.PATIENT_ID, SmeasureDate = new DateTime(2024, 1, 1), Height = 170, Weight = 70, MeterTypeName = "BIAImpSpektrum" };
			measure.SValues.Add(new SValueInfo { SvaluePk = Guid.NewGuid(), F = 50, Ch = 0, Rz = 500, Xc = 50 });
			measure.SValues.Add(new SValueInfo { SvaluePk = Guid.NewGuid(), F = 5, Ch = 0, Rz = 550, Xc = 30 });

			SMeasureDataProvider provider = new SMeasureDataProvider();
			provider.Create(patient, measure);
			SMeasureInfo read = provider.List(patient.PATIENT_ID).Single();

			// Values come back ordered by frequency, 5 before 50, though they were added the other
			// way round.
			Assert.Equal(new[] { 5, 50 }, read.SValues.Select(v => v.F));
			Assert.Equal(550, read.SValues[0].Rz);
		}

		[Fact]
		public void AnalysisGroupHoldsItsPatientsMeasures()
		{
			TestDatabase.Fresh();
			PatientInfo patient = NewPatient("Muster");
			Guid measure = new MeasurementDataProvider().Create(patient, new MeasureInfo(patient.PATIENT_ID, 1, new DateTime(2024, 1, 10), DialysisTypeEnum.Without, 0, 0, 170, 70.5, 50, 500, 0, 0, 5.7));
			// The category made with the flag true is the one the measure is linked to below.
			Guid group = new CategoryDB().CreateCategory("Gruppe", "", ROOT, true, 0);
			AnalysisGroupDataProvider provider = new AnalysisGroupDataProvider();
			provider.Create(new AnalysisGroupInfo { Name = "Gruppe", IsActive = true, N = 3 });

			provider.LinkMeasureToCategory(measure, group);

			// Get finds the group by name regardless of case. The linked measure is listed for the
			// category and for its patient.
			Assert.Equal(3, provider.Get("gruppe").N);
			Assert.Single(provider.List());
			Assert.Equal(new[] { measure }, provider.ListMeasures(group));
			Assert.Equal(new[] { measure }, provider.ListMeasuresByPatient(group, patient.PATIENT_ID));
		}
	}
}
