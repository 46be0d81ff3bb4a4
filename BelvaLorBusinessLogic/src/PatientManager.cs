using System;
using BelvaLor.DataAccess;
using BelvaLor.Info;
using BelvaLor.Licensing;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// Creates, finds and updates patients through the patient data provider.
	/// </summary>
	public class PatientManager
	{
		/// <summary>
		/// Lets the updates of many patients in a row share one connection.
		/// </summary>
		public bool UseConnectionPool
		{
			set { PatientDataProvider.UseConnectionPool = value; }
		}

		/// <summary>
		/// Stores a new patient (changed now, for the sync, by the user working) with its
		/// measurements; in the demo, past its patient limit, throws DemoException.
		/// </summary>
		public Guid Create(PatientInfo patient)
		{
			DemoController.CheckCreatePatient();
			patient.Changed_at = DateTime.Now;
			patient.Issuer_fkey = Controler.ApplicationControler.ApplicationSettings.Issuer.Issuer_key;
			return new PatientDataProvider().Create(patient);
		}

		/// <summary>
		/// Saves the patient (changed now, for the sync) and its measurements; the number of rows
		/// written, -1 on failure.
		/// </summary>
		public int Update(PatientInfo patient)
		{
			patient.Changed_at = DateTime.Now;
			return new PatientDataProvider().Update(patient);
		}

		public static PatientInfo GetPatientById(Guid patientId)
		{
			return new PatientDataProvider().GetPatientById(patientId);
		}

		public static PatientInfo GetPatientByNameAge(string name, string firstName, int age)
		{
			return new PatientDataProvider().GetPatientByNameFirstAge(name, firstName, age);
		}

		public static PatientInfo GetPatientByNameBirthdate(string name, string firstName, DateTime birthDate, bool doListDeletedPatients)
		{
			return new PatientDataProvider().GetPatientByNameBirthdate(name, firstName, birthDate, doListDeletedPatients);
		}

		public static PatientInfo GetPatientByImportRef(int importRef)
		{
			return new PatientDataProvider().GetPatientByImportRef(importRef);
		}

		public static PatientInfo GetPatientByGdtId(string gdtId)
		{
			return new PatientDataProvider().GetPatientByGdtId(gdtId);
		}

		/// <summary>
		/// All patients with their measurements.
		/// </summary>
		public static PatientsCollection List()
		{
			return new PatientDataProvider().List(true);
		}

		public static PatientsCollection List(Guid categoryId)
		{
			return new PatientDataProvider().List(categoryId);
		}

		public static PatientsCollection List(Guid categoryId, bool withMeasures)
		{
			return new PatientDataProvider().List(categoryId, withMeasures);
		}

		/// <summary>
		/// The patients in the recycler.
		/// </summary>
		public static PatientsCollection ListDeleted()
		{
			return new PatientDataProvider().ListDeleted();
		}

		public static void ResetAllImportReferences()
		{
			new PatientDataProvider().ResetAllImportReferences();
		}
	}
}
