/*
 * Drives NewMeasureForm as a user would: it finds controls by name, sets their text, clicks their
 * buttons, then checks what the managers stored. newMeasure switches off the STA and checksum
 * settings and loads the patient before showing the form. measuredWithTheEmulator also selects the
 * emulator port and the RX4000 meter type, and runs the form with the current directory set to the
 * test's base directory. The save button either closes the form with OK and stores the
 * measurement, or shows a message and stores nothing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BelvaLor.BusinessLogic;
using BelvaLor.DataAccess;
using BelvaLor.Forms;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using Xunit;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// A new measurement, as the patient screen takes it: typed in or read from the emulated meter.
	/// </summary>
	public class MeasureTests
	{
		private static Control find(Control parent, string name)
		{
			// Uses the search in DialogTests, which walks the control tree by control name.
			return DialogTests.find(parent, name);
		}

		private static NewMeasureForm newMeasure(PatientInfo patient)
		{
			// Both settings are switched off for every form these tests open, before the form is
			// constructed.
			SettingsControler.Instance.Settings.IsSta = false;
			SettingsControler.Instance.Settings.IsChksumRequired = false;
			var form = new NewMeasureForm(null);
			form.LoadPatient(patient);
			// Showing the form makes its controls visible, which PerformClick needs before a click
			// has any effect.
			form.Show();
			return form;
		}

		private static void typeInAndSave(NewMeasureForm form, string height, string weight, string rz, string xc)
		{
			find(form, "uxHeight").Text = height;
			find(form, "uxWeight").Text = weight;
			find(form, "uxRzRARB").Text = rz;
			find(form, "uxXcRARB").Text = xc;
			((Button)find(form, "uxSave")).PerformClick();
		}

		[Fact]
		public void TypedMeasurementIsComputedAndStored()
		{
			TestDatabase.Fresh();
			// Meter type "None" is selected so the values are only typed in.
			SettingsControler.Instance.Settings.MeterType = "None";
			PatientInfo patient = BusinessLogicTests.NewPatient("Getippt", SexEnum.Female);
			using (NewMeasureForm form = newMeasure(patient))
			{
				find(form, "uxHeight").Text = "168";
				find(form, "uxWeight").Text = "64";
				// Without resistance and reactance there is nothing to save yet.
				Assert.False(find(form, "uxSave").Enabled);
				// 168 cm, 64 kg, resistance 560 and reactance 58 are accepted, so saving closes
				// the form with OK, and ActualSession comes out as 1 for this first measurement.
				typeInAndSave(form, "168", "64", "560", "58");
				Assert.Equal(DialogResult.OK, form.DialogResult);
				Assert.Equal(1, form.ActualSession);
			}
			MeasureInfo stored = MeasureManager.GetLastMeasurement(patient.PATIENT_ID);
			Assert.Equal(560, stored.RzRARB);
			Assert.Equal(64, stored.Gewicht);
			// The computed fat mass must lie above 0 and below the 64 kg body weight.
			Assert.True(stored.Fm > 0 && stored.Fm < 64);
			// Saving also writes the typed height back to the patient record.
			Assert.Equal(168, PatientManager.GetPatientById(patient.PATIENT_ID).ST_GROESSE);
			// Without the Correction licence the list and the reports show the standard figures.
			Assert.Equal(new[] { stored.Fm, stored.Ffm, stored.FmPercent, stored.FfmPercent, stored.Ffm_Fm }.Select(v => v.ToString("N1")),
				new[] { "FM", "FFM", "FMPERCENT", "FFMPERCENT", "FFM_FM" }.Select(field => BelvaLor.Classes.TableHelper.GetValueAsStringFromName(field, stored, 1, null)));
		}

		[Fact]
		public void MeasurementsAndPatientsCountForTheUserWorking()
		{
			TestDatabase.Fresh();
			SettingsControler.Instance.Settings.MeterType = "None";
			// Clara is stored as an issuer and made the current one before the patient is created,
			// so both the patient and the measurement are recorded against her.
			IssuerInfo clara = new IssuerInfo("Clara", string.Empty, 0, 1, 0);
			clara.Issuer_key = new IssuerManager().Create(clara);
			BelvaLor.Controler.ApplicationControler.ApplicationSettings.Issuer = clara;
			PatientInfo patient = BusinessLogicTests.NewPatient("Claras", SexEnum.Female);
			using (NewMeasureForm form = newMeasure(patient))
				typeInAndSave(form, "168", "64", "560", "58");
			// The switch back to the default issuer comes before the checks, so the count and the
			// patient link must hold after it.
			BelvaLor.BusinessLogic.IssuerController.ChangeToDefaultIssuer();
			Assert.Equal(1, new IssuerManager().GetMeasureCount(clara));
			Assert.Equal(clara.Issuer_key, PatientManager.GetPatientById(patient.PATIENT_ID).Issuer_fkey);
		}

		[Fact]
		public void ImplausibleMeasurementIsReportedAndNotStored()
		{
			TestDatabase.Fresh();
			SettingsControler.Instance.Settings.MeterType = "None";
			PatientInfo patient = BusinessLogicTests.NewPatient("Falsch", SexEnum.Male);
			using (NewMeasureForm form = newMeasure(patient))
			{
				// A weight of 700 kg is refused: the form does not close with OK and shows a
				// non-empty message.
				typeInAndSave(form, "180", "700", "500", "50");
				Assert.NotEqual(DialogResult.OK, form.DialogResult);
				Assert.NotEqual(string.Empty, find(form, "uxMessage").Text);
			}
			// Nothing was saved, so there is no last measurement for the patient.
			Assert.Null(MeasureManager.GetLastMeasurement(patient.PATIENT_ID));
		}

		/// <summary>
		/// A new patient measured with the emulated meter. The emulator reads its answers relative
		/// to the program's folder, as the program starts.
		/// </summary>
		private static PatientInfo measuredWithTheEmulator(string name, Action<NewMeasureForm> measure)
		{
			TestDatabase.Fresh();
			// The emulator port lets the meter code answer from the emulator instead of a serial
			// line. Automatic search is off, so the configured port is used.
			SettingsControler.Instance.Settings.ComPort = BelvaLor.Devices.CommHelper.EMULATOR_PORT;
			SettingsControler.Instance.Settings.MeterType = "BiacorpusRX4000";
			SettingsControler.Instance.Settings.MeterAutomaticSearch = false;
			PatientInfo patient = BusinessLogicTests.NewPatient(name, SexEnum.Male);
			string directory = Environment.CurrentDirectory;
			// The emulator finds its answers relative to the current directory. The directory is
			// set to the test output folder for the run and restored in finally, even when an
			// assertion inside measure fails.
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			try
			{
				using (NewMeasureForm form = newMeasure(patient))
					measure(form);
			}
			finally
			{
				Environment.CurrentDirectory = directory;
			}
			return patient;
		}

		[Fact]
		public void MeasurementFromTheEmulatedMeterIsStored()
		{
			PatientInfo patient = measuredWithTheEmulator("Gemessen", form =>
			{
				find(form, "uxHeight").Text = "180";
				find(form, "uxWeight").Text = "80";
				((Button)find(form, "uxCheckMeter")).PerformClick();
				// The emulator delivers 850 and -44 for RARB, as MeterTests shows, and the form
				// shows the reactance as 44.
				Assert.Equal("850", find(form, "uxRzRARB").Text);
				Assert.Equal("44", find(form, "uxXcRARB").Text);
				// The emulator's side channels are out of the plausible range: they are reported,
				// and taken out before the measurement is stored.
				((Button)find(form, "uxSave")).PerformClick();
				Assert.NotEqual(DialogResult.OK, form.DialogResult);
				// Emptying both fields of each side channel leaves only the RARB channel, so the
				// second click saves and closes with OK.
				foreach (string channel in new[] { "LALB", "LARA", "LBRB", "RALB", "LARB" })
					find(form, "uxRz" + channel).Text = find(form, "uxXc" + channel).Text = string.Empty;
				((Button)find(form, "uxSave")).PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
			});
			Assert.Equal(850, MeasureManager.GetLastMeasurement(patient.PATIENT_ID).RzRARB);
		}

		[Fact]
		public void SpectralMeasurementFromTheEmulatedMeterIsStoredWithTheMeasurement()
		{
			PatientInfo patient = measuredWithTheEmulator("Spektral", form =>
			{
				((Button)find(form, "uxCheckSpectral")).PerformClick();
				typeInAndSave(form, "180", "80", "500", "50");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			});
			// Exactly one spectral record exists for the patient, and its date must equal the date
			// of the stored measurement.
			SMeasureInfo spectral = SMeasureManager.List(patient.PATIENT_ID).Cast<SMeasureInfo>().Single();
			Assert.NotEmpty(spectral.SValues);
			Assert.Equal(MeasureManager.GetLastMeasurement(patient.PATIENT_ID).Datum, spectral.SmeasureDate);
		}
	}
}
