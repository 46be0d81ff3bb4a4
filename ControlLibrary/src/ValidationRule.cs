namespace ControlLibrary
{
	/// <summary>
	/// What CueBannerProvider checks when a control is validated.
	/// </summary>
	public enum ValidationRule
	{
		None,
		NotEmpty
	}

	/// <summary>
	/// The icon of an edit control's balloon tip (the TTI_ values of EDITBALLOONTIP.ttiIcon).
	/// </summary>
	public enum TooltipIcon
	{
		None = 0,
		Info = 1,
		Warning = 2,
		Error = 3
	}
}
