/*
 * Adds a group of three fields to the base measurement screen and carries them through loading and
 * saving. The constructor places the group in the base layout. LoadMeasure fills it after the base
 * has filled its own boxes, and fillMeasure adds its values after the base has copied the others.
 * translate follows the same base-first order.
 */
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.Info;
using BelvaLor.Utils;
using TALManager;

namespace BelvaLor.Controls.NewMeasureControls
{
	/// <summary>
	/// The measurement screen of the dialysis: besides the values the measurement's place in the
	/// session (before or after the dialysis), the dry weight and the filtration quantity.
	/// </summary>
	public class NewDialyseMeasureControl : BaseNewMeasureControl
	{
		/// <summary>
		/// DropDownList allows only the three listed choices, and the constructor selects the
		/// first, so SelectedItem is set whenever fillMeasure casts it.
		/// </summary>
		private readonly ComboBox uxDialysisStatus = new ComboBox { Name = "uxDialysisStatus", DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
		private readonly TextBox uxDryWeight = new TextBox { Name = "uxDryWeight", Width = 60 };
		private readonly TextBox uxFiltrationQuantity = new TextBox { Name = "uxFiltrationQuantity", Width = 60 };
		private readonly Label[] _labels = { new Label { Width = 120 }, new Label { Width = 120 }, new Label { Width = 120 } };

		public NewDialyseMeasureControl(CTALManager talm) : base(talm)
		{
			GroupBox dialysis = new GroupBox { Dock = DockStyle.Top, Height = 100 };
			Control[] fields = { uxDialysisStatus, uxDryWeight, uxFiltrationQuantity };
			for (int i = 0; i < fields.Length; i++)
			{
				// Each label sits 3 pixels lower than its field, so its text lines up with the
				// field's; rows are 26 pixels apart.
				_labels[i].Location = new Point(8, 23 + i * 26);
				fields[i].Location = new Point(132, 20 + i * 26);
				dialysis.Controls.Add(_labels[i]);
				dialysis.Controls.Add(fields[i]);
			}
			// The items are the enum values themselves, which lets LoadMeasure select by value and
			// fillMeasure cast back without mapping.
			uxDialysisStatus.Items.AddRange(new object[] { DialysisTypeEnum.Before, DialysisTypeEnum.After, DialysisTypeEnum.Without });
			uxDialysisStatus.SelectedIndex = 0;
			Controls.Add(dialysis);
			// Docked controls are laid out by z-order, so BringToFront also sets where the group
			// lands among the base's top-docked groups.
			dialysis.BringToFront();
		}

		protected override void translate()
		{
			base.translate();
			_labels[0].Text = getText("DialysisStatus");
			_labels[1].Text = getText("DryWeight");
			_labels[2].Text = getText("FiltrationQuantity");
		}

		/// <summary>
		/// Because this method hides the base one with new, it runs only when called through a
		/// NewDialyseMeasureControl reference. Through a BaseNewMeasureControl reference only the
		/// base fields are filled.
		/// </summary>
		public new void LoadMeasure(MeasureInfo measureInfo, bool doHideSaveAndPrint)
		{
			base.LoadMeasure(measureInfo, doHideSaveAndPrint);
			uxDialysisStatus.SelectedItem = measureInfo.Dialysis_status;
			uxDryWeight.Text = measureInfo.DryWeight.ToString("N1");
			uxFiltrationQuantity.Text = measureInfo.FiltrationQuantity.ToString("N1");
		}

		protected override void fillMeasure(MeasureInfo measure)
		{
			base.fillMeasure(measure);
			// The unboxing cast relies on every item being a DialysisTypeEnum value.
			measure.Dialysis_status = (DialysisTypeEnum)uxDialysisStatus.SelectedItem;
			measure.DryWeight = uxDryWeight.Text.ToDouble();
			measure.FiltrationQuantity = uxFiltrationQuantity.Text.ToDouble();
		}
	}
}
