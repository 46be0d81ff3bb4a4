using TALManager;

namespace BelvaLor.Controls.NewMeasureControls
{
	/// <summary>
	/// The measurement screen of the bioimpedance measurement as the base sets it out.
	/// </summary>
	public class NewBiaMeasureControl : BaseNewMeasureControl
	{
		public NewBiaMeasureControl(CTALManager talm) : base(talm)
		{
		}
	}
}
