using BelvaLor.Core;
using BelvaLor.DataAccess;

namespace BelvaLor.Licensing
{
	/// <summary>
	/// The limits of the demo licence.
	/// </summary>
	public static class DemoController
	{
		/// <summary>
		/// The demo lets the user create this many patients.
		/// </summary>
		public const int MAX_PATIENT_COUNT = 20;

		/// <summary>
		/// Throws DemoException when the licence is the demo and it holds its most patients already.
		/// </summary>
		public static void CheckCreatePatient()
		{
			if (LicenseController.Licenser.LicenseData.IsDemo && new PatientDataProvider().CountPatients(true) >= MAX_PATIENT_COUNT)
				throw new DemoException(MAX_PATIENT_COUNT);
		}
	}
}
