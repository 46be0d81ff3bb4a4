using System;
using System.Collections.Generic;
using System.Linq;
using BelvaLor.Framework;
using BelvaLor.Info;
using ControlLibrary.Chart;

namespace BelvaLor.BusinessLogic.Controller
{
	/// <summary>
	/// The course of a patient's weight, fat mass, body water and body cell mass up to a measurement.
	/// </summary>
	public static class TrendController
	{
		/// <summary>
		/// Fills, oldest first, the dates and the measured values of the patient's measurements up to
		/// and including measureInfo's date (only those of its session unless allMeasureSessions),
		/// and for each series its trend: the least-squares line over the days since the first
		/// measurement, taken at each date. False when there is no such measurement.
		/// </summary>
		public static bool CalculateTrends(PatientInfo patientInfo, MeasureInfo measureInfo, bool allMeasureSessions,
			ref string[] dateList, ref double[] trendBcm, ref double[] trendFm, ref double[] trendTbw, ref double[] trendWeight,
			ref ChartItemCollection listFm, ref ChartItemCollection listTbw, ref ChartItemCollection listWeight, ref ChartItemCollection listBcm)
		{
			if (patientInfo == null || measureInfo == null)
				return false;

			List<MeasureInfo> measures = new Measure().GetMeasurements(patientInfo.PATIENT_ID).Cast<MeasureInfo>()
				.Where(m => m.Datum <= measureInfo.Datum && (allMeasureSessions || m.Sitzung_Nr == measureInfo.Sitzung_Nr))
				.OrderBy(m => m.Datum)
				.ToList();
			if (0 == measures.Count)
				return false;

			double[] days = measures.Select(m => (m.Datum - measures[0].Datum).TotalDays).ToArray();
			dateList = measures.Select(m => m.Datum.ToShortDateString()).ToArray();
			listFm.AddRange(measures.Select(m => m.Fm));
			listTbw.AddRange(measures.Select(m => m.Tbw));
			listWeight.AddRange(measures.Select(m => m.Gewicht));
			listBcm.AddRange(measures.Select(m => m.Bcm));
			trendFm = Mathematics.LinearTrend(days, listFm);
			trendTbw = Mathematics.LinearTrend(days, listTbw);
			trendWeight = Mathematics.LinearTrend(days, listWeight);
			trendBcm = Mathematics.LinearTrend(days, listBcm);
			return true;
		}
	}
}
