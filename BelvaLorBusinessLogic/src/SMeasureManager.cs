using System;
using BelvaLor.DataAccess.DataProvider;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// The spectral measurements of the patients.
	/// </summary>
	public static class SMeasureManager
	{
		/// <summary>
		/// A patient's spectral measurements, newest first.
		/// </summary>
		public static SMeasureCollection List(Guid patientId)
		{
			return new SMeasureDataProvider().List(patientId);
		}

		/// <summary>
		/// The patient's spectral measurement with this key; null when there is none.
		/// </summary>
		public static SMeasureInfo Get(Guid patientId, Guid measureId)
		{
			foreach (SMeasureInfo measure in List(patientId))
				if (measure.SmeasurePk == measureId)
					return measure;
			return null;
		}

		/// <summary>
		/// Stores the measurement for the patient, with a new key for it and each of its values
		/// that has none yet.
		/// </summary>
		public static Guid Create(PatientInfo patient, SMeasureInfo measure)
		{
			measure.PatientFk = patient.PATIENT_ID;
			if (measure.SmeasurePk == Guid.Empty)
				measure.SmeasurePk = Guid.NewGuid();
			foreach (SValueInfo value in measure.SValues)
				if (value.SvaluePk == Guid.Empty)
					value.SvaluePk = Guid.NewGuid();
			return new SMeasureDataProvider().Create(patient, measure);
		}
	}
}
