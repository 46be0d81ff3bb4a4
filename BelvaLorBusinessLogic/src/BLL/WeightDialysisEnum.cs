namespace BelvaLor.BLL
{
	/// <summary>
	/// When a dialysis patient's weight was taken: before the dialysis, after it, or after it and
	/// unchanged.
	/// </summary>
	public enum WeightDialysisEnum
	{
		Prae,
		Post,
		PostEqual
	}
}
