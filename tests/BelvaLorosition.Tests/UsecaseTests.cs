using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelvaLor.Data.OleDb;
using BelvaLor.DataAccess;
using BelvaLor.Info;
using BelvaLor.MVC;
using BelvaLor.MVC.Usecases;
using ControlLibrary;
using ControlLibrary.Chart;
using Xunit;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// The views of BelvaLorMVCUsecases, each through its usecase as the patient screen runs it.
	/// </summary>
	public class UsecaseTests
	{
		private static T Find<T>(Control parent, string name) where T : Control
		{
			// Single throws when the name is missing or appears twice, so a renamed control fails
			// the test.
			return (T)parent.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// Three measurements 30 days apart, with the weight falling 3 kg each time. The third is
		/// the latest.
		/// </summary>
		private static PatientInfo MeasuredPatient()
		{
			TestDatabase.Fresh();
			return BusinessLogicTests.NewPatient("Muster", SexEnum.Male,
				BusinessLogicTests.NewMeasure(new DateTime(2024, 1, 1), 90, 480, 55),
				BusinessLogicTests.NewMeasure(new DateTime(2024, 1, 31), 87, 490, 56),
				BusinessLogicTests.NewMeasure(new DateTime(2024, 3, 1), 84, 500, 58));
		}

		[Fact]
		public void TrendShowsThePatientsMeasurementsAndTheirTrend()
		{
			PatientInfo patient = MeasuredPatient();
			var parent = new Panel();
			var usecase = new UsecaseLoadTrend(parent, null);
			usecase.Execute();
			// The latest measurement is chosen, so all three appear.
			usecase.LoadPatient(patient, patient.MeasureList.Cast<MeasureInfo>().OrderBy(m => m.Datum).Last(), true);

			ChartControl chart = Find<ChartControl>(parent, "chartControl1");
			Assert.Equal(3, chart.DateList.Length);
			Assert.Equal(new DateTime(2024, 1, 1).ToShortDateString(), chart.DateList[0]);
			// The weight falls by 3 kg every 30 days, so its trend line runs through the weights.
			Assert.Equal(new[] { 90.0, 87.0, 84.0 }, chart.TrendWeight.Select(w => Math.Round(w, 1)));
		}

		[Fact]
		public void TrendStopsAtTheChosenMeasurement()
		{
			PatientInfo patient = MeasuredPatient();
			var parent = new Panel();
			var usecase = new UsecaseLoadTrend(parent, null);
			usecase.Execute();
			usecase.LoadPatient(patient, patient.MeasureList.Cast<MeasureInfo>().OrderBy(m => m.Datum).ElementAt(1), true);

			// Choosing the second measurement leaves the later one out of the chart.
			Assert.Equal(2, Find<ChartControl>(parent, "chartControl1").DateList.Length);
		}

		[Fact]
		public void MeasuredParametersShowTheLastLaboratoryValues()
		{
			PatientInfo patient = MeasuredPatient();
			new MetabolicDataProvider().Create(new MetabolicInfo(patient.PATIENT_ID, new DateTime(2024, 3, 1), 95, 200, 50, 150, 90, 120, 80, 0, 0));
			var parent = new Panel();
			var usecase = new UsecaseLoadMessparameter(parent);
			usecase.Execute();
			usecase.LoadPatient(patient);

			// Shown divided by 38.67 and formatted N2 in the current culture: 200 gives 5.17, and
			// 90 below gives 5.00.
			Assert.Equal(string.Format("{0:N2}", 200 / 38.67), Find<TextBox>(parent, "uxCholesterin2").Text);
			Assert.Equal(string.Format("{0:N2}", 90 / 18.016), Find<TextBox>(parent, "uxBlutzucker2").Text);
		}

		[Fact]
		public void SegmentalViewsShowTheSampleWithoutTheSegmentalLicence()
		{
			PatientInfo patient = MeasuredPatient();
			MeasureInfo measure = patient.MeasureList.Cast<MeasureInfo>().First();
			var parent = new Panel();
			var segmental = new UsecaseLoadSegmental(parent, null);
			segmental.Execute();
			// Under the licence set by TestDatabase.Fresh, both views show their picture but no
			// segmental values.
			segmental.LoadPatient(patient, measure, 10, 20, false);
			var edemaParent = new Panel();
			var edema = new UsecaseLoadSegmentalEdema(edemaParent, null);
			edema.Execute();
			edema.LoadPatient(patient, measure);

			foreach (Control view in new[] { parent, edemaParent })
			{
				PictureControl picture = Find<PictureControl>(view, "pictureControl1");
				Assert.NotNull(picture.BackgroundImage);
				Assert.Null(picture.SegmentalValue);
			}
		}

		[Fact]
		public void AnamnesePagesShowAndKeepTheAnswers()
		{
			var parent = new Panel();
			var weight = new UsecaseLoadGewichtsentwicklung(parent);
			weight.Execute();
			var diseases = new UsecaseLoadErkrankungen(parent);
			diseases.Execute();
			var anamnese = new AnamneseInfo { Uebergewichtseit = "2010", Nachkinder = 1, Diabetes2 = 1, Herz = 0, Rheuma = 1, Psychosomatische_medikamente = "Baldrian" };
			// Both pages sit on one parent, and each reads back only its own fields into the
			// shared AnamneseInfo.
			weight.LoadAnamneseInfo(anamnese);
			diseases.LoadAnamneseInfo(anamnese);

			var read = new AnamneseInfo();
			Assert.True(weight.CompleteAnamneseInfo(read));
			Assert.True(diseases.CompleteAnamneseInfo(read));
			Assert.Equal("2010", read.Uebergewichtseit);
			Assert.Equal(1, read.Nachkinder);
			Assert.Equal(1, read.Diabetes2);
			Assert.Equal(0, read.Herz);
			Assert.Equal(1, read.Rheuma);
			Assert.Equal("Baldrian", read.Psychosomatische_medikamente);
			// Without an AnamneseInfo to fill, the page reports false.
			Assert.False(weight.CompleteAnamneseInfo(null));
			// A patient without a questionnaire sees none of the last one's answers.
			diseases.LoadAnamneseInfo(null);
			Assert.True(diseases.CompleteAnamneseInfo(read));
			Assert.Equal(0, read.Rheuma);
			// The cleared text field reads back as an empty string, not null.
			Assert.Equal("", read.Psychosomatische_medikamente);
		}

		[Fact]
		public void QuestionnairePagesAreAddedToTheirParent()
		{
			var parent = new Panel();
			new UsecaseLoadVerhaltensweise(parent).Execute();
			new UsecaseLoadVerhaltenErnaehrung(parent).Execute();
			new UsecaseLoadBewegung(parent).Execute();

			// The pages appear in the order their usecases ran.
			Assert.Equal(new[] { "ucVerhaltensweise", "ucVerhaltenErnaehrung", "ucBewegung" }, parent.Controls.Cast<Control>().Select(c => c.Name));
			Assert.All(parent.Controls.Cast<Control>(), c => Assert.Equal(DockStyle.Fill, c.Dock));
		}

		[Fact]
		public void GroupExportWritesTheWorkbookOrReportsWhatIsMissing()
		{
			PatientInfo patient = MeasuredPatient();
			string file = ExchangeTests.TempFile("gruppe.xls", null, null);
			var export = new UsecaseExportGroup();
			Exception shown = null;
			Usecase.ShowExceptionEventHandler show = ex => shown = ex;
			// OnShowException is static, so the handler is removed in the finally block.
			Usecase.OnShowException += show;
			try
			{
				export.InitExport(new PatientsCollection { patient }, file, false, false);
				export.Execute();
				Assert.Null(shown);
				Assert.True(new FileInfo(file).Length > 0);

				// Without patients, the failure goes to OnShowException instead of being thrown,
				// and no file is left at the path.
				export.InitExport((PatientsCollection)null, file, false, false);
				export.Execute();
				Assert.IsType<ArgumentNullException>(shown);
				Assert.False(File.Exists(file));
			}
			finally
			{
				Usecase.OnShowException -= show;
			}
		}
	}
}
