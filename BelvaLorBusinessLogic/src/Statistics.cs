/*
 * Loads the patients of a category, or all of them when it is null, once, together with their
 * measurements. The constructor then counts patients and measurements by sex and builds the table
 * of measurements per month and year. GetStatisticsForYear reuses that same list to fill Counter,
 * the mean changes and the largest losses, which stay null until it is called. Any sex other than
 * Male is counted with the women.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// Counts and developments over the patients of a category (all patients without one).
	/// </summary>
	public class Statistics
	{
		public class Count
		{
			public int Both { get; set; }
			public int Men { get; set; }
			public int Women { get; set; }
		}

		public class Change
		{
			/// <summary>The mean change from the first to the last measurement, kg.</summary>
			public double Value { get; set; }
			/// <summary>The same, in % of the first value.</summary>
			public double ValuePercent { get; set; }
		}

		public class Changes
		{
			public Change Both { get; set; }
			public Change Male { get; set; }
			public Change Female { get; set; }
		}

		/// <summary>
		/// Inside Statistics this name hides the static Patient class of the namespace. Value holds
		/// a decrease (first minus last), so it is always positive here.
		/// </summary>
		public class Patient
		{
			public string Name { get; set; }
			public double Value { get; set; }
		}

		/// <summary>
		/// Filled only by the constructor, so data stored later is not seen until a new Statistics
		/// is made.
		/// </summary>
		private readonly List<PatientInfo> _patients = new List<PatientInfo>();

		public Statistics(CategoryInfo category)
		{
			PatientDataProvider provider = new PatientDataProvider();
			foreach (PatientInfo patient in null == category ? provider.List(true) : provider.List(category.Category_PK, true))
				_patients.Add(patient);

			Patients = _patients.Count;
			Men = _patients.Count(isMale);
			// Women is the remainder, so patients of unknown sex land here, and in MeasuresWomen
			// as well.
			Women = Patients - Men;
			Measures = _patients.Sum(p => p.MeasureList.Count);
			MeasuresMen = _patients.Where(isMale).Sum(p => p.MeasureList.Count);
			MeasuresWomen = Measures - MeasuresMen;
			// mean gives 0 when the divisor is 0, for instance when there are no men, rather than
			// NaN.
			MeasuresMean = mean(Measures, Patients);
			MeasuresMeanMen = mean(MeasuresMen, Men);
			MeasuresMeanWomen = mean(MeasuresWomen, Women);

			ListByYear = new ArrayList();
			foreach (IGrouping<int, MeasureInfo> year in measures(_patients).GroupBy(m => m.Datum.Year).OrderBy(g => g.Key))
			{
				// Slot 0 holds the year and slots 1 to 12 the counts for January to December. A
				// month without measurements gives "0". Only years that have at least one
				// measurement appear, in ascending order.
				string[] values = new string[13];
				values[0] = year.Key.ToString(CultureInfo.InvariantCulture);
				for (int month = 1; month <= 12; month++)
					values[month] = year.Count(m => m.Datum.Month == month).ToString(CultureInfo.InvariantCulture);
				ListByYear.Add(values);
			}
		}

		public int Patients { get; private set; }
		public int Men { get; private set; }
		public int Women { get; private set; }
		public int Measures { get; private set; }
		public int MeasuresMen { get; private set; }
		public int MeasuresWomen { get; private set; }
		public double MeasuresMean { get; private set; }
		public double MeasuresMeanMen { get; private set; }
		public double MeasuresMeanWomen { get; private set; }

		/// <summary>
		/// Per year with measurements: the year, then the number of measurements in each month.
		/// </summary>
		public ArrayList ListByYear { get; private set; }

		public Count Counter { get; private set; }
		public Changes MeanWeight { get; private set; }
		public Changes MeanFm { get; private set; }
		public Changes MeanBcm { get; private set; }
		public Changes MeanTbw { get; private set; }
		public double SumFatReduction { get; private set; }
		public Patient MaxAbnahmeWeightMale { get; private set; }
		public Patient MaxAbnahmeWeightFemale { get; private set; }
		public Patient MaxAbnahmeFmMale { get; private set; }
		public Patient MaxAbnahmeFmFemale { get; private set; }

		/// <summary>
		/// The developments of the patients measured in <paramref name="year"/> (all years for 0 or
		/// less): from each one's first to last measurement in it.
		/// </summary>
		public void GetStatisticsForYear(int year)
		{
			// A patient with no measurement in the year drops out. A patient with exactly one has
			// First equal to Last, so they add a change of 0 but are still counted.
			var developments = _patients
				.Select(p => new { Patient = p, Measures = p.MeasureList.Cast<MeasureInfo>().Where(m => 0 >= year || m.Datum.Year == year).OrderBy(m => m.Datum).ToList() })
				.Where(d => 0 < d.Measures.Count)
				.Select(d => new { d.Patient, First = d.Measures.First(), Last = d.Measures.Last() })
				.ToList();

			Counter = new Count { Both = developments.Count, Men = developments.Count(d => isMale(d.Patient)) };
			Counter.Women = Counter.Both - Counter.Men;

			Func<Func<MeasureInfo, double>, Changes> changes = value => new Changes
			{
				Both = change(developments.Select(d => Tuple.Create(value(d.First), value(d.Last)))),
				Male = change(developments.Where(d => isMale(d.Patient)).Select(d => Tuple.Create(value(d.First), value(d.Last)))),
				Female = change(developments.Where(d => !isMale(d.Patient)).Select(d => Tuple.Create(value(d.First), value(d.Last))))
			};
			MeanWeight = changes(m => m.Gewicht);
			MeanFm = changes(m => m.Fm);
			MeanBcm = changes(m => m.Bcm);
			MeanTbw = changes(m => m.Tbw);
			// Only losses are added, and gains count as 0. For example, fat going 30→25 in one
			// patient and 20→22 in another gives 5.
			SumFatReduction = developments.Sum(d => Math.Max(d.First.Fm - d.Last.Fm, 0));

			// Only patients with a positive decrease are considered, and the result is null when
			// there are none. Because the ordering is stable, on a tie the patient who comes first
			// in _patients wins.
			Func<bool, Func<MeasureInfo, double>, Patient> most = (male, value) => developments
				.Where(d => isMale(d.Patient) == male && value(d.First) - value(d.Last) > 0)
				.OrderByDescending(d => value(d.First) - value(d.Last))
				.Select(d => new Patient { Name = d.Patient.NAME + ", " + d.Patient.VORNAME, Value = value(d.First) - value(d.Last) })
				.FirstOrDefault();
			MaxAbnahmeWeightMale = most(true, m => m.Gewicht);
			MaxAbnahmeWeightFemale = most(false, m => m.Gewicht);
			MaxAbnahmeFmMale = most(true, m => m.Fm);
			MaxAbnahmeFmFemale = most(false, m => m.Fm);
		}

		private static Change change(IEnumerable<Tuple<double, double>> firstAndLast)
		{
			List<Tuple<double, double>> values = firstAndLast.ToList();
			// No developments gives a Change of 0 and 0.
			if (0 == values.Count)
				return new Change();
			double first = values.Average(v => v.Item1);
			// The percentage is the mean delta over the mean first value, not the mean of the
			// per-patient percentages. For example, weights 100→90 and 50→50 give a delta of -5
			// against a mean first value of 75, which is -6.67 %.
			double delta = values.Average(v => v.Item2 - v.Item1);
			return new Change { Value = delta, ValuePercent = 0 != first ? delta / first * 100 : 0 };
		}

		private static IEnumerable<MeasureInfo> measures(IEnumerable<PatientInfo> patients)
		{
			return patients.SelectMany(p => p.MeasureList.Cast<MeasureInfo>());
		}

		private static bool isMale(PatientInfo patient)
		{
			return SexEnum.Male == patient.GESCHLECHT;
		}

		private static double mean(int count, int of)
		{
			return 0 < of ? count / (double)of : 0;
		}
	}
}
