/*
 * Builds the screen in code, sets it up from the licence and the settings, and recomputes the BMI
 * and the target weight range as boxes change. LoadPatient starts a new measurement and
 * LoadMeasure starts a change of a stored one. The _editState they set decides whether Save
 * creates or updates. Save runs the checks, lets fillMeasure copy the boxes into the measurement
 * (derived screens add their fields), recalculates and stores it, updates the patient, and raises
 * OkClickEvent. Which boxes are read, the six channels or the single pair, follows which group
 * initDeviceFields made visible.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BelvaLor.BusinessLogic;
using BelvaLor.Classes;
using BelvaLor.Core;
using BelvaLor.DataAccess;
using BelvaLor.Devices.Definitions;
using BelvaLor.Framework;
using BelvaLor.Helpers;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using BelvaLor.Licensing;
using BelvaLor.Utils;

namespace BelvaLor.Controls.NewMeasureControls
{
	/// <summary>
	/// The part of BaseNewMeasureControl that its other files leave out: its controls, the entry
	/// of a patient's new measurement (or the change of a stored one) and its storing. The values
	/// come from the meter (CheckMeter) or are typed in; Save checks them (the message tells the
	/// plausibility error found), computes the results and stores the measurement.
	/// </summary>
	public partial class BaseNewMeasureControl
	{
		/// <summary>
		/// The resistance, reactance and checksum boxes of each channel, as the meter names them.
		/// </summary>
		private TextBox[][] channelBoxes()
		{
			// A fresh array is built from the fields on each call, so it holds nulls until
			// InitializeComponent has created the boxes. The order matches the channel labels in
			// InitializeComponent, and index 2 of each row is the checksum box. Callers take the
			// first two boxes of each row for resistance and reactance.
			return new[]
			{
				new[] { uxRzRARB, uxXcRARB, uxChkRARB }, new[] { uxRzLALB, uxXcLALB, uxChkLALB }, new[] { uxRzLARA, uxXcLARA, uxChkLARA },
				new[] { uxRzLBRB, uxXcLBRB, uxChkLBRB }, new[] { uxRzRALB, uxXcRALB, uxChkRALB }, new[] { uxRzLARB, uxXcLARB, uxChkLARB }
			};
		}

		/// <summary>
		/// Only the height, weight, session and resistance/reactance boxes trigger a recalculation;
		/// checksum boxes do not. The flag is set last, so onValueChanged ignores any change raised
		/// before setup is done.
		/// </summary>
		private void Init()
		{
			uxGroupPflege.Visible = LicenseController.Licenser.IsPflege;
			uxGroupPflege2.Visible = SettingsControler.Instance.Settings.PrintHospitalInformations;
			uxAttendingDoctor.Text = SettingsControler.Instance.Settings.AttendingDoctor;
			uxHospital.Text = SettingsControler.Instance.Settings.Hospital;
			uxHospitalWardRoom.Text = SettingsControler.Instance.Settings.HospitalWard;
			uxMeasuringPerson.Text = SettingsControler.Instance.Settings.MeasuringPerson;
			initDeviceFields(SettingsControler.Instance.Settings.MeterType.ToEnum<DevicesEnum>());
			foreach (TextBox box in new[] { uxHeight, uxWeight, uxActualSession, uxRz, uxXc }.Concat(channelBoxes().SelectMany(c => c.Take(2))))
				box.TextChanged += (sender, e) => onValueChanged();
			valueChanged(false);
			_isInitialized = true;
		}

		/// <summary>
		/// The six channels of a Biacorpus (or of no meter, typed in) or the one pair of another
		/// meter; the spectral and multi-frequency measurements and the checksums where the meter
		/// has them.
		/// </summary>
		private void initDeviceFields(DevicesEnum device)
		{
			// With no meter set, the six channels are still offered, so the values can be typed
			// in.
			bool corpus = DevicesEnum.None == device || MeterController.IsBiacorpus(device);
			uxCorpus.Visible = corpus;
			uxResistance.Visible = !corpus;
			uxCheckSpectral.Visible = uxCheckMultimessung.Visible = MeterController.CanHandleSpectral(device);
			// A hidden checksum box is skipped by validateChecksum, so checksums are checked only
			// when the meter supports them and the setting requires them.
			bool checksum = MeterController.CanHandleChecksum(device) && SettingsControler.Instance.Settings.IsChksumRequired;
			foreach (TextBox[] channel in channelBoxes())
				channel[2].Visible = checksum;
		}

		/// <summary>
		/// Only the meter, session and cancel buttons are disabled here. On unlock the derived
		/// values are recomputed from whatever the boxes now hold.
		/// </summary>
		protected virtual void lockControls(bool locked)
		{
			Cursor = locked ? Cursors.WaitCursor : Cursors.Default;
			foreach (Button button in new[] { uxCheckMeter, uxCheckSpectral, uxCheckMultimessung, uxStartNewMeasureSession, uxCancel })
				button.Enabled = !locked;
			if (locked)
				valueChanged(false);
			else
				onValueChanged();
		}

		private void resetCorpusControl()
		{
			foreach (TextBox box in channelBoxes().SelectMany(c => c))
				box.Threadsafe(t => t.Text = string.Empty);
		}

		/// <summary>
		/// A channel's checksum, where one is entered, must be the digit sums of its resistance and
		/// reactance; a wrong one is marked, and thrown when the input must be valid.
		/// </summary>
		private void validateChecksum(TextBox checksum, bool valid)
		{
			// The mark is cleared first, so a corrected checksum loses it even when the checks
			// below return early. An empty checksum box is not checked at all.
			errorProvider1.SetError(checksum, string.Empty);
			if (!checksum.Visible || 0 == checksum.Text.Trim().Length)
				return;
			// Single throws unless exactly one channel owns the box, so checksum must be one of
			// the six checksum boxes.
			TextBox[] channel = channelBoxes().Single(c => c[2] == checksum);
			int expected = Mathematics.QuerSumme(channel[0].Text.ToInt()) + Mathematics.QuerSumme(channel[1].Text.ToInt());
			// Dots and commas are stripped before parsing, so a typed 1.8 or 1,8 is compared as
			// 18.
			if (expected == checksum.Text.Replace(".", string.Empty).Replace(",", string.Empty).ToInt())
				return;
			errorProvider1.SetError(checksum, getText("ChecksumWrong"));
			if (valid)
				throw new BelvaLorException(getText("ChecksumWrong"));
		}

		/// <summary>
		/// The meter's answer into the channel boxes, as a measurement's values are shown. The meter
		/// tells the reactance with its sign (negative, capacitive); a measurement holds its amount.
		/// </summary>
		private void loadCorpusdataToControl(Corpus4000Info info)
		{
			// For example, a reading with XcRARB of -64 is shown as 64. The cast to uint for the
			// other four channels follows the types of the MeasureInfo fields.
			loadCorpusdataToControl(new MeasureInfo
			{
				RzRARB = info.RzRARB, XcRARB = Math.Abs(info.XcRARB), RzRBLB = info.RzRBLB, XcRBLB = Math.Abs(info.XcRBLB),
				RzLALB = (uint)info.RzLALB, XcLALB = (uint)Math.Abs(info.XcLALB), RzRALA = (uint)info.RzRALA, XcRALA = (uint)Math.Abs(info.XcRALA),
				RzRALB = (uint)info.RzRALB, XcRALB = (uint)Math.Abs(info.XcRALB), RzRBLA = (uint)info.RzRBLA, XcRBLA = (uint)Math.Abs(info.XcRBLA)
			});
		}

		private void onValueChanged()
		{
			if (!_isInitialized)
				return;
			int height = uxHeight.Text.ToInt();
			double weight = uxWeight.Text.ToDouble();
			// The BMI is shown only when both height and weight are positive, and otherwise the
			// box is blanked.
			uxBMI.Text = 0 < height && 0 < weight ? BusinessLogic.Calculation.BiaCalc.GetBmi(height, weight).ToString("N1") : string.Empty;
			// Once the user has typed a range start, a change of height no longer overwrites the
			// range.
			if (0 < height && !_isTargetWeightChangedByHand)
				showTargetWeightRange(height);
			// Here checkRelevantFields is called with false. Save calls it with true inside a try
			// and shows what it throws.
			valueChanged(checkRelevantFields(false));
		}

		/// <summary>
		/// The patient's target weight range: the one entered for it by hand, else the weights of
		/// the normal BMI for the height, from 18.5 (WHO) up to the upper BMI of the age.
		/// </summary>
		private void showTargetWeightRange(int height)
		{
			// The stored range counts only when its flag is 1 and its lower bound is positive.
			_isManualTargetWeight = 1 == _patientInfo.ManualTargetWeight && 0 < _patientInfo.TargetWeightFrom;
			// Height is in centimetres. For 180 cm the lower bound is 18.5 * 1.8² = 59.94, shown
			// as 59.9.
			double from = _isManualTargetWeight ? _patientInfo.TargetWeightFrom : 18.5 * Math.Pow(height / 100.0, 2);
			double to = _isManualTargetWeight ? _patientInfo.TargetWeightTo : BusinessLogic.Calculation.Utils.GetMaxGew(null, _patientInfo.GESCHLECHT, _patientInfo.Age, height, _patientInfo.ZIELBMI, false);
			uxTargetWeightFrom.Text = from.ToString("N1");
			uxTargetWeightTo.Text = to.ToString("N1");
		}

		/// <summary>
		/// A new measurement of the patient, in its last session (the first one for a new
		/// patient), with the height measured last.
		/// </summary>
		public void LoadPatient(PatientInfo patientInfo)
		{
			_patientInfo = patientInfo;
			_editState = EditState.New;
			_actualMeasure = null;
			// lastSession gives 0 for a patient without measurements, so such a patient starts in
			// session 1.
			_actualSession = Math.Max(1, lastSession());
			MeasureInfo last = MeasureManager.GetLastMeasurement(patientInfo.PATIENT_ID);
			uxActualSession.Text = _actualSession.ToString();
			uxDateTime.Value = DateTime.Now;
			// Height comes from the last measurement, then from the patient's stored height
			// (truncated to whole centimetres) if that is positive, and is empty otherwise.
			uxHeight.Text = last != null ? last.Groesse.ToString() : 0 < patientInfo.ST_GROESSE ? ((int)patientInfo.ST_GROESSE).ToString() : string.Empty;
			uxWeight.Text = uxRz.Text = uxXc.Text = uxBellyLength.Text = uxNotiz.Text = uxMessage.Text = string.Empty;
			uxTargetWeight.Text = 0 < patientInfo.ZIELGEWICHT ? patientInfo.ZIELGEWICHT.ToString("N1") : string.Empty;
			resetCorpusControl();
			valueChanged(false);
		}

		/// <summary>
		/// A stored measurement to change; without saving and printing where the caller only shows
		/// it.
		/// </summary>
		public void LoadMeasure(MeasureInfo measureInfo, bool doHideSaveAndPrint)
		{
			_editState = EditState.Edit;
			_actualMeasure = measureInfo;
			_actualSession = measureInfo.Sitzung_Nr;
			uxActualSession.Text = measureInfo.Sitzung_Nr.ToString();
			uxDateTime.Value = measureInfo.Datum;
			uxHeight.Text = measureInfo.Groesse.ToString();
			uxWeight.Text = measureInfo.Gewicht.ToString("N1");
			uxBellyLength.Text = 0 < measureInfo.Belly_length ? measureInfo.Belly_length.ToString() : string.Empty;
			uxNotiz.Text = measureInfo.Notiz;
			// The values go into both the single pair and the channel boxes, so whichever group is
			// visible shows them.
			uxRz.Text = measureInfo.RzRARB.ToString();
			uxXc.Text = measureInfo.XcRARB.ToString();
			loadCorpusdataToControl(measureInfo);
			uxPrintAndSave.Visible = uxHl7Save.Visible = !doHideSaveAndPrint;
			uxSave.Visible = !doHideSaveAndPrint;
			valueChanged(false);
		}

		public void CheckMeter()
		{
			checkMeter(Galleria.Definitions.MeasureMode.Bia);
		}

		public void PrintAndSave()
		{
			// The flag is set before Save, which reads it while storing.
			_printReports = true;
			Save();
		}

		/// <summary>
		/// Checks the input, computes the results and stores the measurement; a plausibility error
		/// stays on the screen as its message and nothing is stored.
		/// </summary>
		public void Save()
		{
			uxMessage.Text = string.Empty;
			try
			{
				// The required fields are checked first, and the plausibility check follows.
				checkRelevantFields(true);
				checkPlausibility();
			}
			catch (PlausibilityException ex)
			{
				uxMessage.Text = ErrorTextBuilder.Build(ex);
				return;
			}
			catch (BelvaLorException ex)
			{
				uxMessage.Text = ex.Message;
				return;
			}
			// When editing, the stored measurement object itself is filled and updated in place.
			MeasureInfo measure = _actualMeasure ?? new MeasureInfo();
			// Recalculate works on the values fillMeasure has just copied in, so this order must
			// stay.
			fillMeasure(measure);
			Recalculation.Recalculate(_patientInfo, measure, SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun);
			MeasurementDataProvider provider = new MeasurementDataProvider();
			if (EditState.Edit == _editState)
				provider.Update(measure);
			else
			{
				// The issuer is set only on a new measurement, so an update keeps the one it had.
				measure.Issuer_fkey = Controler.ApplicationControler.ApplicationSettings.Issuer.Issuer_key;
				provider.Create(_patientInfo, measure);
				// The spectral reading of the meter is stored with it.
				if (_sMeasure != null)
				{
					// The spectral reading takes its date, weight and height from the measurement,
					// so both records agree.
					_sMeasure.SmeasureDate = measure.Datum;
					_sMeasure.Weight = measure.Gewicht;
					_sMeasure.Height = measure.Groesse;
					SMeasureManager.Create(_patientInfo, _sMeasure);
				}
			}
			_actualMeasure = measure;
			_actualSession = measure.Sitzung_Nr;
			double targetWeight = uxTargetWeight.Text.ToDouble();
			// A positive typed target weight replaces the patient's own. Otherwise the patient's
			// target weight is kept.
			BusinessLogic.Patient.SavePatient(_patientInfo.PATIENT_ID, measure.Groesse, _patientInfo.ZIELBMI, 0 < targetWeight ? targetWeight : _patientInfo.ZIELGEWICHT, measure.Datum);
			valueChanged(false);
			OkClickEvent?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// The input into the measurement; the derived screens add their own fields.
		/// </summary>
		protected virtual void fillMeasure(MeasureInfo measure)
		{
			measure.Patient_FK = _patientInfo.PATIENT_ID;
			// The session is read from its box, which LoadPatient, LoadMeasure and
			// startNewMeasureSession keep in step with _actualSession.
			measure.Sitzung_Nr = uxActualSession.Text.ToInt();
			measure.Datum = uxDateTime.Value;
			measure.Groesse = uxHeight.Text.ToInt();
			measure.Gewicht = uxWeight.Text.ToDouble();
			measure.Belly_length = uxBellyLength.Text.ToDouble();
			measure.Notiz = uxNotiz.Text;
			measure.MeterType = SettingsControler.Instance.Settings.MeterType;
			measure.AttendingDoctor = uxAttendingDoctor.Text;
			measure.Hospital = uxHospital.Text;
			measure.HospitalWard = uxHospitalWardRoom.Text;
			measure.MeasuringPerson = uxMeasuringPerson.Text;
			// Box names and measurement fields name the same pair in different orders: uxRzLBRB
			// goes to RzRBLB, uxRzLARA to RzRALA, and uxRzLARB to RzRBLA.
			if (uxCorpus.Visible)
			{
				measure.RzRARB = uxRzRARB.Text.ToInt();
				measure.XcRARB = uxXcRARB.Text.ToInt();
				measure.RzRBLB = uxRzLBRB.Text.ToInt();
				measure.XcRBLB = uxXcLBRB.Text.ToInt();
				measure.RzLALB = (uint)uxRzLALB.Text.ToInt();
				measure.XcLALB = (uint)uxXcLALB.Text.ToInt();
				measure.RzRALA = (uint)uxRzLARA.Text.ToInt();
				measure.XcRALA = (uint)uxXcLARA.Text.ToInt();
				measure.RzRALB = (uint)uxRzRALB.Text.ToInt();
				measure.XcRALB = (uint)uxXcRALB.Text.ToInt();
				measure.RzRBLA = (uint)uxRzLARB.Text.ToInt();
				measure.XcRBLA = (uint)uxXcLARB.Text.ToInt();
			}
			else
			{
				measure.RzRARB = uxRz.Text.ToInt();
				measure.XcRARB = uxXc.Text.ToInt();
			}
		}

		public void Cancel()
		{
			OnCancelEvent?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// A new session after the last one of the patient.
		/// </summary>
		private void startNewMeasureSession()
		{
			// For sessions 1 to 3 the new session is 4, and a patient without measurements gets 1.
			_actualSession = lastSession() + 1;
			uxActualSession.Text = _actualSession.ToString();
		}

		/// <summary>
		/// The patient's last session; 0 before the first measurement.
		/// </summary>
		private int lastSession()
		{
			// Max would throw on an empty sequence; DefaultIfEmpty(0) makes it return 0 instead.
			return new Measure().GetSessions(_patientInfo.PATIENT_ID).DefaultIfEmpty(0).Max();
		}

		private static TextBox box(string name, int width = 60)
		{
			return new TextBox { Name = name, Width = width };
		}

		/// <summary>
		/// Top-docked controls stack by their order in Controls, so the AddRange order near the end
		/// decides the vertical order of the groups. In each value row the first control is a label
		/// 150 wide at x 8. Every other control starts 6 pixels after the previous one's width, but
		/// never left of 160. So in the target weight row, uxTargetWeight, From and To sit at 164,
		/// 230 and 296.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			errorProvider1 = new ErrorProvider(components);
			uxIcon = new PictureBox { Name = "uxIcon", Visible = false };
			uxValues = new GroupBox { Name = "uxValues", Dock = DockStyle.Top, Height = 200 };
			uxDateTime = new DateTimePicker { Name = "uxDateTime", Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm", Width = 140 };
			uxActualSession = box("uxActualSession", 40);
			uxStartNewMeasureSession = new Button { Name = "uxStartNewMeasureSession", Width = 100 };
			uxHeight = box("uxHeight");
			uxWeight = box("uxWeight");
			uxBMI = new Label { Name = "uxBMI", Width = 60 };
			uxBellyLength = box("uxBellyLength");
			uxTargetWeight = box("uxTargetWeight");
			uxTargetWeightFrom = box("uxTargetWeightFrom");
			uxTargetWeightTo = box("uxTargetWeightTo");
			uiDateTimeLabel = new Label(); uiActualSessionLabel = new Label(); uiSizeLabel = new Label(); uiWeightLabel = new Label();
			uiBMILabel = new Label(); uxBellyLengthLabel = new Label(); label13 = new Label();
			Control[][] rows =
			{
				new Control[] { uiDateTimeLabel, uxDateTime }, new Control[] { uiActualSessionLabel, uxActualSession, uxStartNewMeasureSession },
				new Control[] { uiSizeLabel, uxHeight }, new Control[] { uiWeightLabel, uxWeight, uiBMILabel, uxBMI },
				new Control[] { uxBellyLengthLabel, uxBellyLength }, new Control[] { label13, uxTargetWeight, uxTargetWeightFrom, uxTargetWeightTo }
			};
			for (int row = 0; row < rows.Length; row++)
				for (int column = 0, x = 8; column < rows[row].Length; x += rows[row][column].Width + 6, column++)
				{
					rows[row][column].Location = new Point(0 == column ? 8 : Math.Max(x, 160), 20 + row * 28);
					if (0 == column)
						rows[row][column].Width = 150;
					uxValues.Controls.Add(rows[row][column]);
				}
			uxTargetWeightFrom.TextChanged += (sender, e) => _isTargetWeightChangedByHand = uxTargetWeightFrom.Focused;

			// the six channels of a Biacorpus, each with resistance, reactance and checksum
			uxCorpus = new GroupBox { Name = "uxCorpus", Dock = DockStyle.Top, Height = 210 };
			uxRzRARB = box("uxRzRARB"); uxXcRARB = box("uxXcRARB"); uxChkRARB = box("uxChkRARB");
			uxRzLALB = box("uxRzLALB"); uxXcLALB = box("uxXcLALB"); uxChkLALB = box("uxChkLALB");
			uxRzLARA = box("uxRzLARA"); uxXcLARA = box("uxXcLARA"); uxChkLARA = box("uxChkLARA");
			uxRzLBRB = box("uxRzLBRB"); uxXcLBRB = box("uxXcLBRB"); uxChkLBRB = box("uxChkLBRB");
			uxRzRALB = box("uxRzRALB"); uxXcRALB = box("uxXcRALB"); uxChkRALB = box("uxChkRALB");
			uxRzLARB = box("uxRzLARB"); uxXcLARB = box("uxXcLARB"); uxChkLARB = box("uxChkLARB");
			string[] channels = { "RARB", "LALB", "LARA", "LBRB", "RALB", "LARB" };
			TextBox[][] boxes = channelBoxes();
			for (int i = 0; i < channels.Length; i++)
			{
				uxCorpus.Controls.Add(new Label { Text = channels[i], Location = new Point(8, 47 + i * 26), Width = 60 });
				for (int j = 0; j < 3; j++)
				{
					boxes[i][j].Location = new Point(80 + j * 70, 44 + i * 26);
					uxCorpus.Controls.Add(boxes[i][j]);
				}
			}
			label1 = new Label { Text = "Rz", Location = new Point(80, 20), Width = 60 };
			label2 = new Label { Text = "Xc", Location = new Point(150, 20), Width = 60 };
			uxChkSum = new Label { Name = "uxChkSum", Text = "Chk", Location = new Point(220, 20), Width = 60 };
			uxCorpus.Controls.AddRange(new Control[] { label1, label2, uxChkSum });

			// the one resistance and reactance of another meter
			uxResistance = new GroupBox { Name = "uxResistance", Dock = DockStyle.Top, Height = 60 };
			uxRz = box("uxRz");
			uxXc = box("uxXc");
			uiRzLabel = new Label { Text = "Rz", Location = new Point(8, 25), Width = 30 };
			uiXcLabel = new Label { Text = "Xc", Location = new Point(120, 25), Width = 30 };
			uxRz.Location = new Point(40, 22);
			uxXc.Location = new Point(150, 22);
			uxResistance.Controls.AddRange(new Control[] { uiRzLabel, uxRz, uiXcLabel, uxXc });

			// care and hospital data
			uxGroupPflege = new GroupBox { Name = "uxGroupPflege", Dock = DockStyle.Top, Height = 60 };
			uxTemp = box("uxTemp", 50);
			uxGeriatrieProteinzufuhr = box("uxGeriatrieProteinzufuhr", 50);
			uxGeriatrieTrinkvolumenMlkg = box("uxGeriatrieTrinkvolumenMlkg", 50);
			uxTempL = new Label(); label34 = new Label(); label37 = new Label();
			Control[] care = { uxTempL, uxTemp, label34, uxGeriatrieProteinzufuhr, label37, uxGeriatrieTrinkvolumenMlkg };
			for (int i = 0; i < care.Length; i++)
			{
				care[i].Location = new Point(8 + i / 2 * 180 + i % 2 * 120, 25);
				if (0 == i % 2)
					care[i].Width = 115;
			}
			uxGroupPflege.Controls.AddRange(care);
			uxGroupPflege2 = new GroupBox { Name = "uxGroupPflege2", Dock = DockStyle.Top, Height = 60 };
			uxAttendingDoctor = box("uxAttendingDoctor", 120);
			uxHospital = box("uxHospital", 120);
			uxHospitalWardRoom = box("uxHospitalWardRoom", 120);
			uxMeasuringPerson = box("uxMeasuringPerson", 120);
			Control[] hospital = { uxAttendingDoctor, uxHospital, uxHospitalWardRoom, uxMeasuringPerson };
			for (int i = 0; i < hospital.Length; i++)
				hospital[i].Location = new Point(8 + i * 126, 25);
			uxGroupPflege2.Controls.AddRange(hospital);

			uxNotiz = new TextBox { Name = "uxNotiz", Dock = DockStyle.Top, Multiline = true, Height = 40 };
			uxMessage = new Label { Name = "uxMessage", Dock = DockStyle.Top, Height = 40, ForeColor = Color.Red };

			panel2 = new Panel { Dock = DockStyle.Bottom, Height = 40 };
			uxCheckMeter = new Button { Name = "uxCheckMeter" };
			uxCheckSpectral = new Button { Name = "uxCheckSpectral" };
			uxCheckMultimessung = new Button { Name = "uxCheckMultimessung" };
			uxSave = new Button { Name = "uxSave" };
			uxPrintAndSave = new Button { Name = "uxPrintAndSave" };
			uxHl7Save = new Button { Name = "uxHl7Save", Visible = false };
			uxCancel = new Button { Name = "uxCancel" };
			Button[] buttons = { uxCheckMeter, uxCheckSpectral, uxCheckMultimessung, uxSave, uxPrintAndSave, uxHl7Save, uxCancel };
			for (int i = 0; i < buttons.Length; i++)
				buttons[i].SetBounds(8 + i * 110, 8, 105, 26);
			panel2.Controls.AddRange(buttons);

			Controls.AddRange(new Control[] { uxMessage, uxNotiz, uxGroupPflege2, uxGroupPflege, uxResistance, uxCorpus, uxValues, panel2, uxIcon });
			Name = "BaseNewMeasureControl";
			Size = new Size(880, 620);

			uxCheckMeter.Click += (sender, e) => CheckMeter();
			uxCheckSpectral.Click += (sender, e) => checkMeter(Galleria.Definitions.MeasureMode.BcBodySpec);
			uxCheckMultimessung.Click += (sender, e) => checkMeter(Galleria.Definitions.MeasureMode.BcBioz308);
			uxSave.Click += (sender, e) => Save();
			uxPrintAndSave.Click += (sender, e) => PrintAndSave();
			uxHl7Save.Click += (sender, e) => { DoExportHl7Measures = true; Save(); };
			uxCancel.Click += (sender, e) => Cancel();
			uxStartNewMeasureSession.Click += (sender, e) => startNewMeasureSession();
		}

		/// <summary>
		/// labels and keys are matched by index, so both arrays must keep the same length and
		/// order. getText prefixes each key with the runtime class name, so a derived screen such
		/// as NewBiaMeasureControl looks up its own keys. The buttons and group boxes use their
		/// Name as the key.
		/// </summary>
		protected override void translate()
		{
			Label[] labels = { uiDateTimeLabel, uiActualSessionLabel, uiSizeLabel, uiWeightLabel, uiBMILabel, uxBellyLengthLabel, label13, uxTempL, label34, label37 };
			string[] keys = { "Date", "Session", "Height", "Weight", "BMI", "BellyLength", "TargetWeight", "Temperature", "ProteinIntake", "FluidIntake" };
			for (int i = 0; i < labels.Length; i++)
				labels[i].Text = getText(keys[i]);
			foreach (Control control in new Control[] { uxStartNewMeasureSession, uxCheckMeter, uxCheckSpectral, uxCheckMultimessung, uxSave, uxPrintAndSave, uxHl7Save, uxCancel, uxCorpus, uxResistance, uxGroupPflege, uxGroupPflege2, uxValues })
				control.Text = getText(control.Name);
		}
	}
}
