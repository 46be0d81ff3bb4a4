using System;
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	public class MeasureManager
	{
		/// <summary>
		/// A patient's newest measurement; null when there is none.
		/// </summary>
		public static MeasureInfo GetLastMeasurement(Guid patientId)
		{
			return new MeasurementDataProvider().GetLastMeasurement(patientId, DateTime.MaxValue);
		}

		public int Update(MeasureInfo measure)
		{
			return new MeasurementDataProvider().Update(measure);
		}
	}
}
