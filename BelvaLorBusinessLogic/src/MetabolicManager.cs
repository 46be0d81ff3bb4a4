using System;
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// The metabolic values (blood lipids, sugar, pressure ...) of the patients.
	/// </summary>
	public class MetabolicManager
	{
		public MetabolicCollection List(Guid patientId)
		{
			return new MetabolicDataProvider().List(patientId);
		}

		/// <summary>
		/// The patient's newest values before the date; null when there are none.
		/// </summary>
		public MetabolicInfo GetLast(Guid patientId, DateTime date)
		{
			return new MetabolicDataProvider().GetLastMetabolicInfo(patientId, date);
		}
	}
}
