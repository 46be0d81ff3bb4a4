using System;
using System.Collections.Generic;
using BelvaLor.BusinessLogic.Calculation;
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// Computes the results of measurements from their measured values (BiaCalc), and recalculates
	/// the stored measurements of all patients or of one.
	/// </summary>
	public class Recalculation
	{
		/// <summary>
		/// The formula a measurement was computed with, as its 'calc' column keeps it.
		/// </summary>
		public const string FORMULA_KUSHNER_KYLE = "KS1986-KYLE2001";
		public const string FORMULA_SUN = "SUN2003";

		private readonly List<Guid> _patientIds = new List<Guid>();
		private readonly bool _onlyNew;
		private volatile bool _cancel;

		/// <summary>
		/// Raised after each patient whose measurements were recalculated and stored.
		/// </summary>
		public event EventHandler OnPatientRecalculated;

		/// <summary>
		/// All patients; with <paramref name="onlyNew"/> only the measurements that were computed
		/// with another formula than the one in force.
		/// </summary>
		public Recalculation(bool onlyNew)
		{
			_onlyNew = onlyNew;
			foreach (PatientInfo patient in new PatientDataProvider().ListAll())
				_patientIds.Add(patient.PATIENT_ID);
		}

		public Recalculation(Guid patientId)
		{
			_patientIds.Add(patientId);
		}

		public int PatientCount
		{
			get { return _patientIds.Count; }
		}

		/// <summary>
		/// Recalculates and stores the measurements of the patients, until cancelled.
		/// </summary>
		public void Start(bool useSun)
		{
			string formula = getFormula(useSun);
			PatientDataProvider provider = new PatientDataProvider();
			foreach (Guid patientId in _patientIds)
			{
				if (_cancel)
					break;
				PatientInfo patient = provider.GetPatientById(patientId);
				foreach (MeasureInfo measure in patient.MeasureList)
					if (!_onlyNew || measure.Calc != formula)
						Recalculate(patient, measure, useSun);
				provider.Update(patient);
				if (OnPatientRecalculated != null)
					OnPatientRecalculated(this, EventArgs.Empty);
			}
		}

		public void CancelRecalculation()
		{
			_cancel = true;
		}

		/// <summary>
		/// Computes the results of all the patient's measurements, in memory.
		/// </summary>
		public static void Recalculate(PatientInfo patient, bool useSun)
		{
			foreach (MeasureInfo measure in patient.MeasureList)
				Recalculate(patient, measure, useSun);
		}

		/// <summary>
		/// Computes the results of one measurement from its height, weight, R and Xc at 50 kHz (whole
		/// body) and the patient's sex and age, in memory. Water and fat-free mass come from Sun et
		/// al. 2003 with <paramref name="useSun"/>, else from Kushner and Schoeller 1986 and Kyle et
		/// al. 2001; without a resistance only the BMI is computed.
		/// </summary>
		public static void Recalculate(PatientInfo patient, MeasureInfo measure, bool useSun)
		{
			SexEnum sex = patient.GESCHLECHT;
			if (0 >= measure.Age && DateTime.MinValue != patient.GEB_DATUM)
				measure.Age = Time.GetAge(patient.GEB_DATUM, measure.Datum);
			int height = measure.Groesse;
			double weight = measure.Gewicht;
			double rz = measure.RzRARB;
			double xc = measure.XcRARB;

			measure.Bmi = BiaCalc.GetBmi(height, weight);
			measure.Calc = getFormula(useSun);
			measure.Calcfunction = useSun ? 2 : 1;
			if (0 >= rz || 0 >= height || 0 >= weight)
				return;

			measure.PaRARB = BiaCalc.GetPa(rz, xc);
			double tbw = useSun ? BiaCalc.GetTbwSun(sex, height, weight, rz) : BiaCalc.GetTbwKushner(sex, height, weight, rz);
			double ffm = useSun ? BiaCalc.GetFfmSun(sex, height, weight, rz) : BiaCalc.GetFfmKyle(sex, height, weight, rz, xc);
			double ecw = Math.Min(BiaCalc.GetEcwSergi(sex, height, weight, rz, xc), tbw);
			double icw = tbw - ecw;
			double bcm = BiaCalc.GetBcm(icw);
			double fm = Math.Max(weight - ffm, 0);
			double heightM = height / 100.0;

			measure.Tbw = tbw;
			measure.Ffm = ffm;
			measure.Fm = fm;
			measure.Ecw = ecw;
			measure.Icw = icw;
			measure.Bcm = bcm;
			measure.Ecm = ffm - bcm;
			measure.EcmDivBcm = 0 < bcm ? (ffm - bcm) / bcm : 0;
			measure.Zellanteil = bcm / ffm * 100;
			measure.Bcmi = bcm / (heightM * heightM);
			measure.FFMI = ffm / (heightM * heightM);
			measure.Bmr = BiaCalc.GetBmr(ffm);
			measure.Ffm_Fm = 0 < fm ? ffm / fm : 0;
			measure.Ffm_hydration = tbw / ffm * 100;
			measure.EcwPercent = ecw / tbw * 100;
			measure.IcwPercent = icw / tbw * 100;
			measure.BcmPercent = bcm / weight * 100;
			measure.EcmPercent = (ffm - bcm) / weight * 100;
			measure.TbwPercent = tbw / weight * 100;
			measure.FmPercent = fm / weight * 100;
			measure.FfmPercent = ffm / weight * 100;
			measure.SMM = BiaCalc.GetSmmJanssen(sex, height, rz, measure.Age);
			measure.SMI = measure.SMM / (heightM * heightM);
			measure.ASMM = BiaCalc.GetAsmmSergi(sex, height, weight, rz, xc);
			// The standard figures, without correction, that the program shows without the
			// Correction licence.
			measure.Ffm_std = ffm;
			measure.Fm_std = fm;
			measure.Ffm_fm_std = measure.Ffm_Fm;
			measure.Fmpercent_std = measure.FmPercent;
			measure.Ffmpercent_std = measure.FfmPercent;
		}

		/// <summary>
		/// The results of an analysis measurement, computed as those of a patient's measurement.
		/// </summary>
		public static AnalysisMeasureInfo Recalculate(AnalysisMeasureInfo analysisMeasure, bool useSun)
		{
			PatientInfo patient = new PatientInfo { GESCHLECHT = analysisMeasure.Sex };
			MeasureInfo measure = new MeasureInfo(Guid.Empty, 1, analysisMeasure.Datum, DialysisTypeEnum.Without, 0, 0,
				(int)analysisMeasure.Height, analysisMeasure.Weight, (int)analysisMeasure.Xc, (int)analysisMeasure.Rz, 0, 0, 0);
			measure.Age = analysisMeasure.Age;
			measure.Measure_Guid = analysisMeasure.Measure_Guid;
			Recalculate(patient, measure, useSun);
			return measure.ToAnalysisMeasureInfo(analysisMeasure.Sex);
		}

		private static string getFormula(bool useSun)
		{
			return useSun ? FORMULA_SUN : FORMULA_KUSHNER_KYLE;
		}
	}
}
