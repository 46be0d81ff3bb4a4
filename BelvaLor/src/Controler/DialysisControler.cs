using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.Controler
{
	/// <summary>
	/// Pairs the measurements taken before and after one dialysis session.
	/// </summary>
	public class DialysisControler
	{
		/// <summary>
		/// The measurement of the same patient and session with the opposite dialysis status
		/// (after for one before, before for one after); null when there is none.
		/// </summary>
		public MeasureInfo GetSecondMeasure(MeasureInfo measure)
		{
			DialysisTypeEnum wanted = DialysisTypeEnum.Before == measure.Dialysis_status ? DialysisTypeEnum.After : DialysisTypeEnum.Before;
			MeasurementDataProvider provider = new MeasurementDataProvider();
			foreach (System.Guid id in provider.ListIds(measure.Patient_FK, measure.Sitzung_Nr))
			{
				if (id == measure.Messung_ID)
				{
					continue;
				}
				MeasureInfo other = provider.GetMeasureById(id);
				if (other != null && wanted == other.Dialysis_status)
				{
					return other;
				}
			}
			return null;
		}
	}
}
