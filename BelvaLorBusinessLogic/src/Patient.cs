using System;
using System.Data;
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// Patient jobs across the patient list: import references, master data from an import, and
	/// the reminder lists (birthdays, patients overdue for a follow-up measurement).
	/// </summary>
	public static class Patient
	{
		/// <summary>
		/// Raised once for each patient GetRenegadesList has checked.
		/// </summary>
		public static event EventHandler OnRenegadeChecked;

		/// <summary>
		/// Records the source's id of an imported patient.
		/// </summary>
		public static void UpdateImportRef(Guid patientId, int importRef)
		{
			PatientDataProvider provider = new PatientDataProvider();
			PatientInfo patient = provider.GetPatientById(patientId);
			patient.IMPORT_REF = importRef;
			provider.Update(patient);
		}

		/// <summary>
		/// Writes the height, target BMI, target weight and last measurement date of a patient.
		/// </summary>
		public static void SavePatient(Guid patientId, double height, double targetBmi, double targetWeight, DateTime lastMeasurement)
		{
			PatientDataProvider provider = new PatientDataProvider();
			PatientInfo patient = provider.GetPatientById(patientId);
			patient.ST_GROESSE = height;
			patient.ZIELBMI = targetBmi;
			patient.ZIELGEWICHT = targetWeight;
			patient.LAST_INV = lastMeasurement;
			provider.Update(patient);
		}

		/// <summary>
		/// The patients in follow-up whose birthday is today or within the next <paramref name="days"/> days.
		/// </summary>
		public static PatientsCollection GetBirthdayList(int days)
		{
			PatientsCollection patients = new PatientsCollection();
			PatientDataProvider provider = new PatientDataProvider();
			DateTime today = DateTime.Today;
			foreach (DataRow row in PatientDB.Instance.GetBirthdays().Rows)
			{
				DateTime birthDate = Utils.Converter.ToDateTime(row["geb_datum"]);
				if (birthDate == DateTime.MinValue)
					continue;
				DateTime birthday = nextBirthday(birthDate, today);
				if ((birthday - today).TotalDays <= days)
					patients.Add(provider.GetPatientById(Utils.Converter.ToGuid(row["patient_pk"])));
			}
			return patients;
		}

		private static DateTime nextBirthday(DateTime birthDate, DateTime today)
		{
			int day = Math.Min(birthDate.Day, DateTime.DaysInMonth(today.Year, birthDate.Month));
			DateTime birthday = new DateTime(today.Year, birthDate.Month, day);
			return birthday < today ? birthday.AddYears(1) : birthday;
		}

		/// <summary>
		/// How many patients in follow-up were last measured between the two dates.
		/// </summary>
		public static int GetRenegadesCount(DateTime from, DateTime to)
		{
			return PatientDB.Instance.GetPatientsWithMeasure(from, to).Rows.Count;
		}

		/// <summary>
		/// The patients in follow-up last measured between the two dates whose last measurement is
		/// more than <paramref name="days"/> days ago.
		/// </summary>
		public static PatientsCollection GetRenegadesList(DateTime from, DateTime to, int days)
		{
			PatientsCollection patients = new PatientsCollection();
			PatientDataProvider provider = new PatientDataProvider();
			foreach (DataRow row in PatientDB.Instance.GetPatientsWithMeasure(from, to).Rows)
			{
				if (Utils.Converter.ToDateTime(row["last_inv"]).Date.AddDays(days) < DateTime.Today)
					patients.Add(provider.GetPatientById(Utils.Converter.ToGuid(row["patient_pk"])));
				if (OnRenegadeChecked != null)
					OnRenegadeChecked(null, EventArgs.Empty);
			}
			return patients;
		}
	}
}
