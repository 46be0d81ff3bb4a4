/*
 * Exercises the business layer against a freshly reset database. Patients and measurements are
 * built through NewPatient and NewMeasure, which compute body composition before storing. Each
 * test then reads the results back through managers, caches, statistics, categories and issuers.
 * FormulaTests checks each equation on one worked subject without touching the database, and
 * PlausibilityTests checks the range and proportion rules that raise PlausibilityException. Tests
 * that store data call TestDatabase.Fresh first, because the counts, keys and lists asserted below
 * assume a store holding only the rows it starts with.
 */
using System;
using System.Linq;
using BelvaLor.BusinessLogic;
using BelvaLor.BusinessLogic.Calculation;
using BelvaLor.BusinessLogic.Controller;
using BelvaLor.Controler;
using BelvaLor.Core;
using BelvaLor.Info;
using Xunit;

namespace BelvaLorosition.Tests
{
	public class BusinessLogicTests
	{
		/// <summary>
		/// Builds a patient born 1 June 1980 in the root category with the given measurements. It
		/// recalculates them before Create so the stored rows carry computed values, then keeps the
		/// key Create returns as PATIENT_ID.
		/// </summary>
		public static PatientInfo NewPatient(string name, SexEnum sex, params MeasureInfo[] measures)
		{
			PatientInfo patient = new PatientInfo { NAME = name, VORNAME = "Max", GEB_DATUM = new DateTime(1980, 6, 1), GESCHLECHT = sex, GRUPPE_ID = Category.ROOT_PK, PRINT_LANG = "de-DE" };
			foreach (MeasureInfo measure in measures)
				patient.MeasureList.Add(measure);
			Recalculation.Recalculate(patient, false);
			patient.PATIENT_ID = new PatientManager().Create(patient);
			return patient;
		}

		/// <summary>
		/// Makes a 180 cm measurement without dialysis, calling TestLicence.Demo first on each
		/// call. The MeasureInfo constructor takes reactance before resistance, so xc and rz are
		/// passed in that order, the reverse of this method's parameters.
		/// </summary>
		public static MeasureInfo NewMeasure(DateTime date, double weight, int rz, int xc)
		{
			TestLicence.Demo();
			return new MeasureInfo(Guid.Empty, 1, date, DialysisTypeEnum.Without, 0, 0, 180, weight, xc, rz, 0, 0, 0);
		}

		[Fact]
		public void PatientIsCreatedFoundAndUpdated()
		{
			TestDatabase.Fresh();
			PatientInfo patient = NewPatient("Muster", SexEnum.Male);

			// The patient is found again by surname, first name and birth date, and after the
			// update both the database read and the reloaded cache show the new town.
			Assert.Equal(patient.PATIENT_ID, PatientManager.GetPatientByNameBirthdate("Muster", "Max", new DateTime(1980, 6, 1), false).PATIENT_ID);
			patient.ORT = "Musterstadt";
			new PatientManager().Update(patient);
			Assert.Equal("Musterstadt", PatientManager.GetPatientById(patient.PATIENT_ID).ORT);
			// The cache is reloaded before it is read, so it reflects the row just updated.
			CacheController.ReloadCache();
			Assert.Equal("Musterstadt", CacheController.PatientCache.Get(patient.PATIENT_ID).ORT);
		}

		[Fact]
		public void MeasurementResultsAreComputedAndStored()
		{
			TestDatabase.Fresh();
			PatientInfo patient = NewPatient("Muster", SexEnum.Male, NewMeasure(new DateTime(2024, 5, 2), 80, 500, 60));

			MeasureInfo stored = MeasureManager.GetLastMeasurement(patient.PATIENT_ID);

			// Born 1 June 1980 and measured 2 May 2024, a month before the birthday, the patient
			// is 43, not 44.
			Assert.Equal(43, stored.Age);
			Assert.Equal(6.843, stored.PaRARB, 3);
			Assert.Equal(45.500, stored.Tbw, 3);
			// Fm is the weight less the fat-free mass: 80 − 59.971 = 20.029. Tbw and Ffm match the
			// Kushner and Kyle values in FormulaTests.
			Assert.Equal(59.971, stored.Ffm, 3);
			Assert.Equal(20.029, stored.Fm, 3);
			Assert.Equal(20.6, stored.Ecw, 3);
			// Bcm is derived from total and extracellular water: (45.4998 − 20.6) / 0.7 ≈ 35.571.
			Assert.Equal((45.4998 - 20.6) / 0.7, stored.Bcm, 3);
			Assert.Equal(Recalculation.FORMULA_KUSHNER_KYLE, stored.Calc);
		}

		[Fact]
		public void MeasurementsReadCarryTheirDifferencesAndMuscleMass()
		{
			TestDatabase.Fresh();
			PatientInfo patient = NewPatient("Verlauf", SexEnum.Male, NewMeasure(new DateTime(2024, 1, 10, 9, 0, 0), 84, 480, 52),
				NewMeasure(new DateTime(2024, 3, 10, 9, 0, 0), 80, 470, 55), NewMeasure(new DateTime(2024, 3, 20, 8, 0, 0), 81, 500, 60));

			// Sorting by date makes indexes 0, 1 and 2 run oldest to newest. The patient's mean
			// phase angle must equal the average over these reads.
			MeasureInfo[] read = new Measure().GetMeasurements(patient.PATIENT_ID).Cast<MeasureInfo>().OrderBy(m => m.Datum).ToArray();
			Assert.Equal(read.Average(m => m.PaRARB), PatientManager.GetPatientById(patient.PATIENT_ID).MeasureList.MeanPa, 6);

			MeasureInfo last = read[2];
			// The first measurement has nothing to compare with, so both of its weight differences
			// are 0.
			Assert.Equal(new[] { 0d, 0d }, new[] { read[0].Dfgewicht, read[0].Dlgewicht });
			// Df values compare with the first measurement and Dl values with the previous one: 81
			// − 84 = −3 and 81 − 80 = 1.
			Assert.Equal(new[] { -3d, 1d }, new[] { last.Dfgewicht, last.Dlgewicht });
			// 70 and 10 match the calendar dates, 21 + 29 + 20 days from 10 January to 20 March
			// 2024, even though each span is an hour short of whole days by the clock.
			Assert.Equal(new[] { 70d, 10d }, new[] { last.Dftage, last.Dltage });
			Assert.Equal(last.Ffm - read[0].Ffm, last.Dfffm, 6);
			Assert.Equal(last.Fm_std - read[1].Fm_std, last.Dlfm_std, 6);
			// No column keeps the appendicular muscle mass: it comes with the measurement read.
			Assert.Equal(BiaCalc.GetAsmmSergi(SexEnum.Male, 180, 81, 500, 60), last.ASMM, 6);
		}

		[Fact]
		public void RecalculationStoresTheFormulaInForce()
		{
			TestDatabase.Fresh();
			PatientInfo patient = NewPatient("Muster", SexEnum.Male, NewMeasure(new DateTime(2024, 5, 2), 80, 500, 60));
			// Start(true) recalculates this one patient with the Sun equations. The event fires
			// once, and the stored Tbw and Ffm equal GetTbwSun and GetFfmSun in FormulaTests.
			Recalculation recalculation = new Recalculation(patient.PATIENT_ID);
			int recalculated = 0;
			recalculation.OnPatientRecalculated += (sender, e) => recalculated++;

			recalculation.Start(true);

			MeasureInfo stored = MeasureManager.GetLastMeasurement(patient.PATIENT_ID);
			Assert.Equal(1, recalculated);
			Assert.Equal(Recalculation.FORMULA_SUN, stored.Calc);
			Assert.Equal(44.378, stored.Tbw, 3);
			Assert.Equal(60.032, stored.Ffm, 3);
		}

		[Fact]
		public void CategoriesAreListedAndAPatientMoved()
		{
			TestDatabase.Fresh();
			// Creates a category under the root with import reference 3, which
			// GetCategory2ImportReferences resolves back to it.
			Guid praxis = Category.ImportCategory("Praxis", "", Category.ROOT_PK, 3);
			PatientInfo patient = NewPatient("Muster", SexEnum.Female);

			patient.GRUPPE_ID = praxis;
			new PatientManager().Update(patient);

			// Besides the new category, the list holds Papierkorb, which the fresh database brings
			// along. Moving the only patient leaves the root empty.
			Assert.Equal(new[] { "Papierkorb", "Praxis" }, CategoryManager.List().Cast<CategoryInfo>().Select(c => c.Name));
			Assert.Equal(praxis, Category.GetCategory2ImportReferences(3));
			Assert.Single(PatientManager.List(praxis));
			Assert.Empty(PatientManager.List(Category.ROOT_PK));
		}

		[Fact]
		public void StatisticsOfAYear()
		{
			TestDatabase.Fresh();
			// Muster has one measurement in December 2023 and two in 2024, and Probe has one in
			// 2024.
			NewPatient("Muster", SexEnum.Male, NewMeasure(new DateTime(2023, 12, 1), 90, 480, 55), NewMeasure(new DateTime(2024, 1, 5), 88, 490, 56), NewMeasure(new DateTime(2024, 3, 5), 84, 500, 60));
			NewPatient("Probe", SexEnum.Female, NewMeasure(new DateTime(2024, 3, 7), 70, 600, 60));

			Statistics statistics = new Statistics(null);
			statistics.GetStatisticsForYear(2024);

			// Measures counts all four measurements, including the 2023 one, while ListByYear has
			// one row per year measured.
			Assert.Equal(4, statistics.Measures);
			Assert.Equal(new[] { "2023", "2024" }, statistics.ListByYear.Cast<string[]>().Select(y => y[0]));
			Assert.Equal("2", statistics.ListByYear.Cast<string[]>().Last()[3]);
			Assert.Equal(2, statistics.Counter.Both);
			// The male mean weight change takes only the 2024 measurements: 84 − 88 = −4, whereas
			// counting December 2023 would give −6. Probe's single measurement gives no change, so
			// there is no female maximum loss.
			Assert.Equal(-4, statistics.MeanWeight.Male.Value, 6);
			Assert.Equal("Muster, Max", statistics.MaxAbnahmeWeightMale.Name);
			Assert.Null(statistics.MaxAbnahmeWeightFemale);
		}

		[Fact]
		public void IssuerLogsInAndTheDefaultIssuerTakesOver()
		{
			TestDatabase.Fresh();
			IssuerManager issuers = new IssuerManager();
			// Once issuer management is disabled, the same name and password no longer log in, and
			// ChangeToDefaultIssuer sets the application issuer to key 2.
			uint key = issuers.Create(new IssuerInfo("Berta", "geheim", 0, 1, 0));

			Assert.Equal(key, issuers.Login("Berta", "geheim").Issuer_key);
			Assert.True(issuers.DisableIssuerManagement());
			Assert.Null(issuers.Login("Berta", "geheim"));
			IssuerController.ChangeToDefaultIssuer();
			Assert.Equal(2u, ApplicationControler.ApplicationSettings.Issuer.Issuer_key);
		}

		[Fact]
		public void TheDemoAllowsTwentyPatients()
		{
			TestDatabase.Fresh();
			// Twenty patients are accepted in demo mode. The twenty-first throws DemoException,
			// which reports the limit of 20.
			for (int i = 0; i < 20; i++)
				NewPatient("Muster" + i, SexEnum.Male);

			DemoException demo = Assert.Throws<DemoException>(() => NewPatient("Zuviel", SexEnum.Male));
			Assert.Equal(20, demo.MaxPatientCount);
		}
	}

	/// <summary>
	/// Each equation against a worked example: a man of 40, 180 cm, 80 kg, R 500 Ohm, Xc 60 Ohm
	/// (H²/R = 64.8, H²/Xc = 540).
	/// </summary>
	public class FormulaTests
	{
		[Fact]
		public void PublishedEquationsGiveTheWorkedExample()
		{
			// 6.8428 is atan(60 / 500) in degrees, and 24.6914 is 80 / 1.8². The Kushner and Kyle
			// results differ by sex for the same input.
			Assert.Equal(6.8428, BiaCalc.GetPa(500, 60), 4);
			Assert.Equal(24.6914, BiaCalc.GetBmi(180, 80), 4);
			Assert.Equal(45.4998, BiaCalc.GetTbwKushner(SexEnum.Male, 180, 80, 500), 4);
			Assert.Equal(41.4686, BiaCalc.GetTbwKushner(SexEnum.Female, 180, 80, 500), 4);
			Assert.Equal(44.3782, BiaCalc.GetTbwSun(SexEnum.Male, 180, 80, 500), 4);
			Assert.Equal(60.0316, BiaCalc.GetFfmSun(SexEnum.Male, 180, 80, 500), 4);
			Assert.Equal(59.9714, BiaCalc.GetFfmKyle(SexEnum.Male, 180, 80, 500, 60), 4);
			Assert.Equal(55.7424, BiaCalc.GetFfmKyle(SexEnum.Female, 180, 80, 500, 60), 4);
			Assert.Equal(20.6, BiaCalc.GetEcwSergi(SexEnum.Male, 180, 80, 500, 60), 4);
			Assert.Equal(32.0718, BiaCalc.GetSmmJanssen(SexEnum.Male, 180, 500, 40), 4);
			Assert.Equal(23.5696, BiaCalc.GetAsmmSergi(SexEnum.Male, 180, 80, 500, 60), 4);
			// GetBmr takes the Kyle fat-free mass computed above, 59.9714 kg.
			Assert.Equal(1819.3708, BiaCalc.GetBmr(59.9714), 4);
		}

		[Fact]
		public void HealthyFatRangeGivesTheTargetAndMaximumWeight()
		{
			// Fat percentage limits depend on sex and age: a man of 40 has a minimum of 11 %, and
			// a woman of 70 a maximum of 36 %.
			Assert.Equal(11, Utils.GetMinFmPercent(SexEnum.Male, 40));
			Assert.Equal(36, Utils.GetMaxFmPercent(SexEnum.Female, 70));
			// The target weight keeps the Kyle fat-free mass at 16.5 % fat: 59.9714 / 0.835 ≈
			// 71.82 kg.
			Assert.Equal(59.9714 / (1 - 0.165), Utils.GetZielWeight(40, SexEnum.Male, 180, 80, 500, 60, false), 4);
			// With the flag false, the maximum weight is a BMI of 26 at 1.8 m, 84.24 kg. With it
			// true, the given 22 is used as the BMI, giving 71.28 kg.
			Assert.Equal(26 * 1.8 * 1.8, Utils.GetMaxGew(null, SexEnum.Male, 40, 180, 0, false), 6);
			Assert.Equal(22 * 1.8 * 1.8, Utils.GetMaxGew(null, SexEnum.Male, 40, 180, 22, true), 6);
		}

		[Fact]
		public void NoResistanceGivesOnlyTheBmi()
		{
			// A resistance and reactance of 0 still yield the BMI, 81 / 1.8² = 25.0, but no
			// fat-free mass.
			MeasureInfo measure = BusinessLogicTests.NewMeasure(new DateTime(2024, 5, 2), 81, 0, 0);
			Recalculation.Recalculate(new PatientInfo { GESCHLECHT = SexEnum.Male, GEB_DATUM = new DateTime(1980, 6, 1) }, measure, false);
			Assert.Equal(25.0, measure.Bmi, 6);
			Assert.Equal(0, measure.Ffm);
		}
	}

	public class PlausibilityTests
	{
		/// <summary>
		/// Heights of 40 and 251 fall outside the limits 50 to 250. The exception names the field,
		/// the side crossed and the limit as text.
		/// </summary>
		[Theory]
		[InlineData(40, PlausibilityErrorTypeEnum.toLow, "50")]
		[InlineData(251, PlausibilityErrorTypeEnum.toHigh, "250")]
		public void HeightOutsideItsLimits(double height, PlausibilityErrorTypeEnum error, string limit)
		{
			PlausibilityException ex = Assert.Throws<PlausibilityException>(() => PlausibilityChecker.CheckHeight(height));
			Assert.Equal(PlausibilityFieldsEnum.Height, ex.InvalidField);
			Assert.Equal(error, ex.BoundError);
			Assert.Equal(limit, ex.ValueLimit);
		}

		[Fact]
		public void ResistanceAndReactanceRules()
		{
			// A zero pair passes on a channel that is not required but fails as empty on a
			// required one. Xc 300 against Rz 500 fails on Xc, and 1400 against 10 fails as a
			// proportion on the channel checked.
			PlausibilityChecker.CheckRzXcPlausibility(0, 0, Channel.RALA, false);
			PlausibilityChecker.CheckRzXcPlausibility(500, 60, Channel.RARB, true);
			Assert.Equal(PlausibilityErrorTypeEnum.empty, Assert.Throws<PlausibilityException>(() => PlausibilityChecker.CheckRzXcPlausibility(0, 0, Channel.RARB, true)).BoundError);
			Assert.Equal(PlausibilityFieldsEnum.Xc, Assert.Throws<PlausibilityException>(() => PlausibilityChecker.CheckRzXcPlausibility(500, 300, Channel.RARB, true)).InvalidField);
			PlausibilityException proportion = Assert.Throws<PlausibilityException>(() => PlausibilityChecker.CheckRzXcPlausibility(1400, 10, Channel.RBLB, false));
			Assert.Equal(PlausibilityErrorTypeEnum.proportion, proportion.BoundError);
			Assert.Equal(Channel.RBLB, proportion.InvalidChannel);
		}

		[Fact]
		public void AnOmittedTargetWeightPasses()
		{
			// 0 stands for an omitted target weight and passes, while 5 kg fails.
			PlausibilityChecker.CheckTargetWeight(0);
			Assert.Equal(PlausibilityErrorTypeEnum.targetweight, Assert.Throws<PlausibilityException>(() => PlausibilityChecker.CheckTargetWeight(5)).BoundError);
		}
	
		[Fact]
		public void RxFactorsAreStandardDeviationScoresOfTheNomogram()
		{
			TestDatabase.Fresh();
			MeasureInfo measure = BusinessLogicTests.NewMeasure(new DateTime(2024, 5, 2), 80, 360, 45);
			// The first vector holds the nomogram's means of resistance and reactance per height,
			// (300, 30); the second holds their standard deviations, (40, 5).
			var nomogram = new NomogramInfo(new Vector(300, 30), new Vector(40, 5), new Vector(), new Vector(), new Vector(), 0);
			double r = 0, x = 0;

			// At 180 cm the measurement gives R/H = 360 / 1.8 = 200 and Xc/H = 45 / 1.8 = 25. The
			// scores are therefore (200 − 300) / 40 = −2.5 and (25 − 30) / 5 = −1.0.
			RXFactor.Instance.CalcRXFactor(nomogram, measure, ref r, ref x);
			Assert.Equal(-2.5, r, 6);
			Assert.Equal(-1.0, x, 6);
			PatientInfo patient = new PatientInfo { GESCHLECHT = SexEnum.Male };
			// The patient overload throws ArgumentNullException for a patient carrying only a sex.
			Assert.Throws<ArgumentNullException>(() => RXFactor.Instance.CalcRXFactor(patient, measure, ref r, ref x));
		}
	}
}
