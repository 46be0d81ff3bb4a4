namespace BelvaLor.Controls.NewMeasureControls
{
	/// <summary>
	/// Whether the measurement screen takes a new measurement or changes a stored one.
	/// </summary>
	public enum EditState
	{
		New,
		Edit
	}
}
