using BelvaLor.Info;
using TALManager;

namespace BelvaLor.Controls.NewMeasureControls
{
	/// <summary>
	/// The measurement screen where the values are typed in (setting IsSta): the measurements are
	/// marked as entered by hand, and no meter is asked.
	/// </summary>
	public class NewStaMeasureControl : BaseNewMeasureControl
	{
		public NewStaMeasureControl(CTALManager talm) : base(talm)
		{
			foreach (System.Windows.Forms.Control button in Controls.Find("uxCheckMeter", true))
				button.Visible = false;
		}

		protected override void fillMeasure(MeasureInfo measure)
		{
			base.fillMeasure(measure);
			measure.Is_manual_Sta = true;
		}
	}
}
