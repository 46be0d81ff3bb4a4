/*
 * Presents one sync conflict in a fixed-size dialog. Two read-only boxes describe the local and
 * remote patient, and a radio button stands for each resolution choice, with a check box to apply
 * it to every conflict. LoadPatientToForm fills the boxes and preselects a choice before the
 * dialog is shown. After it closes, the caller reads SyncConflictResolveStatus and
 * DoResolveForAll.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.Controler.Sync;
using BelvaLor.Definitions;
using BelvaLor.Info;
using TALManager;

namespace BelvaLor.Forms
{
	/// <summary>
	/// One conflict of a sync: the local and the other side's patient beside each other, and the
	/// choice of how to resolve it, for this conflict or for all of them.
	/// </summary>
	public class SyncConflictForm : BaseForm
	{
		/// <summary>
		/// The order here is the order of the radio buttons from top to bottom; UnResolved is not
		/// offered.
		/// </summary>
		private static readonly SyncConflictResolveStatusEnum[] sm_choices =
		{
			SyncConflictResolveStatusEnum.Local, SyncConflictResolveStatusEnum.Remote, SyncConflictResolveStatusEnum.Both,
			SyncConflictResolveStatusEnum.MeasuresFromServerToLocal, SyncConflictResolveStatusEnum.MeasuresFromLocalToServer
		};

		private readonly TextBox uxLocal = new TextBox { Name = "uxLocal", Multiline = true, ReadOnly = true };
		private readonly TextBox uxRemote = new TextBox { Name = "uxRemote", Multiline = true, ReadOnly = true };
		/// <summary>
		/// Each button's Name is the enum value's name, which Translate also uses as its text key;
		/// Tag holds the value the status property casts back.
		/// </summary>
		private readonly RadioButton[] _choices = sm_choices.Select(choice => new RadioButton { Name = choice.ToString(), Tag = choice }).ToArray();
		private readonly CheckBox uxForAll = new CheckBox { Name = "uxForAll" };
		private readonly Button uxOk = new Button { Name = "uxOk", DialogResult = DialogResult.OK };
		private readonly Button uxCancel = new Button { Name = "uxCancel", DialogResult = DialogResult.Cancel };

		public SyncConflictForm(CTALManager talm) : base(talm)
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(520, 330);
			uxLocal.SetBounds(8, 8, 248, 110);
			uxRemote.SetBounds(264, 8, 248, 110);
			Controls.AddRange(new Control[] { uxLocal, uxRemote, uxForAll, uxOk, uxCancel });
			for (int i = 0; i < _choices.Length; i++)
			{
				// Rows are 26 pixels apart from y 126, so the fifth choice (i = 4) sits at 230,
				// above the check box at 258.
				_choices[i].SetBounds(8, 126 + i * 26, 504, 24);
				Controls.Add(_choices[i]);
			}
			uxForAll.SetBounds(8, 258, 504, 24);
			uxOk.SetBounds(316, 294, 95, 28);
			uxCancel.SetBounds(417, 294, 95, 28);
			AcceptButton = uxOk;
			CancelButton = uxCancel;
		}

		/// <summary>
		/// The choice made; UnResolved unless the dialog ends with OK.
		/// </summary>
		public SyncConflictResolveStatusEnum SyncConflictResolveStatus
		{
			get
			{
				RadioButton chosen = _choices.FirstOrDefault(choice => choice.Checked);
				// Any close other than OK gives UnResolved, even though a button stays checked.
				return DialogResult.OK == DialogResult && chosen != null ? (SyncConflictResolveStatusEnum)chosen.Tag : SyncConflictResolveStatusEnum.UnResolved;
			}
		}

		public bool DoResolveForAll
		{
			get { return uxForAll.Checked; }
		}

		public override void Translate()
		{
			Text = getText("Title");
			// The choices, the check box and both buttons take their text from the key equal to
			// their Name.
			foreach (Control control in _choices.Cast<Control>().Concat(new Control[] { uxForAll, uxOk, uxCancel }))
				control.Text = getText(control.Name);
		}

		public void LoadPatientToForm(SyncFailure syncFailure, FileSyncDirectionEnum fileSyncDirection, int conflictCount)
		{
			// The local count comes from the database through the measure logic; the remote count
			// comes from the measures the failure carries.
			uxLocal.Text = describe(syncFailure.LocalPatient, new BusinessLogic.Measure().GetMeasurements(syncFailure.LocalPatient.PATIENT_ID).Count);
			uxRemote.Text = describe(syncFailure.RemotePatient, syncFailure.RemoteMeasures.Count);
			// An unresolved failure preselects Local, while one already resolved shows its earlier
			// choice again. Setting Checked on each button in turn leaves only the matching one
			// checked.
			SyncConflictResolveStatusEnum chosen = SyncConflictResolveStatusEnum.UnResolved == syncFailure.ResolutionType ? SyncConflictResolveStatusEnum.Local : syncFailure.ResolutionType;
			foreach (RadioButton choice in _choices)
				choice.Checked = chosen == (SyncConflictResolveStatusEnum)choice.Tag;
			// The "for all" box shows only with more than one conflict, e.g. it stays hidden for a
			// count of 1.
			uxForAll.Visible = 1 < conflictCount;
		}

		private string describe(PatientInfo patient, int measureCount)
		{
			// Gives five lines: the patient as ToString gives it, the birth date, the address,
			// postcode and town, and the localized measurement count.
			return string.Join(Environment.NewLine, patient.ToString(), patient.GEB_DATUM.ToShortDateString(), patient.ANSCHRIFT, patient.PLZ + " " + patient.ORT,
				string.Format("{0}: {1}", getText("Measurements"), measureCount));
		}
	}
}
