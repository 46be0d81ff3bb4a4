/*
 * Builds a patient editor panel in code: twelve labelled input fields stacked in rows, plus save
 * and delete buttons, all wired up in the constructor. LoadPatient fills the fields from a
 * PatientInfo while _isLoading holds back change notifications. Save validates the fields, copies
 * them back into that same object and stores it through PatientManager; Delete flags or removes
 * it. translate captions the labels by index, so its key order must match the field order in the
 * constructor. Save and Delete both do nothing until LoadPatient has set the held PatientInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.BusinessLogic;
using BelvaLor.Core;
using BelvaLor.DataAccess;
using BelvaLor.Helpers;
using BelvaLor.Info;
using BelvaLor.Kernel;
using BelvaLor.Kernel.Settings;
using TALManager;

namespace BelvaLor.Controls
{
	/// <summary>
	/// The patient's master data on the patient screen: shown by LoadPatient, written by Save
	/// (a new patient, one without PATIENT_ID, is created in its GRUPPE_ID) and moved to the
	/// recycler by Delete (deleted for good from there). Any edit raises OnDataChanged; an edit of name, first name, birth date or
	/// sex also OnPatientPrimaryAttributesChangedEvent. After saving PatientSaveClickEvent carries
	/// the patient and its age before; after saving and deleting SelectTreeEvent asks the tree to
	/// show the patient's place again.
	/// </summary>
	public class UserInfo : BaseControl
	{
		/// <summary>
		/// Row pitch in pixels; every row is placed at a multiple of it, and the note box is three
		/// rows tall.
		/// </summary>
		private const int ROW_HEIGHT = 26;

		private readonly TextBox uxTitle = new TextBox { Name = "uxTitle" };
		private readonly TextBox uxName = new TextBox { Name = "uxName" };
		private readonly TextBox uxFirstname = new TextBox { Name = "uxFirstname" };
		private readonly DateTimePicker uxBirthdate = new DateTimePicker { Name = "uxBirthdate", Format = DateTimePickerFormat.Short };
		private readonly ComboBox uxSex = new ComboBox { Name = "uxSex", DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly TextBox uxAddress = new TextBox { Name = "uxAddress" };
		private readonly TextBox uxZip = new TextBox { Name = "uxZip" };
		private readonly TextBox uxCity = new TextBox { Name = "uxCity" };
		private readonly TextBox uxPhone = new TextBox { Name = "uxPhone" };
		private readonly TextBox uxEmail = new TextBox { Name = "uxEmail" };
		private readonly TextBox uxVersicherungsNr = new TextBox { Name = "uxVersicherungsNr" };
		private readonly TextBox uxNote = new TextBox { Name = "uxNote", Multiline = true, Height = 3 * ROW_HEIGHT };
		private readonly Button uxSave = new Button { Name = "uxSave", Width = 100 };
		private readonly Button uxDelete = new Button { Name = "uxDelete", Width = 100 };
		/// <summary>
		/// One label per field, created in the same order as the fields array; translate relies on
		/// that index order for its captions.
		/// </summary>
		private readonly Label[] _labels = new Label[12];
		private PatientInfo _patientInfo;
		/// <summary>
		/// True while LoadPatient writes into the controls, so the change handlers this triggers
		/// are not reported as user edits.
		/// </summary>
		private bool _isLoading;

		public event EventHandler SelectTreeEvent;

		public event PatientSavedEventHandler PatientSaveClickEvent;

		public event EventHandler OnDataChanged;

		public event EventHandler OnPatientPrimaryAttributesChangedEvent;

		public UserInfo(CTALManager talm)
		{
			_talm = talm;
			uxSex.Items.AddRange(new object[] { SexEnum.Female, SexEnum.Male });
			// This order sets both the on-screen row order and the index pairing with _labels and
			// with the keys in translate.
			Control[] fields = { uxTitle, uxName, uxFirstname, uxBirthdate, uxSex, uxAddress, uxZip, uxCity, uxPhone, uxEmail, uxVersicherungsNr, uxNote };
			for (int i = 0; i < fields.Length; i++)
			{
				// Labels sit three pixels below their fields to line up the text: in row 2 the
				// label is at y=63 and the field at y=60.
				_labels[i] = new Label { Location = new Point(8, 11 + i * ROW_HEIGHT), Width = 120 };
				fields[i].Location = new Point(132, 8 + i * ROW_HEIGHT);
				fields[i].Width = 260;
				Controls.Add(_labels[i]);
				Controls.Add(fields[i]);
				// isPrimary is a fresh local per iteration, so each field's handler keeps its own
				// flag for the four primary attributes.
				bool isPrimary = fields[i] == uxName || fields[i] == uxFirstname || fields[i] == uxBirthdate || fields[i] == uxSex;
				EventHandler changed = (sender, e) => dataChanged(isPrimary);
				if (fields[i] is ComboBox combo)
					combo.SelectedIndexChanged += changed;
				else
					fields[i].TextChanged += changed;
			}
			// The buttons start two empty rows below the last field row: 14 + 12*26 + 2*26 = 378.
			// Delete sits beside the 100-pixel-wide save button.
			uxSave.Location = new Point(132, 14 + fields.Length * ROW_HEIGHT + 2 * ROW_HEIGHT);
			uxDelete.Location = new Point(240, uxSave.Top);
			uxSave.Click += (sender, e) => Save();
			uxDelete.Click += (sender, e) => Delete();
			Controls.Add(uxSave);
			Controls.Add(uxDelete);
		}

		public PatientInfo PatientInfo
		{
			get { return _patientInfo; }
		}

		public void LoadPatient(PatientInfo patientInfo)
		{
			_isLoading = true;
			try
			{
				_patientInfo = patientInfo;
				uxTitle.Text = patientInfo.TITEL;
				uxName.Text = patientInfo.NAME;
				uxFirstname.Text = patientInfo.VORNAME;
				// Assigning a Value earlier than the picker's MinDate throws, so an older date,
				// such as an unset DateTime.MinValue, is shown as today.
				uxBirthdate.Value = patientInfo.GEB_DATUM < uxBirthdate.MinDate ? DateTime.Today : patientInfo.GEB_DATUM;
				// IndexOf gives -1 for a value not in the list, such as Unknown, which leaves
				// nothing selected.
				uxSex.SelectedIndex = uxSex.Items.IndexOf(patientInfo.GESCHLECHT);
				uxAddress.Text = patientInfo.ANSCHRIFT;
				uxZip.Text = patientInfo.PLZ;
				uxCity.Text = patientInfo.ORT;
				uxPhone.Text = patientInfo.TELEFON;
				uxEmail.Text = patientInfo.E_MAIL;
				uxVersicherungsNr.Text = patientInfo.VersicherungsNr;
				uxNote.Text = patientInfo.BEMERK;
				// Only a patient that has already been stored can be deleted.
				uxDelete.Enabled = patientInfo.PATIENT_ID != Guid.Empty;
			}
			finally
			{
				// Resetting the flag in finally means later edits are still reported even if
				// loading throws.
				_isLoading = false;
			}
		}

		/// <summary>
		/// Writes the fields into the patient and stores it; false when the name (or, where the
		/// options require them, the e-mail address or the insurance number) is missing or the
		/// demo's patient limit is reached.
		/// </summary>
		public bool Save()
		{
			if (_patientInfo == null)
				return false;
			Setting settings = SettingsControler.Instance.Settings;
			// Each tuple holds a field, whether it is required and the text key for its warning.
			// The name is always required. Checking stops at the first gap, and text made only of
			// spaces counts as missing.
			foreach (var required in new[] { Tuple.Create(uxName, true, "NameFehlt"), Tuple.Create(uxEmail, settings.EmailRequired, "EmailFehlt"), Tuple.Create(uxVersicherungsNr, settings.VersicherungsNrRequired, "VersicherungsNrFehlt") })
			{
				if (required.Item2 && string.IsNullOrEmpty(required.Item1.Text.Trim()))
				{
					FormHelper.ShowWarning(getText(required.Item3));
					return false;
				}
			}

			// Read before GEB_DATUM is overwritten, so listeners get the age from before this
			// save.
			int oldAge = _patientInfo.Age;
			_patientInfo.TITEL = uxTitle.Text;
			_patientInfo.NAME = uxName.Text.Trim();
			_patientInfo.VORNAME = uxFirstname.Text.Trim();
			_patientInfo.GEB_DATUM = uxBirthdate.Value.Date;
			// With no selection, the sex is saved as Unknown.
			_patientInfo.GESCHLECHT = uxSex.SelectedItem is SexEnum sex ? sex : SexEnum.Unknown;
			_patientInfo.ANSCHRIFT = uxAddress.Text;
			_patientInfo.PLZ = uxZip.Text;
			_patientInfo.ORT = uxCity.Text;
			_patientInfo.TELEFON = uxPhone.Text;
			_patientInfo.E_MAIL = uxEmail.Text;
			_patientInfo.VersicherungsNr = uxVersicherungsNr.Text;
			_patientInfo.BEMERK = uxNote.Text;

			PatientManager manager = new PatientManager();
			try
			{
				// The id returned by Create is kept, so the next Save updates the record instead
				// of creating it again.
				if (_patientInfo.PATIENT_ID == Guid.Empty)
					_patientInfo.PATIENT_ID = manager.Create(_patientInfo);
				else
					manager.Update(_patientInfo);
			}
			catch (DemoException ex)
			{
				// The edited values stay in _patientInfo even though this save failed.
				FormHelper.ShowError(string.Format(getText("DemoMaxPatienten"), ex.MaxPatientCount));
				return false;
			}

			uxDelete.Enabled = true;
			PatientSaveClickEvent?.Invoke(_patientInfo, oldAge, EventArgs.Empty);
			SelectTreeEvent?.Invoke(_patientInfo, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// Moves the patient to the recycler; one in the recycler is deleted for good, with its
		/// measurements, once the user confirms it.
		/// </summary>
		public void Delete()
		{
			if (_patientInfo == null || _patientInfo.PATIENT_ID == Guid.Empty)
				return;
			// A DELETED value of 0 marks an active patient; the first delete only sets the flag
			// and updates the record.
			if (0 == _patientInfo.DELETED)
			{
				_patientInfo.DELETED = 1;
				new PatientManager().Update(_patientInfo);
			}
			else
			{
				if (DialogResult.Yes != FormHelper.ShowQuestion(getText("DeleteFinally")))
					return;
				PatientDataProvider provider = new PatientDataProvider();
				// Each measurement is flagged and deleted through the provider before the patient
				// itself.
				foreach (MeasureInfo measure in new Measure().GetMeasurements(_patientInfo.PATIENT_ID))
				{
					measure.Deleted = 1;
					provider.DeleteMeasure(_patientInfo, measure);
				}
				provider.Delete(_patientInfo);
			}
			uxDelete.Enabled = false;
			SelectTreeEvent?.Invoke(_patientInfo, EventArgs.Empty);
		}

		protected override void translate()
		{
			// Same order as the fields array in the constructor.
			string[] keys = { "Title", "Lastname", "Firstname", "Birthdate", "Sex", "Address", "Zip", "City", "Phone", "Email", "VersicherungsNr", "Note" };
			for (int i = 0; i < keys.Length; i++)
				_labels[i].Text = getText(keys[i]);
			uxSave.Text = getText("Save");
			uxDelete.Text = getText("Delete");
		}

		private void dataChanged(bool isPrimary)
		{
			if (_isLoading)
				return;
			OnDataChanged?.Invoke(this, EventArgs.Empty);
			if (isPrimary)
				OnPatientPrimaryAttributesChangedEvent?.Invoke(this, EventArgs.Empty);
		}
	}
}
