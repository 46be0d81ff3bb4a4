/*
 * Fills and validates the bioimpedance fields of the new-measure control. checkMeter is the entry
 * point: for Bia mode on a Biacorpus or unset meter, connectToDevice measures through Corpus4000
 * under a wait dialog and loads the Rz/Xc values; spectral modes run connectMeter on a worker
 * thread behind a progress form; other meters use MeterForm. Results pass through the shared
 * fields _corpus4000Info, _sMeasure, _isMeasured and _messageAfterMeasure, which are read back
 * once the dialog closes. checkRelevantFields and checkPlausibility validate the inputs, throwing
 * PlausibilityException and marking bad fields red.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BelvaLor.Galleria;
using BelvaLor.BaseForms;
using BelvaLor.BusinessLogic;
using BelvaLor.Classes;
using BelvaLor.Controls.NewMeasureControls;
using BelvaLor.Core;
using BelvaLor.Core.Logging;
using BelvaLor.Devices;
using BelvaLor.Devices.Definitions;
using BelvaLor.Forms;
using BelvaLor.Framework;
using BelvaLor.Helpers;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using BelvaLor.Licensing;
using BelvaLor.Utils;

namespace BelvaLor.Controls.NewMeasureControls
{
    public partial class BaseNewMeasureControl : BaseSimpleControl, INewMeasureControl 
    {
		#region methodes

		/// <summary>
		/// Writes the six Rz/Xc channel pairs through Threadsafe. Control names do not always
		/// follow the property order: uxRzLARA shows RzRALA, uxRzLBRB shows RzRBLB and uxRzLARB
		/// shows RzRBLA, and the Xc boxes pair the same way. Keep these pairings when changing
		/// channels.
		/// </summary>
		private void loadCorpusdataToControl(MeasureInfo measureInfo)
		{
				this.resetCorpusControl();
				uxRzRARB.Threadsafe(t => 
				{
					t.Text = measureInfo.RzRARB.ToString();
				});
				uxXcRARB.Threadsafe(t =>
				{
					t.Text = measureInfo.XcRARB.ToString();
				});
				uxRzLALB.Threadsafe(t =>
				{
					t.Text = measureInfo.RzLALB.ToString();
				});
				uxXcLALB.Threadsafe(t =>
				{
					t.Text = measureInfo.XcLALB.ToString();
				});
				uxRzLARA.Threadsafe(t =>
				{
					t.Text = measureInfo.RzRALA.ToString();
				});
				uxXcLARA.Threadsafe(t =>
				{
					t.Text = measureInfo.XcRALA.ToString();
				});
				uxRzLBRB.Threadsafe(t =>
				{
					t.Text = measureInfo.RzRBLB.ToString();
				});
				uxXcLBRB.Threadsafe(t =>
				{
					t.Text = measureInfo.XcRBLB.ToString();
				});

				uxRzRALB.Threadsafe(t =>
				{
					t.Text = measureInfo.RzRALB.ToString();
				});
				uxXcRALB.Threadsafe(t =>
				{
					t.Text = measureInfo.XcRALB.ToString();
				});
				uxRzLARB.Threadsafe(t =>
				{
					t.Text = measureInfo.RzRBLA.ToString();
				});
				uxXcLARB.Threadsafe(t =>
				{
					t.Text = measureInfo.XcRBLA.ToString();
				});

				//CHK bestimmen nach MF
				if (BelvaLor.BusinessLogic.MeterController.CanHandleChecksum(EnumUtil.ToEnum<DevicesEnum>(SettingsControler.Instance.Settings.MeterType)) &&
					SettingsControler.Instance.Settings.IsChksumRequired)
				{
					// Checksums are filled only when the configured meter supports them and the
					// setting requires them. Each box gets QuerSumme of the channel's Rz value
					// plus QuerSumme of its Xc value, formatted with "N0" (no decimals, culture
					// group separator). These writes set Text directly rather than through
					// Threadsafe.
					int chk = Mathematics.QuerSumme(measureInfo.RzLALB) + Mathematics.QuerSumme(measureInfo.XcLALB);
					this.uxChkLALB.Text = chk.ToString("N0");

					chk = Mathematics.QuerSumme(measureInfo.RzRALA) + Mathematics.QuerSumme(measureInfo.XcRALA);
					this.uxChkLARA.Text = chk.ToString("N0");

					chk = Mathematics.QuerSumme(measureInfo.RzRBLB) + Mathematics.QuerSumme(measureInfo.XcRBLB);
					this.uxChkLBRB.Text = chk.ToString("N0");

					chk = Mathematics.QuerSumme(measureInfo.RzRARB) + Mathematics.QuerSumme(measureInfo.XcRARB);
					this.uxChkRARB.Text = chk.ToString("N0");

					chk = Mathematics.QuerSumme(measureInfo.RzRALB) + Mathematics.QuerSumme(measureInfo.XcRALB);
					this.uxChkRALB.Text = chk.ToString("N0");

					chk = Mathematics.QuerSumme(measureInfo.RzRBLA) + Mathematics.QuerSumme(measureInfo.XcRBLA);
					this.uxChkLARB.Text = chk.ToString("N0");
				}
		}

		/// <summary>
		/// Handler for MeterController.OnMeasured, where the sender itself carries the result. A
		/// Corpus4000Info is kept for Bia and an SMeasureInfo for spectral modes. Both set
		/// _isMeasured, which connectMeter requires before it accepts a result. Any other sender is
		/// ignored and leaves _isMeasured unchanged.
		/// </summary>
		private void meter_OnMeasured(object sender, EventArgs e)
		{
			Logger.Instance.DebugWrite("BaseNewMeasureControl.meter_OnMeasured(object, EventArgs)");
			if (sender is Corpus4000Info)
			{
				_isMeasured = true;
				this._corpus4000Info = sender as Corpus4000Info;
				Logger.Instance.DebugWrite(string.Format("  {0}", this._corpus4000Info));
				return;
			}

			if (sender is SMeasureInfo)
			{
				_isMeasured = true;
				this._sMeasure = sender as SMeasureInfo;
				return;
			}
		}

		/// <summary>
		/// Runs inside the wait dialog with its cancellation token. DoMeasure takes port, device
		/// and timeout by ref and may change them. On success, changed values are written back to
		/// settings and the readings are loaded. _messageAfterMeasure is cleared first and set only
		/// on failure, so an empty message afterwards means success. A BelvaLorException supplies
		/// its own text; a false result without an exception keeps the default text.
		/// </summary>
		private void connectToDevice(System.Threading.CancellationToken cancellationToken)
		{
			string comPort = SettingsControler.Instance.Settings.ComPort;
			var deviceEnum = EnumUtil.ToEnum<DevicesEnum>(SettingsControler.Instance.Settings.MeterType);
			bool bResult = false;
			string sMessageAfterMeasure = "Kein Messgerät gefunden";
			try
			{
				_messageAfterMeasure = string.Empty;
				using (Corpus4000 bComp = new Corpus4000())
				{
					int iTimeOut = SettingsControler.Instance.Settings.MeasureTimeout;
					bool bautomatic = SettingsControler.Instance.Settings.MeterAutomaticSearch;
					bResult = bComp.DoMeasure(ref comPort, ref deviceEnum, ref iTimeOut, bautomatic, cancellationToken);
					if (bResult)
					{
						if (SettingsControler.Instance.Settings.MeasureTimeout != iTimeOut)
						{
							SettingsControler.Instance.Settings.MeasureTimeout = iTimeOut;
						}
						this.safeCommSettingsIfChanged(comPort, deviceEnum);

						this.loadCorpusdataToControl(bComp.Corpus4000Info);
					}
				}
			}
			catch (BelvaLorException ex)
			{
				sMessageAfterMeasure = ex.Message;
			}
			if (!bResult)
			{
				this._messageAfterMeasure = sMessageAfterMeasure;
			}
		}
		/// <summary>
		/// Writes port and meter type only when they differ from the settings. A changed type
		/// reinitialises the device fields with DevicesEnum.BiacorpusRX4000, whatever device was
		/// passed in.
		/// </summary>
		private void safeCommSettingsIfChanged(string comPort, DevicesEnum device)
		{
			if (SettingsControler.Instance.Settings.ComPort != comPort)
			{
				SettingsControler.Instance.Settings.ComPort = comPort;
			}
			if (EnumUtil.ToEnum<DevicesEnum>(SettingsControler.Instance.Settings.MeterType) != device)
			{
				SettingsControler.Instance.Settings.MeterType = device.ToString();
				this.initDeviceFields(DevicesEnum.BiacorpusRX4000); 
			}
		}
		private void checkMeter(Galleria.Definitions.MeasureMode measureMode)
		{
			// Controls stay locked for the whole run. The finally block unlocks them and disposes
			// the wait forms, including when the Bia branch returns early.
			this.lockControls(true);
			try
			{
				// Clearing both results first makes a reading left from an earlier run count as no
				// reading, rather than as this run's result.
				_corpus4000Info = null;
				_sMeasure = null;
				if ((SettingsControler.Instance.Settings.MeterType == DevicesEnum.None.ToString())
					|| MeterController.IsBiacorpus(EnumUtil.ToEnum<DevicesEnum>(SettingsControler.Instance.Settings.MeterType)))
				{
					if (measureMode == Galleria.Definitions.MeasureMode.Bia)
					{
						System.Threading.CancellationTokenSource cancellationTokenSource = new System.Threading.CancellationTokenSource();
						// The outcome is read only from _messageAfterMeasure right after the
						// dialog call.
						UIExt.ShowWaitDialog(this, connectToDevice, cancellationTokenSource, this.getText("MessungWirdDurchgeführt"));
						if (!string.IsNullOrEmpty(this._messageAfterMeasure))
						{
							if (SettingsControler.Instance.Settings.MeterAutomaticSearch)
							{
								FormHelper.ShowWarning(_messageAfterMeasure);
							}
							else
							{
								// Without automatic search, a failure asks whether the meter is
								// on. On Yes, the measurement is retried once with automatic
								// search switched on, and the flag is switched off again
								// afterwards. A port or meter type found by the retry is still
								// saved by connectToDevice.
								if (FormHelper.ShowQuestion(this._messageAfterMeasure + "\r\nIst das Messgerät eingeschaltet und zeigt Messergebnisse an?")
									== System.Windows.Forms.DialogResult.Yes)
								{
									SettingsControler.Instance.Settings.MeterAutomaticSearch = true;
									cancellationTokenSource = new System.Threading.CancellationTokenSource();
									UIExt.ShowWaitDialog(this, connectToDevice, cancellationTokenSource, this.getText("MessungWirdDurchgeführt"));

									SettingsControler.Instance.Settings.MeterAutomaticSearch = false;

									if (!string.IsNullOrEmpty(this._messageAfterMeasure))
									{
										FormHelper.ShowWarning(_messageAfterMeasure);
									}
									else
									{
										// The found message is shown only when the retry's token
										// was not cancelled.
										if (!cancellationTokenSource.Token.IsCancellationRequested)
										{
											FormHelper.ShowInfo("Messgerät '" + SettingsControler.Instance.Settings.MeterType + "'" +
												" an Port '" + SettingsControler.Instance.Settings.ComPort + "' gefunden");
										}
									}

								}
							}
						}
						// Returns here for Bia on a Biacorpus or unset meter, so the result block
						// below is skipped in that case; the finally block still runs.
						return;
					}
					else if (measureMode != Galleria.Definitions.MeasureMode.Bia)
					{
						// Spectral modes measure on a separate thread, with the mode boxed as
						// object. The progress form is modal here and the worker closes it when
						// done. Abort from the form aborts the thread, which connectMeter catches
						// as ThreadAbortException.
						this._thread = new System.Threading.Thread(connectMeter);
						this._thread.Start(measureMode);
						this._spectralWaitForm = new BelvaLor.Forms.SpectralProgressForm(_talm);
						if (System.Windows.Forms.DialogResult.Abort == this._spectralWaitForm.ShowDialog())
						{
							this._thread?.Abort();
						}
					}
				}
				else
				{
					// Other meter types use a MeterForm created on first use and reused on later
					// calls.
					if (this._meterForm == null)
					{
						this._meterForm = new MeterForm(_talm);
					}
					this._meterForm.ShowDialog();
				}
				// For Bia this is reached only through the MeterForm path above. The meter type is
				// read again from the settings here.
				if (measureMode == Galleria.Definitions.MeasureMode.Bia)
				{
					if (MeterController.IsBiacorpus(EnumUtil.ToEnum<DevicesEnum>(SettingsControler.Instance.Settings.MeterType)) ||
						(EnumUtil.ToEnum<DevicesEnum>(SettingsControler.Instance.Settings.MeterType) == DevicesEnum.None))
					{
						bool hasIncorrctMeasure = false;
						if (this._corpus4000Info != null)
						{
							// A value of -1 in any of the twelve readings, or no reading at all,
							// counts as an incorrect measurement. In that case the fields are
							// cleared instead of loaded.
							if (-1 == this._corpus4000Info.RzLALB || -1 == this._corpus4000Info.XcLALB
								|| -1 == this._corpus4000Info.RzRALA || -1 == this._corpus4000Info.XcRALA
								|| -1 == this._corpus4000Info.RzRBLB || -1 == this._corpus4000Info.XcRBLB
								|| -1 == this._corpus4000Info.RzRARB || -1 == this._corpus4000Info.XcRARB
								|| -1 == this._corpus4000Info.RzRALB || -1 == this._corpus4000Info.XcRALB
								|| -1 == this._corpus4000Info.RzRBLA || -1 == this._corpus4000Info.XcRBLA)
							{
								hasIncorrctMeasure = true;
							}
						}
						else
						{
							hasIncorrctMeasure = true;
						}
						if ((this._corpus4000Info != null) && !hasIncorrctMeasure)
						{
							this.loadCorpusdataToControl(this._corpus4000Info);
						}
						if (hasIncorrctMeasure)
						{
							this.resetCorpusControl();
						}
					}
					else
					{
						// For other meters only the single Rz/Xc pair from MeterForm is copied.
						this.uxRz.Text = this._meterForm.Rz.ToString();
						this.uxXc.Text = this._meterForm.Xc.ToString();
					}
				}
			}
			finally
			{
				this._waitForm?.Dispose();
				this._spectralWaitForm?.Dispose();
				this.lockControls(false);
			}
		}

		/// <summary>
		/// connect to Corpus
		/// </summary>
		/// <param name="oMeasureMode">MeasureMode... typecast inside</param>
		private void connectMeter(object oMeasureMode)
		{
			// Runs on the thread started by checkMeter, hence the object parameter. _isMeasured is
			// reset so that only an OnMeasured event from this run can satisfy the check below.
			var measureMode = (Galleria.Definitions.MeasureMode)oMeasureMode;
			this._isMeasured = false;
			try
			{
				try
				{
					using (MeterController meterController = new MeterController())
					{
						meterController.OnMeasured += new EventHandler(this.meter_OnMeasured);

						string comPort = SettingsControler.Instance.Settings.ComPort;
						DevicesEnum deviceEnum = EnumUtil.ToEnum<DevicesEnum>(SettingsControler.Instance.Settings.MeterType);
						Logger.Instance.Write("measuring on port " + comPort + " ...");
						bool measureResult = false;

						if (measureMode != Galleria.Definitions.MeasureMode.Bia)
						{
							// Spectral data batches are forwarded to the progress form as they
							// arrive; null or empty batches and a missing form are ignored. Only
							// non-Bia modes start a measurement in this method, so for Bia
							// measureResult stays false and _corpus4000Info is not set here.
							meterController.OnSpectralDataReceived += (object sender, EventArgs args) => {

								SValueCollection values = sender as SValueCollection;
								if ((values == null) || (values.Count == 0))
								{
									return;
								}
								if (this._spectralWaitForm == null)
								{
									return;
								}
								this._spectralWaitForm.LoadList(values);
							};
							measureResult = meterController.StartSpectralMeasure(comPort, deviceEnum, measureMode);
						}

						// A result is accepted only if the measure call succeeded, OnMeasured
						// fired, and the object matching the mode exists: Corpus4000Info for Bia,
						// _sMeasure for BcBioz308 or BcBodySpec. In both cases _corpus4000Info is
						// then taken from the controller.
						if ((measureResult) && (this._isMeasured))
						{
							if (((measureMode == Galleria.Definitions.MeasureMode.Bia) && (meterController.Corpus4000Info != null))
								|| ((measureMode == Galleria.Definitions.MeasureMode.BcBioz308 || measureMode == Galleria.Definitions.MeasureMode.BcBodySpec) && (this._sMeasure != null)))
							{
								Logger.Instance.Write("  measure OK.");

								this._corpus4000Info = meterController.Corpus4000Info;
							}
						}

						// The forms are closed through Threadsafe because this code runs off the
						// UI thread. Closing the spectral form ends its ShowDialog call in
						// checkMeter.
						if (this._waitForm != null)
						{
							this.closeWaitForm();
						}

						if (this._spectralWaitForm != null)
						{
							this.closeSpectralWaitForm();
						}

						if ((measureMode == Galleria.Definitions.MeasureMode.Bia) && (this._corpus4000Info == null))
						{
							Logger.Instance.Write("  connectMeter: measure failed.");
							FormHelper.ShowError(this.getText("MeterForm", "ErrorOnConnecting"));
						}
					}
				}
				catch (BelvaLorException bcex)
				{
					this._waitForm?.Close();
					FormHelper.ShowError(this, bcex.Message);
				}
				catch (System.Threading.ThreadAbortException)
				{
					// A ThreadAbortException is raised again at the end of each catch block. After
					// this catch logs trace 1, the outer catch receives the same abort and logs
					// trace 2.
					FormHelper.WriteTrace("NewMeasue.connectMeter: ThreadAbort 1");
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				FormHelper.WriteTrace("NewMeasue.connectMeter: ThreadAbort 2");
			}
		}

		private void closeWaitForm()
		{
			this.Threadsafe(x => {
						x._waitForm.Close();
					});
		}

		private void closeSpectralWaitForm()
		{
			this.Threadsafe(x => {
						x._spectralWaitForm.Close();
					});
		}

		protected void valueChanged(bool val)
		{
			// Keeps all three save buttons and the _valueChanged flag in step.
			this.uxHl7Save.Enabled = val;
			this.uxPrintAndSave.Enabled = val;
			this.uxSave.Enabled = val;
			this._valueChanged = val;
		}
		protected virtual void checkPlausibility()
		{
			// Checks run in this order: height, weight if its box is enabled, Rz/Xc, target
			// weight, lower BMI, checksums, then care data. Any exception stops the remaining
			// checks.
			double height = Converter.ToDouble(this.uxHeight.Text);

			PlausibilityChecker.CheckHeight(height);

			if (this.uxWeight.Enabled)
			{
				PlausibilityChecker.CheckWeight(Converter.ToDouble(this.uxWeight.Text));
			}
			//RZ XC kontrollieren
			if (EnumUtil.ToEnum<DevicesEnum>(SettingsControler.Instance.Settings.MeterType) == DevicesEnum.None
				|| MeterController.IsBiacorpus(EnumUtil.ToEnum<DevicesEnum>(SettingsControler.Instance.Settings.MeterType)))
			{
				// Only the RARB channel is mandatory. The other channels are checked strictly only
				// when they hold a positive value, as decided in checkPlausibilityForControls.
				checkPlausibilityForControls(this.uxRzRARB, this.uxXcRARB, Channel.RARB, true);
				checkPlausibilityForControls(this.uxRzLALB, this.uxXcLALB, Channel.LALB, false);
				checkPlausibilityForControls(this.uxRzLARA, this.uxXcLARA, Channel.RALA, false);
				checkPlausibilityForControls(this.uxRzLBRB, this.uxXcLBRB, Channel.RBLB, false);
				checkPlausibilityForControls(this.uxRzRALB, this.uxXcRALB, Channel.RALB, false);
				checkPlausibilityForControls(this.uxRzLARB, this.uxXcLARB, Channel.RBLA, false);
			}
			else
			{
				// Other meters have a single Rz/Xc pair, which is checked as the mandatory RARB
				// channel.
				int rz = Converter.ToInt32(this.uxRz.Text);
				int xc = Converter.ToInt32(this.uxXc.Text);
				PlausibilityChecker.CheckRzXcPlausibility(rz, xc, Channel.RARB, true);
			}

			//zielgewicht und BMI prüfen
			PlausibilityChecker.CheckTargetWeight(Converter.ToDouble(this.uxTargetWeight.Text));

			double targetWeight = Converter.ToDouble(this.uxTargetWeightFrom.Text);	//von

			// Height is truncated to int and combined with the lower target weight from
			// uxTargetWeightFrom; a height of 175.9 is passed as 175. A resulting BMI under 10 is
			// rejected.
			double dBmi = BusinessLogic.Calculation.BiaCalc.GetBmi((int)height, targetWeight);
			if (dBmi < 10)
			{
				throw new BelvaLorException("Der untere BMI ist ungültig (kleiner 10)!");
			}

			bool valid = true;
			// Each checksum box is passed with the same local value, true.
			this.validateChecksum(this.uxChkRARB, valid);
			this.validateChecksum(this.uxChkLALB, valid);
			this.validateChecksum(this.uxChkLARA, valid);
			this.validateChecksum(this.uxChkLBRB, valid);
			this.validateChecksum(this.uxChkRALB, valid);
			this.validateChecksum(this.uxChkLARB, valid);

			this.validatePflegeData();
		}

		private void validatePflegeData()
		{
			// Care-data checks apply only with the IsPflege licence, and all three fields are
			// parsed up front. A field whose ForeColor equals _defaultValueColor is skipped. A
			// checked field that passes gets WindowText. The first failure marks its field red and
			// is rethrown, so the fields after it are left unchecked.
			if (LicenseController.Licenser.IsPflege)
			{
				double dTemp = Converter.ToDouble(this.uxTemp.Text);
				double dGeriatrieProteinzufuhr = Converter.ToDouble(this.uxGeriatrieProteinzufuhr.Text);
				double dGeriatrieTrinkvolumenMlkg = Converter.ToDouble(this.uxGeriatrieTrinkvolumenMlkg.Text);

				try
				{
					if (this._defaultValueColor != this.uxTemp.ForeColor)
					{
						PlausibilityChecker.CheckBodytemperature(dTemp);
						this.uxTemp.ForeColor = System.Drawing.SystemColors.WindowText;
					}

					if (this._defaultValueColor != this.uxGeriatrieProteinzufuhr.ForeColor)
					{
						PlausibilityChecker.CheckProteinzufuhr(dGeriatrieProteinzufuhr);
						this.uxGeriatrieProteinzufuhr.ForeColor = System.Drawing.SystemColors.WindowText;
					}

					if (this._defaultValueColor != this.uxGeriatrieTrinkvolumenMlkg.ForeColor)
					{
						PlausibilityChecker.CheckTrinkvolumen(dGeriatrieTrinkvolumenMlkg);
						this.uxGeriatrieTrinkvolumenMlkg.ForeColor = System.Drawing.SystemColors.WindowText;
					}
				}
				catch (PlausibilityException plEx)
				{
					if (PlausibilityFieldsEnum.Temperature == plEx.InvalidField)
					{
						this.uxTemp.ForeColor = System.Drawing.Color.Red;
					}
					else if (PlausibilityFieldsEnum.ProteinIntake == plEx.InvalidField)
					{
						this.uxGeriatrieProteinzufuhr.ForeColor = System.Drawing.Color.Red;
					}
					else if (PlausibilityFieldsEnum.FluidIntake == plEx.InvalidField)
					{
						this.uxGeriatrieTrinkvolumenMlkg.ForeColor = System.Drawing.Color.Red;
					}

					throw plEx;
				}

			}
		}
		/// <summary>
		/// test if Corpus parameter are ok
		/// </summary>
		private void checkPlausibilityForControls(Control uxRz, Control uxXc, Channel channel, bool mustHave)
		{
			// Colours are reset to black first, so a field flagged by an earlier run does not stay
			// red once it passes. mustHave is raised to true when either box holds a positive
			// number: with Rz empty and Xc "55", an optional channel is fully checked. An RzXc
			// error marks both boxes red.
			uxRz.ForeColor = System.Drawing.Color.Black;
			uxXc.ForeColor = System.Drawing.Color.Black;

			int rz = Converter.ToInt32(uxRz.Text);
			int xc = Converter.ToInt32(uxXc.Text);
			if (((!string.IsNullOrEmpty(uxRz.Text)) && (rz > 0))
				|| ((!string.IsNullOrEmpty(uxXc.Text)) && (xc > 0)))
			{
				mustHave = true;
			}

			try
			{
				PlausibilityChecker.CheckRzXcPlausibility(rz, xc, channel, mustHave);
			}
			catch (PlausibilityException plEx)
			{
				if (plEx.InvalidField == PlausibilityFieldsEnum.Rz || PlausibilityFieldsEnum.RzXc == plEx.InvalidField)
				{
					uxRz.ForeColor = System.Drawing.Color.Red;
				}

				if (PlausibilityFieldsEnum.Xc == plEx.InvalidField || PlausibilityFieldsEnum.RzXc == plEx.InvalidField)
				{
					uxXc.ForeColor = System.Drawing.Color.Red;
				}

				throw plEx;
			}

		}

		/// <summary>
		/// test if all teh control data if ok
		/// </summary>
		/// <param name="forceException">wether an exception should be thrown or just returns false</param>
		/// <returns>true if data are ok, otherwise false or a exception</returns>
		protected virtual bool checkRelevantFieldsMinimal(bool forceException)
		{
			// Returns true only when height, weight (if its box is enabled) and session number are
			// non-empty and non-zero. Missing data throws PlausibilityException, which is rethrown
			// only if forceException is set. Parse failures from Int32.Parse or Double.Parse fall
			// into the bare catch and yield false even with forceException. For example, a height
			// of "175.5" or "abc" returns false without an exception.
			bool ret = false;
			try
			{
				if (string.IsNullOrEmpty(uxHeight.Text))
				{
					throw new PlausibilityException(PlausibilityFieldsEnum.Height, Channel.Nothing,
						PlausibilityErrorTypeEnum.NoDataEntered, true);
				}
				int value = Int32.Parse(uxHeight.Text);
				if (value == 0)
				{
					throw new PlausibilityException(PlausibilityFieldsEnum.Height, Channel.Nothing,
						PlausibilityErrorTypeEnum.NoDataEntered, true);
				}
				if (uxWeight.Enabled)
				{
					if (string.IsNullOrEmpty(uxWeight.Text))
					{
						throw new PlausibilityException(PlausibilityFieldsEnum.Weight, Channel.Nothing,
							PlausibilityErrorTypeEnum.NoDataEntered, true);
					}
					double value2 = Double.Parse(uxWeight.Text);
					if (0 == value2)
					{
						throw new PlausibilityException(PlausibilityFieldsEnum.Weight, Channel.Nothing,
							PlausibilityErrorTypeEnum.NoDataEntered, true);
					}
				}

				if (string.IsNullOrEmpty(uxActualSession.Text))
				{
					throw new PlausibilityException(PlausibilityFieldsEnum.SessionNo, Channel.Nothing,
						PlausibilityErrorTypeEnum.NoDataEntered, true);
				}
				value = Int32.Parse(uxActualSession.Text);
				if (value == 0)
				{
					throw new PlausibilityException(PlausibilityFieldsEnum.SessionNo, Channel.Nothing,
						PlausibilityErrorTypeEnum.NoDataEntered, true);
				}

				ret = true;
			}
			catch (PlausibilityException ex)
			{
				if (forceException)
				{
					throw ex;
				}
			}
			catch
			{ }

			return ret;
		}

		protected virtual bool checkRelevantFields(bool forceException)
		{
			// Runs the minimal check first and returns its false result unchanged.
			bool ret = this.checkRelevantFieldsMinimal(forceException);
			if (!ret)
			{
				return ret;
			}

			// From here, ret is true only if the Rz/Xc stage below completes.
			ret = false;
			try
			{
				int value = 0;

				//RzXc kontrolle
				if (EnumUtil.ToEnum<DevicesEnum>(SettingsControler.Instance.Settings.MeterType) == DevicesEnum.None
					|| MeterController.IsBiacorpus(EnumUtil.ToEnum<DevicesEnum>(SettingsControler.Instance.Settings.MeterType)))
				{
					// Requires non-empty, non-zero RARB Rz and Xc boxes for Biacorpus or no meter,
					// and uxRz/uxXc for other meters. Exception and parse-failure handling matches
					// checkRelevantFieldsMinimal. An empty RARB Rz box is reported as
					// NoMeasurement; every other gap is reported as NoDataEntered.
					if (string.IsNullOrEmpty(uxRzRARB.Text))
					{
						throw new PlausibilityException(PlausibilityFieldsEnum.Rz, Channel.RARB,
							PlausibilityErrorTypeEnum.NoMeasurement, true);
					}

					value = Int32.Parse(uxRzRARB.Text);
					if (value == 0)
					{
						throw new PlausibilityException(PlausibilityFieldsEnum.Rz, Channel.RARB,
							PlausibilityErrorTypeEnum.NoDataEntered, true);
					}
					if (string.IsNullOrEmpty(uxXcRARB.Text))
					{
						throw new PlausibilityException(PlausibilityFieldsEnum.Xc, Channel.RARB,
							PlausibilityErrorTypeEnum.NoDataEntered, true);
					}

					value = Int32.Parse(uxXcRARB.Text);
					if (value == 0)
					{
						throw new PlausibilityException(PlausibilityFieldsEnum.Xc, Channel.RARB,
							PlausibilityErrorTypeEnum.NoDataEntered, true);
					}
				}
				else
				{
					if (string.IsNullOrEmpty(uxRz.Text))
					{
						throw new PlausibilityException(PlausibilityFieldsEnum.Rz, Channel.RARB,
							PlausibilityErrorTypeEnum.NoDataEntered, true);
					}

					value = Int32.Parse(uxRz.Text);
					if (value == 0)
					{
						throw new PlausibilityException(PlausibilityFieldsEnum.Rz, Channel.RARB,
							PlausibilityErrorTypeEnum.NoDataEntered, true);
					}
					if (string.IsNullOrEmpty(uxXc.Text))
					{
						throw new PlausibilityException(PlausibilityFieldsEnum.Xc, Channel.RARB,
							PlausibilityErrorTypeEnum.NoDataEntered, true);
					}

					value = Int32.Parse(uxXc.Text);
					if (value == 0)
					{
						throw new PlausibilityException(PlausibilityFieldsEnum.Xc, Channel.RARB,
							PlausibilityErrorTypeEnum.NoDataEntered, true);
					}
				}

				ret = true;
			}
			catch (PlausibilityException ex)
			{
				if (forceException)
				{
					throw ex;
				}
			}
			catch
			{ }

			return ret;
		}
		#endregion
	}
}
