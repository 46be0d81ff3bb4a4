namespace BelvaLor.BLL
{
	/// <summary>
	/// When a dialysis patient's weight was taken: before the dialysis, after it, or after it and
	/// unchanged; the values are those of the dialysis list's Zeitpunkt (0 is no time set).
	/// </summary>
	public enum WeightDialysisEnum
	{
		Prae = 1,
		Post = 2,
		PostEqual = 3
	}
}
