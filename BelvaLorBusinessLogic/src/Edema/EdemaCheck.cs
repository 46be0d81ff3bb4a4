using BelvaLor.Info;

namespace BelvaLor.BusinessLogic.Edema
{
	public static class EdemaCheck
	{
		// Extracellular share of the body water above which water is retained (edema).
		private const double EDEMA_ECW_TBW = 0.40;

		/// <summary>
		/// True when the measurement's extracellular water is more than 40 % of its total body water.
		/// </summary>
		public static bool Check(PatientInfo patientInfo, MeasureInfo measureInfo)
		{
			return 0 < measureInfo.Tbw && EDEMA_ECW_TBW < measureInfo.Ecw / measureInfo.Tbw;
		}
	}
}
