using System.Drawing;
using System.Windows.Forms;
using BelvaLor.Info;
using TALManager;

namespace BelvaLor.Controls
{
	/// <summary>
	/// The target weight page: the measured weight, the target weight (the patient's own one when
	/// it was entered by hand, else the one computed from the measurement) and the difference,
	/// all in kg. LoadPatient(null, null) empties it.
	/// </summary>
	public class TargetWeightControl : BaseControl
	{
		private readonly Label[] _labels = new Label[3];
		private readonly TextBox[] _values = new TextBox[3];

		public TargetWeightControl(CTALManager talm)
		{
			_talm = talm;
			for (int i = 0; i < _values.Length; i++)
			{
				_labels[i] = new Label { Location = new Point(8, 11 + i * 26), Width = 160 };
				_values[i] = new TextBox { Location = new Point(172, 8 + i * 26), Width = 80, ReadOnly = true, TextAlign = HorizontalAlignment.Right };
				Controls.Add(_labels[i]);
				Controls.Add(_values[i]);
			}
		}

		protected override void translate()
		{
			_labels[0].Text = getText("Weight");
			_labels[1].Text = getText("TargetWeight");
			_labels[2].Text = getText("Difference");
		}

		public void LoadPatient(PatientInfo patient, MeasureInfo measure)
		{
			if (patient == null || measure == null)
			{
				foreach (TextBox value in _values)
					value.Text = string.Empty;
				return;
			}
			double target = 1 == patient.ManualTargetWeight && 0 < patient.ZIELGEWICHT ? patient.ZIELGEWICHT
				: BusinessLogic.Calculation.Utils.GetZielWeight(measure.Age, patient.GESCHLECHT, measure.Groesse, measure.Gewicht, measure.RzRARB, measure.XcRARB, BusinessLogic.Calculation.Utils.IsTbw2());
			_values[0].Text = measure.Gewicht.ToString("N1");
			_values[1].Text = target.ToString("N1");
			_values[2].Text = (measure.Gewicht - target).ToString("+0.0;-0.0;0.0");
		}
	}
}
