using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// Waist circumference thresholds (World Health Organization. Waist circumference and waist-hip
	/// ratio: report of a WHO expert consultation, 2008): increased risk from 94 cm for men and 80 cm
	/// for women, substantially increased from 102 cm and 88 cm.
	/// </summary>
	public static class BellyLengthController
	{
		public static double GetBellyLow(SexEnum sex, int age)
		{
			return SexEnum.Male == sex ? 94 : 80;
		}

		public static double GetBellyHigh(SexEnum sex, int age)
		{
			return SexEnum.Male == sex ? 102 : 88;
		}
	}
}
