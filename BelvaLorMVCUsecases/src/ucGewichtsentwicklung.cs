/*
 * Shows and edits the weight-history part of an AnamneseInfo record in a scrollable user control.
 * LoadAnamneseInfoIntoForm clears the controls and then copies the record's values in, and
 * CompleteAnamneseInfo writes the edited values back into a caller-supplied record. Yes/no answers
 * are stored as integers, where 1 means checked. Diet choices are stored as positions in the
 * shared 27-entry diet list. The birth checkbox decides whether the years-since-delivery box can
 * be edited.
 */
using System;
using System.Windows.Forms;

using BelvaLor.Info;

namespace BelvaLor.MVC.Usecases
{
	/// <summary>
	/// Zusammenfassung für UCGewichtsentwicklung.
	/// </summary>
	public partial class ucGewichtsentwicklung : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// All control fields stay null until InitializeComponent has run, so every other member
		/// depends on this constructor having finished.
		/// </summary>
		public ucGewichtsentwicklung()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// uxHeader1 and uxHeader3 both receive the same caption, and the section headers only
			// get their text once the control loads.
			uxHeader1.Text = "Gewichtsentwicklung";
			uxHeader2.Text = "Besonderheiten";
			uxHeader3.Text = "Gewichtsentwicklung";
			uxHeader4.Text = "Diäten";
		}

		public void LoadAnamneseInfoIntoForm(AnamneseInfo anamneseInfo)
		{
			// Clearing first means a null record leaves a blank form, and values from the
			// previously shown record never carry over.
			resetForm ();

			if(null == anamneseInfo)
				return;

			this.uxUebergewichtSeit.Text	= anamneseInfo.Uebergewichtseit;
			// Only exactly 1 counts as checked, so 0, 2 or -1 all show unchecked and are saved
			// back as 0.
			this.uxGeburtKinder.Checked		= (1 == anamneseInfo.Nachkinder);
			this.uxMenopause.Checked		= (1 == anamneseInfo.Nachmenopause);
			this.uxUnfall.Checked			= (1 == anamneseInfo.Nachunfall);
			this.uxEntbindungJahre.Text		= anamneseInfo.Entbindungvor;
			this.uxSchwanger.Checked		= 1 == anamneseInfo.Schwanger;
			this.uxStillend.Checked			= 1 == anamneseInfo.Stillend;
			this.uxBlutspender.Checked		= 1 == anamneseInfo.Blutspender;
			this.uxFamilieVater.Checked		= 1 == anamneseInfo.Uebergewichtvater;
			this.uxFamilieMutter.Checked	= 1 == anamneseInfo.Uebergewichtmutter;
			this.uxFamilieGeschwister.Checked	= 1 == anamneseInfo.Uebergewichtgeschwister;
			this.uxFamiliePartner.Checked		= 1 == anamneseInfo.Uebergewichtpartner;
			this.uxFamilieKinder.Checked		= 1 == anamneseInfo.Uebergewichtkinder;
			this.uxNiedrigstesGewicht.Text	= anamneseInfo.Niedrigstesgewicht;
			this.uxHoechstesGewicht.Text	= anamneseInfo.Hoechstesgewicht;
			this.uxWohlfuehlGewicht.Text	= anamneseInfo.Wohlfuehlgewicht;
			this.uxGewichtLaenger1.Text		= anamneseInfo.Gewichtlaenger1;
			this.uxGewichtLaenger2.Text		= anamneseInfo.Gewichtlaenger2;
			this.uxGewichtLaenger3.Text		= anamneseInfo.Gewichtlaenger3;
			this.uxDiaeten.Checked			= 1 == anamneseInfo.Diaeten;

			// The stored number is used directly as a list position: 0 is the blank first entry
			// and 1 to 26 are the named diets. Any value outside -1 to 26 makes the ComboBox throw
			// ArgumentOutOfRangeException.
			this.uxDiaeten1.SelectedIndex		= anamneseInfo.Diaetenwelche1;
			this.uxDiaeten2.SelectedIndex		= anamneseInfo.Diaetenwelche2;
			this.uxDiaeten3.SelectedIndex		= anamneseInfo.Diaetenwelche3;
			this.uxDiaetenHalten1.Text	= anamneseInfo.Diaetengewichthalten1;
			this.uxDiaetenHalten2.Text	= anamneseInfo.Diaetengewichthalten2;
			this.uxDiaetenHalten3.Text	= anamneseInfo.Diaetengewichthalten3;
		}

		/// <summary>
		/// Returns false and changes nothing when the record is null. Otherwise it overwrites every
		/// field this control owns and returns true.
		/// </summary>
		public bool CompleteAnamneseInfo(AnamneseInfo anamneseInfo)
		{
	
			if(null == anamneseInfo)
				return false;

			anamneseInfo.Uebergewichtseit		= this.uxUebergewichtSeit.Text;
			anamneseInfo.Nachkinder				= this.uxGeburtKinder.Checked  ? 1 : 0;
			anamneseInfo.Nachmenopause			= this.uxMenopause.Checked  ? 1 : 0;
			anamneseInfo.Nachunfall				= this.uxUnfall.Checked  ? 1 : 0;
			anamneseInfo.Entbindungvor			= this.uxEntbindungJahre.Text;
			anamneseInfo.Schwanger				= this.uxSchwanger.Checked  ? 1 : 0;
			anamneseInfo.Stillend				= this.uxStillend.Checked  ? 1 : 0;
			anamneseInfo.Blutspender			= this.uxBlutspender.Checked  ? 1 : 0;
			anamneseInfo.Uebergewichtvater		= this.uxFamilieVater.Checked  ? 1 : 0;
			anamneseInfo.Uebergewichtmutter		= this.uxFamilieMutter.Checked  ? 1 : 0;
			anamneseInfo.Uebergewichtgeschwister	= this.uxFamilieGeschwister.Checked  ? 1 : 0;
			anamneseInfo.Uebergewichtpartner		= this.uxFamiliePartner.Checked  ? 1 : 0;
			anamneseInfo.Uebergewichtkinder		= this.uxFamilieKinder.Checked  ? 1 : 0;
			anamneseInfo.Niedrigstesgewicht		= this.uxNiedrigstesGewicht.Text;
			anamneseInfo.Hoechstesgewicht		= this.uxHoechstesGewicht.Text;
			anamneseInfo.Wohlfuehlgewicht		= this.uxWohlfuehlGewicht.Text;
			anamneseInfo.Gewichtlaenger1		= this.uxGewichtLaenger1.Text;
			anamneseInfo.Gewichtlaenger2		= this.uxGewichtLaenger2.Text;
			anamneseInfo.Gewichtlaenger3		= this.uxGewichtLaenger3.Text;
			anamneseInfo.Diaeten				= this.uxDiaeten.Checked  ? 1 : 0;

			// No selection (-1) is saved as 0, the same as choosing the blank entry, so the saved
			// value always stays between 0 and 26.
			anamneseInfo.Diaetenwelche1				= (-1 == this.uxDiaeten1.SelectedIndex) ? 0 : this.uxDiaeten1.SelectedIndex;
			anamneseInfo.Diaetenwelche2				= (-1 == this.uxDiaeten2.SelectedIndex) ? 0 : this.uxDiaeten2.SelectedIndex;
			anamneseInfo.Diaetenwelche3				= (-1 == this.uxDiaeten3.SelectedIndex) ? 0 : this.uxDiaeten3.SelectedIndex;
			anamneseInfo.Diaetengewichthalten1	= this.uxDiaetenHalten1.Text;
			anamneseInfo.Diaetengewichthalten2	= this.uxDiaetenHalten2.Text;
			anamneseInfo.Diaetengewichthalten3	= this.uxDiaetenHalten3.Text;

			return true;
		}

		/// <summary>
		/// Unchecking uxGeburtKinder here raises CheckedChanged only if the box was checked before,
		/// and that event disables the years box again.
		/// </summary>
		private void resetForm()
		{
			
			this.uxUebergewichtSeit.Text	= "";
			this.uxGeburtKinder.Checked		= false;
			this.uxMenopause.Checked		= false;
			this.uxUnfall.Checked			= false;
			this.uxEntbindungJahre.Text		= "";
			this.uxSchwanger.Checked		= false;
			this.uxStillend.Checked			= false;
			this.uxBlutspender.Checked		= false;
			this.uxFamilieVater.Checked		= false;
			this.uxFamilieMutter.Checked	= false;
			this.uxFamilieGeschwister.Checked	= false;
			this.uxFamiliePartner.Checked		= false;
			this.uxFamilieKinder.Checked		= false;
			this.uxNiedrigstesGewicht.Text	= "";
			this.uxHoechstesGewicht.Text	= "";
			this.uxWohlfuehlGewicht.Text	= "";
			this.uxGewichtLaenger1.Text		= "";
			this.uxGewichtLaenger2.Text		= "";
			this.uxGewichtLaenger3.Text		= "";
			this.uxDiaeten.Checked			= false;

			this.uxDiaeten1.SelectedIndex		= 0;
			this.uxDiaeten2.SelectedIndex		= 0;
			this.uxDiaeten3.SelectedIndex		= 0;
			this.uxDiaetenHalten1.Text	= "";
			this.uxDiaetenHalten2.Text	= "";
			this.uxDiaetenHalten3.Text	= "";
		}

		/// <summary>
		/// The years-since-delivery box can be edited only while the birth checkbox is ticked. Its
		/// text is kept when the box is disabled, so CompleteAnamneseInfo still saves it.
		/// </summary>
		private void uxGeburtKinder_CheckedChanged(object sender, System.EventArgs e)
		{
			this.uxEntbindungJahre.Enabled = this.uxGeburtKinder.Checked;
		}

	}
}
