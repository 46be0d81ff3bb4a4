using System;
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic.Controller
{
	/// <summary>
	/// The patients held in memory, so that imports and the tree find them without a query each.
	/// </summary>
	public static class CacheController
	{
		private static PatientsCollection sm_patients;

		/// <summary>
		/// All patients, deleted ones too; read from the database on first use.
		/// </summary>
		public static PatientsCollection Patients
		{
			get
			{
				if (sm_patients == null)
					ReloadCache();
				return sm_patients;
			}
		}

		public static PatientCache PatientCache { get; } = new PatientCache();

		/// <summary>
		/// Reads the patients from the database again.
		/// </summary>
		public static void ReloadCache()
		{
			sm_patients = new PatientDataProvider().ListAll();
		}
	}

	public class PatientCache
	{
		/// <summary>
		/// The patient from the cache, or read from the database (and cached) when the cache lacks
		/// it; null when there is no such patient.
		/// </summary>
		public PatientInfo Get(Guid patientId)
		{
			foreach (PatientInfo patient in CacheController.Patients)
				if (patient.PATIENT_ID == patientId)
					return patient;
			PatientInfo read = PatientManager.GetPatientById(patientId);
			if (read != null)
				CacheController.Patients.Add(read);
			return read;
		}
	}
}
