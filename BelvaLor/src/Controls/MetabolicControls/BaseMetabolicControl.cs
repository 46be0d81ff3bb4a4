/*
 * Builds its entry form in code: one row per name in sm_fields, 28 pixels apart, each with a label
 * and, in the first row a date picker, in the others a number box. The same names are the
 * translation keys of the labels. LoadPatient must come before Save, because Save takes the
 * patient key from the PatientInfo that LoadPatient stores; LoadPatient also resets the date to
 * today and every box to 0. Save reads the boxes by position, so sm_fields and the MetabolicInfo
 * arguments must keep the same order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.DataAccess;
using BelvaLor.Info;
using TALManager;

namespace BelvaLor.Controls.MetabolicControls
{
	/// <summary>
	/// The entry of one metabolic test of a patient: its date, waist, blood values, blood
	/// pressure, leptin and adiponectin. OK stores it as a new record and raises OnOkEvent; cancel
	/// raises OnCancelEvent.
	/// </summary>
	public class BaseMetabolicControl : BaseControl, IMetabolicControl
	{
		/// <summary>
		/// The first name is the date row and the other nine get number boxes, so _values[k]
		/// belongs to sm_fields[k + 1].
		/// </summary>
		private static readonly string[] sm_fields = { "Datum", "Bellylength", "Gesamtcholesterin", "Hdl", "Triglyceride", "Blutzucker", "Blutdruck1", "Blutdruck2", "Leptin", "Adiponektin" };
		private readonly Label[] _labels = new Label[sm_fields.Length];
		private readonly DateTimePicker uxDatum = new DateTimePicker { Name = "uxDatum", Format = DateTimePickerFormat.Short };
		private readonly NumericUpDown[] _values = new NumericUpDown[sm_fields.Length - 1];
		private readonly Button uxOk = new Button { Name = "uxOk" };
		private readonly Button uxCancel = new Button { Name = "uxCancel" };
		private PatientInfo _patientInfo;

		public event EventHandler OnOkEvent;

		public event EventHandler OnCancelEvent;

		public BaseMetabolicControl(CTALManager talm)
		{
			_talm = talm;
			for (int i = 0; i < sm_fields.Length; i++)
			{
				_labels[i] = new Label { Location = new Point(8, 11 + i * 28), Width = 180 };
				// The assignment to _values runs only for the number rows. Rows 8 and 9 (Leptin,
				// Adiponektin) show one decimal place and the others whole numbers, all up to
				// 1000.
				Control field = 0 == i ? (Control)uxDatum : _values[i - 1] = new NumericUpDown { Name = "ux" + sm_fields[i], Maximum = 1000, DecimalPlaces = i < 8 ? 0 : 1 };
				field.SetBounds(192, 8 + i * 28, 120, 24);
				Controls.Add(_labels[i]);
				Controls.Add(field);
			}
			// The buttons sit below the last row: 16 + 10 * 28 = 296 pixels down.
			uxOk.SetBounds(192, 16 + sm_fields.Length * 28, 100, 26);
			uxCancel.SetBounds(300, 16 + sm_fields.Length * 28, 100, 26);
			Controls.Add(uxOk);
			Controls.Add(uxCancel);
			uxOk.Click += (sender, e) => Save();
			uxCancel.Click += (sender, e) => Cancel();
		}

		protected override void translate()
		{
			for (int i = 0; i < sm_fields.Length; i++)
				_labels[i].Text = getText(sm_fields[i]);
			uxOk.Text = getText("OK");
			uxCancel.Text = getText("Cancel");
		}

		public void LoadPatient(PatientInfo patientInfo)
		{
			_patientInfo = patientInfo;
			uxDatum.Value = DateTime.Today;
			foreach (NumericUpDown value in _values)
				value.Value = 0;
		}

		public void Save()
		{
			// The int casts drop any fraction from the first seven boxes. _values[7] and
			// _values[8], the boxes with one decimal place, are passed as double.
			new MetabolicDataProvider().Create(new MetabolicInfo(_patientInfo.PATIENT_ID, uxDatum.Value,
				(int)_values[0].Value, (int)_values[1].Value, (int)_values[2].Value, (int)_values[3].Value, (int)_values[4].Value,
				(int)_values[5].Value, (int)_values[6].Value, (double)_values[7].Value, (double)_values[8].Value));
			// Raised only after the record has been created, so a handler can already read it
			// back.
			OnOkEvent?.Invoke(this, EventArgs.Empty);
		}

		public void Cancel()
		{
			OnCancelEvent?.Invoke(this, EventArgs.Empty);
		}
	}
}
