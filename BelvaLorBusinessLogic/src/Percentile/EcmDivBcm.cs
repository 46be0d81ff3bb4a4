using BelvaLor.Info;

namespace BelvaLor.BusinessLogic.Percentile
{
	/// <summary>
	/// The median (P50) of the ECM/BCM ratio for sex and age.
	/// </summary>
	public static class EcmDivBcm
	{
		/// <summary>
		/// This program holds no percentile table of ECM/BCM for children and adolescents, so the
		/// adult reference the GDT export uses, 0.9, stands for every sex and age.
		/// </summary>
		public static double GetP50(SexEnum sex, int age)
		{
			return 0.9;
		}
	}
}
