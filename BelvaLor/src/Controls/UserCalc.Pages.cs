/*
 * Shows one patient's measurements on a set of tab pages and draws each page from the measurement
 * selected. LoadPatient fills the session box, and selecting its first entry calls
 * fillMeasureList. That method lists the measurements sorted by date and selects the last row, and
 * the list's selection handler then refreshes the pages and raises OnMeasureChange. _patientInfo,
 * _measures and _lastMeasure are shared by every refresh method, which need the first and last to
 * be set. On the CRD page, a refresh lists the analysis database's matching measurements, fits
 * tolerance ellipses to them and draws them; an export stores those ellipses as an analysis group,
 * which the GRD page's group list then offers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.BinaryFileIO;
using BelvaLor.BusinessLogic;
using BelvaLor.Classes;
using BelvaLor.Info;
using BelvaLor.Info.Classes;
using BelvaLor.Kernel;
using BelvaLor.Kernel.Settings;
using BelvaLor.Utils;
using ControlLibrary;
using ControlLibrary.Chart;

namespace BelvaLor.Controls
{
	/// <summary>
	/// The part of UserCalc that none of its other files holds: the controls of its pages, the
	/// events it raises, the patient's measurement list and the drawing of each page.
	/// </summary>
	public sealed partial class UserCalc
	{
		/// <summary>
		/// The 50, 75 and 95 % quantiles of the chi-square distribution with two degrees of freedom,
		/// which scale a bivariate normal's standard ellipse to its tolerance ellipses.
		/// </summary>
		private static readonly double[] sm_chiSquare2 = { -2 * Math.Log(0.5), -2 * Math.Log(0.25), -2 * Math.Log(0.05) };

		/// <summary>
		/// The fifteen row labels of the measure page, in the order of the text boxes and of the
		/// keys in translate; applyBarSettings shows or hides indices 1, 3 and 4 (FM, ECW, PA).
		/// </summary>
		private Label[] _valueLabels;

		/// <summary>
		/// The rows of the two free bars: label, value and bar.
		/// </summary>
		private Control[][] _freeBarRows;

		/// <summary>
		/// The result bars, the two free bars last.
		/// </summary>
		private StatBarBase[] _resultBars;
		/// <summary>
		/// The measurements listed, sorted by date with the oldest first, so the newest is last;
		/// the nomogram, detail, group and BMI pages draw from this list.
		/// </summary>
		private List<MeasureInfo> _measures = new List<MeasureInfo>();

		/// <summary>
		/// Raised after each new selection in the list, with the measurement then held in
		/// _lastMeasure.
		/// </summary>
		public event MeasureEventHandler OnMeasureChange;
		public event BiaMouseEventHandler OnBia2MouseMoved;
		public event PrintCRDEventHandler OnPrintCrdEvent;
		public event PrintCRDEventHandler OnPreviewCrdEvent;
		public event EventHandler SelectTreeEvent;

		/// <summary>
		/// Null again after LoadPatient(null).
		/// </summary>
		public PatientInfo Patient
		{
			get { return _patientInfo; }
		}

		/// <summary>
		/// Shows a patient's measurements, of all sessions or of the session chosen, and selects
		/// the newest; null empties the screen.
		/// </summary>
		public void LoadPatient(PatientInfo patientInfo)
		{
			// Set before the session box is filled, because selecting a session calls
			// fillMeasureList, which reads the patient.
			_patientInfo = patientInfo;
			_lastMeasure = null;
			viewMessung.Items.Clear();
			uxSessions.Items.Clear();
			if (patientInfo == null)
				return;
			resetUI();
			// Entry 0 stands for all sessions; GetViewAllMeasures depends on that position.
			uxSessions.Items.Add(getText("AllSessions"));
			foreach (int session in new Measure().GetSessions(patientInfo.PATIENT_ID))
				uxSessions.Items.Add(session);
			// Moving the selection from none to entry 0 raises SelectedIndexChanged, which loads
			// the measurement list of all sessions.
			uxSessions.SelectedIndex = 0;
		}

		/// <summary>
		/// Whether the list shows the measurements of all sessions.
		/// </summary>
		public bool GetViewAllMeasures()
		{
			// True for entry 0 and also for -1, when nothing is selected, so an empty choice lists
			// every measurement.
			return 0 >= uxSessions.SelectedIndex;
		}

		private void fillMeasureList()
		{
			_measures.Clear();
			System.Collections.ArrayList measures = GetViewAllMeasures() ? new Measure().GetMeasurements(_patientInfo.PATIENT_ID)
				: new Measure().GetMeasurements(_patientInfo.PATIENT_ID, (int)uxSessions.SelectedItem);
			foreach (MeasureInfo measure in measures)
				_measures.Add(measure);
			// Ascending by date, so the row selected below (the last one) is the newest, and the
			// row number passed as row + 1 counts from the oldest.
			_measures.Sort((a, b) => a.Datum.CompareTo(b.Datum));
			initGrid();
			viewMessung.BeginUpdate();
			viewMessung.Items.Clear();
			for (int row = 0; row < _measures.Count; row++)
			{
				ListViewItem item = null;
				foreach (string field in SettingsControler.Instance.Settings.MeasureGridCols)
				{
					// Fields without a column header get no cell, so only the columns that have
					// headers receive values.
					if (getCellHeaderFromField(field) == null)
						continue;
					string text = TableHelper.GetValueAsStringFromName(field, _measures[row], row + 1, _talm);
					if (item == null)
						item = new ListViewItem(text);
					else
						item.SubItems.Add(text);
				}
				// A measurement with no shown column still gets a row, so every row's Tag holds
				// its measurement.
				item = item ?? new ListViewItem(string.Empty);
				item.Tag = _measures[row];
				viewMessung.Items.Add(item);
			}
			viewMessung.EndUpdate();
			if (0 < viewMessung.Items.Count)
			{
				_lastSelectedViewItem = viewMessung.Items.Count - 1;
				// Selecting the row raises viewMessung_SelectedIndexChanged, which draws the
				// pages; an empty list has no row to select, so the pages are refreshed directly.
				viewMessung.Items[_lastSelectedViewItem].Selected = true;
				viewMessung.EnsureVisible(_lastSelectedViewItem);
			}
			else
			{
				refreshSelectedControl();
			}
		}

		private void viewMessung_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A change of selection first deselects the old row, with no item selected; that call
			// is skipped so the pages are drawn once, for the new row.
			if (0 == viewMessung.SelectedItems.Count)
				return;
			_lastSelectedViewItem = viewMessung.SelectedIndices[0];
			refreshSelectedControl();
			OnMeasureChange?.Invoke(this, new MeasureEventArgs(_lastMeasure));
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The group list is refilled each time the page opens, so groups exported from the CRD
			// page since the last visit appear.
			if (uxPageGRD == tabControl1.SelectedTab)
				fillAnalysisGroups();
			// While the tabs are being updated in code, the measurement data are not redrawn on
			// each page change.
			if (!_isTabControl1InUpdate)
				refreshMeasureData();
		}

		/// <summary>
		/// The analysis groups there are, for the group diagram; the one chosen stays chosen.
		/// </summary>
		private void fillAnalysisGroups()
		{
			// The groups are new objects after reloading, so the choice is restored by name; if
			// the name is gone, nothing stays selected.
			string chosen = (uxTbGrdAnalysisGroups.SelectedItem as AnalysisGroupInfo)?.Name;
			uxTbGrdAnalysisGroups.Items.Clear();
			foreach (AnalysisGroupInfo group in AnalysisGroupManager.List())
			{
				uxTbGrdAnalysisGroups.Items.Add(group);
				if (group.Name == chosen)
					uxTbGrdAnalysisGroups.SelectedItem = group;
			}
		}

		private void uxSessions_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_patientInfo != null)
				fillMeasureList();
		}

		public void LockControls(bool locked)
		{
			// Locks the pages while a long task runs; the CRD refresh unlocks them in a finally
			// block.
			Cursor = locked ? Cursors.WaitCursor : Cursors.Default;
			tabControl1.Enabled = !locked;
		}

		private void init()
		{
			resetCrde();
			uxTbGrdAnalysisGroups.ComboBox.DisplayMember = "Name";
			fillAnalysisGroups();
			setQrSize(SettingsControler.Instance.Settings.QrSize);
			// The track bar accepts only 100 to 600, and WinForms throws on a Value outside its
			// range, so the stored size is clamped; for example 800 becomes 600. setQrSize gets
			// the value unclamped.
			trackBar1.Value = Math.Max(trackBar1.Minimum, Math.Min(trackBar1.Maximum, SettingsControler.Instance.Settings.QrSize));
		}

		/// <summary>
		/// The smilies of the result bars, the two free bars' too, follow the setting ShowSmilies; the free bars stay
		/// hidden until a measurement shows the optional values chosen (applyBarSettings).
		/// </summary>
		private void InitBars()
		{
			foreach (StatBarBase bar in _resultBars)
			{
				bar.ShowSmilie = SettingsControler.Instance.Settings.ShowSmilies;
				bar.GradientColors = true;
			}
			_isSmilieSettingLoaded = true;
			// Both free rows start hidden; applyBarSettings shows a row only when an optional
			// value is chosen for it.
			uxVariableLabel.Visible = uxVariableText.Visible = uxVariableBar.Visible = false;
			uxVariableLabel2.Visible = uxVariableText2.Visible = uxVariableBar2.Visible = false;
			rangeBar1.Visible = false;
		}

		protected override void translate()
		{
			// Fifteen keys, one for each label in _valueLabels, in the same order.
			string[] keys = { "Weight", "FM", "BCM", "ECW", "PA", "FFMFM", "RFactor", "HydrFactor", "BMI", "FFM", "HydrationFFM", "TBW", "BMR", "FfmFm", "Notiz" };
			for (int i = 0; i < keys.Length; i++)
				_valueLabels[i].Text = getText(keys[i]);
			TabPage[] pages = { uiPageMeasure, uiPageMultiMeasure, uiPageNomogramm, uiPageKompartiment, uiPageTargetWeight, uxPagePRD, uxPageGRD, uxPageHFDetail, uxPageFFDetail, uxPageCRD, uxPageXrdComparsion, uxPageSegmental, uxPageBmiPercentile, uxPageTrend, uxPageQrCode };
			// Each page's translation key is its Name, which page() also uses as the text until
			// this runs.
			foreach (TabPage page in pages)
				page.Text = getText(page.Name);
		}

		private void uiPageMeasure_Resize(object sender, EventArgs e)
		{
			// The nomogram stays square, with its side the smaller of the panel's width and the
			// height left above the description, never below 50; a 320 by 400 panel with a 40-high
			// description gives min(312, 352) = 312.
			int side = Math.Max(50, Math.Min(uiPanelBia.Width - 8, uiPanelBia.Height - uiBiaDesc.Height - 8));
			nomogram1.Bounds = new Rectangle(4, 4, side, side);
		}

		private void nomogram2_MouseMove(object sender, BiaMouseEventArgs e)
		{
			OnBia2MouseMoved?.Invoke(this, e);
		}

		/// <summary>
		/// The tolerance zone of the nomograms: the extended reference nomogram for sex, age and
		/// the measured height where there is one, else none; the reference cited below follows
		/// the age.
		/// </summary>
		private void setupNomogram(SexEnum sex, int age)
		{
			// Reads the selected measurement's height, so _lastMeasure must be set before this is
			// called; with no matching reference nomogram, both nomograms are only cleared.
			ExtendedNomogramInfo reference = ExtendedNomogramManager.GetNomogram(sex, age, _lastMeasure.Groesse);
			foreach (Nomogram nomogram in new[] { nomogram1, nomogram2 })
			{
				nomogram.Clear();
				if (reference != null)
					nomogram.SetZone(reference);
			}
			// The text switches to the child reference below age 18.
			uiBiaDesc.Text = 18 > age ? C_PICCOLLI_CHILD_TEXT : C_PICCOLLI_TEXT;
		}

		private void refreshNomogram1()
		{
			nomogram1.ClearPoints();
			nomogram1.SetPoint(_lastMeasure.RzHRarf, _lastMeasure.XcHRarf);
		}

		/// <summary>
		/// All listed measurements up to the one selected, that one last.
		/// </summary>
		private void refreshNomogram2()
		{
			nomogram2.ClearPoints();
			// Reference comparison: the selected measurement is skipped here and added after the
			// loop, so it is plotted last. Measurements dated after it are left out, while others
			// with the same date are kept.
			foreach (MeasureInfo measure in _measures)
				if (measure != _lastMeasure && measure.Datum <= _lastMeasure.Datum)
					nomogram2.SetPoint(measure.RzHRarf, measure.XcHRarf);
			nomogram2.SetPoint(_lastMeasure.RzHRarf, _lastMeasure.XcHRarf);
		}

		private void refreshMeasurePage()
		{
			MeasureInfo m = _lastMeasure;
			SexEnum sex = _patientInfo.GESCHLECHT;
			string hint = string.Empty;
			// Runs first because it sets the bar colours, including the PA colours that the PA
			// ranges below read.
			applyBarSettings(m);
			setBar(uiWeightBar, uiWeightText, null, m.Gewicht, "N1");
			setBar(uiFmBar, uiFmText, BarHelper.GetFMSettings(_patientInfo, m.Age, m.Groesse, m.Fm), m.Fm, "N1");
			setBar(uiBcmBar, uiBcmText, BarHelper.GetBcmSettings(sex, m.Groesse, m.Age, m.Bcm, ref hint), m.Bcm, "N1");
			setBar(uiEcwBar, uiEcwText, BarHelper.GetEcwSettings(sex, m.Age, m.EcwPercent), m.EcwPercent, "N1");
			BarSettingInfo pa = BarHelper.GetPASettings(sex, m.PaRARB, m.Age, m.Bmi);
			// The PA bar paints the bands it is given: below, within and above the reference, in
			// the PA colours that applyBarSettings gave it.
			uxPaBar.Clear();
			uxPaBar.AddRange(new RangeBar.Range(pa.LimitLow, uxPaBar.BarColor, RangeBar.SmilieType.Sad, string.Empty));
			uxPaBar.AddRange(new RangeBar.Range(pa.LimitHigh, uxPaBar.BarColor2, RangeBar.SmilieType.Happy, string.Empty));
			uxPaBar.AddRange(new RangeBar.Range(pa.Max, uxPaBar.BarColor, RangeBar.SmilieType.Neutral, string.Empty));
			setBar(uxPaBar, uiPaText, pa, m.PaRARB, "N1");
			StatBarBase ffmFmBar = uiFFMFMBar;
			// The helper may replace the bar through the reference; only the local variable would
			// see a replacement, so uiFFMFMBar is the bar that stays on the page.
			new Helpers.BarHelper().GetFFMFMBar(ref ffmFmBar, sex, m.Ffm_Fm, getText("NormalRange"), null);
			uiFFMFMText.Text = m.Ffm_Fm.ToString("N1");
			setBar(uxRFactorBar, uxRFactorText, null, m.RFactor, "N2");
			uiBmiText.Text = m.Bmi.ToString("N1");
			uiFfmText.Text = m.Ffm.ToString("N1");
			uiHydrationFfmText.Text = m.Ffm_hydration.ToString("N1");
			uiTbwText.Text = m.Tbw.ToString("N1");
			uiBmrText.Text = m.Bmr.ToString("N0");
			uxFfmFmValue.Text = m.Ffm_Fm.ToString("N1");
			uxNotiz.Text = m.Notiz;
		}

		/// <summary>
		/// The bars as the colours page of the options sets them: their colours, the 3D look, and
		/// which of them show for the measurement's age (the settings ShowBar&lt;value&gt;Lt18, Gt18,
		/// Gt30 and Gt60); the two free bars show the optional values chosen, of cell share, ASMI,
		/// FFMI, belly length and BMI, in that order.
		/// </summary>
		private void applyBarSettings(MeasureInfo m)
		{
			Setting settings = SettingsControler.Instance.Settings;
			SexEnum sex = _patientInfo.GESCHLECHT;
			colour(uiWeightBar, settings.WeightBarColorFrom, settings.WeightBarColorTo);
			colour(uiFmBar, settings.FmBarColorFrom, settings.FmBarColorTo);
			colour(uiBcmBar, settings.BcmBarColorFrom, settings.BcmBarColorTo);
			colour(uiEcwBar, settings.EcwBarColorFrom, settings.EcwBarColorTo);
			colour(uxPaBar, settings.PaBarColorFrom, settings.PaBarColorTo);
			foreach (StatBarBase bar in _resultBars)
				bar.BorderStyle = settings.Show3DBars ? BorderStyle.Fixed3D : BorderStyle.None;
			// For FM, ECW and PA, an age group with no setting means the bar shows; the optional
			// values below default to hidden.
			_valueLabels[1].Visible = uiFmText.Visible = uiFmBar.Visible = showBar("Fm", m.Age, true);
			_valueLabels[3].Visible = uiEcwText.Visible = uiEcwBar.Visible = showBar("Ecw", m.Age, true);
			_valueLabels[4].Visible = uiPaText.Visible = uxPaBar.Visible = showBar("Pa", m.Age, true);

			// Only the values chosen for the measurement's age stay, in this order. Each entry
			// holds the key, the value, its reference (or none) and two or three colours. The BMI
			// entry's colours are read here, before the loop recolours the free bars.
			var optional = new[]
			{
				Tuple.Create("Cellshare", m.Zellanteil, BarHelper.GetCellshareSettings(sex, m.Age, m.Zellanteil), new[] { settings.CellshareBarColorFrom, settings.CellshareBarColorTo }),
				Tuple.Create("Asmm", m.ASMI, (BarSettingInfo)null, new[] { settings.AsmiBarColorFrom, settings.AsmiBarColorTo }),
				Tuple.Create("Ffmi", m.FFMI, (BarSettingInfo)null, new[] { settings.FfmiBarColorFrom, settings.FfmiBarColorTo }),
				Tuple.Create("Bellylength", m.Belly_length, BarHelper.GetBellylengthSettings(sex, m.Age, (int)m.Belly_length, false), new[] { settings.BellylengthBarColorLow, settings.BellylengthBarColorNormal, settings.BellylengthBarColorHeigh }),
				Tuple.Create("Bmi", m.Bmi, (BarSettingInfo)null, new[] { uxVariableBar.BarColor, uxVariableBar.BarColor2 })
			}.Where(value => showBar(value.Item1, m.Age, false)).ToArray();
			// Two rows exist, so a third or later chosen value is not shown; with none chosen,
			// both rows are hidden.
			for (int i = 0; i < _freeBarRows.Length; i++)
			{
				foreach (Control control in _freeBarRows[i])
					control.Visible = i < optional.Length;
				if (optional.Length <= i)
					continue;
				StatBarBase bar = (StatBarBase)_freeBarRows[i][2];
				// Hidden, it missed the other bars' anchoring to the page's width.
				bar.Width = uiWeightBar.Width;
				_freeBarRows[i][0].Text = getText(optional[i].Item1);
				setBar(bar, (TextBox)_freeBarRows[i][1], optional[i].Item3, optional[i].Item2, "N1");
				colour(bar, optional[i].Item4[0], optional[i].Item4[1]);
				// Only the belly length entry carries three colours (low, normal, high), which
				// turns the bar to three-colour mode.
				bar.Is3Color = 3 == optional[i].Item4.Length;
				if (bar.Is3Color)
					bar.BarColor3 = optional[i].Item4[2];
			}
		}

		private static void colour(StatBarBase bar, Color from, Color to)
		{
			bar.BarColor = from;
			bar.BarColor2 = to;
		}

		/// <summary>
		/// Whether the options show the bar of the value for the age group of the age (below 18,
		/// from 18, 30 or 60 on); where they have no choice for the group, <paramref name="otherwise"/>.
		/// </summary>
		private static bool showBar(string value, int age, bool otherwise)
		{
			// Builds the setting name from the value and the age group; age 45 with value Fm reads
			// ShowBarFmGt30, and age 17 reads ShowBarFmLt18.
			System.Reflection.PropertyInfo setting = typeof(Setting).GetProperty("ShowBar" + value + (60 <= age ? "Gt60" : 30 <= age ? "Gt30" : 18 <= age ? "Gt18" : "Lt18"));
			return setting == null ? otherwise : (bool)setting.GetValue(SettingsControler.Instance.Settings);
		}

		/// <summary>
		/// Puts a value into its text box and onto its bar, with the bar's range and normal range
		/// where there is a reference; without one the bar spans 0 to twice the value.
		/// </summary>
		private void setBar(StatBarBase bar, TextBox text, BarSettingInfo reference, double value, string format)
		{
			text.Text = value.ToString(format);
			bar.Min = reference == null ? 0 : (int)reference.Min;
			// Without a reference, the bar runs from 0 to twice the value rounded up, at least 2;
			// a weight of 72.4 gives a maximum of 145, and a value of 0.3 or below gives 2.
			bar.Max = reference == null ? (int)Math.Ceiling(2 * Math.Max(1, value)) : (int)reference.Max;
			bar.LimitLow = reference == null ? 0 : reference.LimitLow;
			bar.LimitHigh = reference == null ? 0 : reference.LimitHigh;
			// A target is written only when positive; otherwise the bar's Target is left as it
			// was.
			if (reference != null && 0 < reference.Target)
				bar.Target = reference.Target;
			bar.Position = value;
			bar.Invalidate();
		}

		private void refreshMultiMeaasure()
		{
			userMultiMeasure1.LoadMeasure(_lastMeasure);
		}

		private void refreshPie()
		{
			ucTCM1.HeaderText = _lastMeasure.Datum.ToShortDateString();
			Setting settings = SettingsControler.Instance.Settings;
			foreach (UcTCM pie in new[] { ucTCM1, uiReferenceTCM })
			{
				pie.ColorBcm = settings.TcmColorBcm;
				pie.ColorEcm = settings.TcmColorEcm;
				pie.ColorFfm = settings.TcmColorFfm;
				pie.ColorFm = settings.TcmColorFm;
			}
			// ECM and BCM as shares of the fat-free mass.
			ucTCM1.Bcm = 100 / (1 + _lastMeasure.EcmDivBcm);
			// With ECM/BCM = 0.8, BCM = 100 / 1.8 ≈ 55.6 and ECM ≈ 44.4, so the two sum to 100 and
			// keep the measured ratio.
			ucTCM1.Ecm = 100 - ucTCM1.Bcm;
			ucTCM1.EcmDivBcm = _lastMeasure.EcmDivBcm;
			ucTCM1.Fm = _lastMeasure.FmPercent;
		}

		/// <summary>
		/// The reference compartments: the middle of the healthy fat share for sex and age, and
		/// the median ECM/BCM ratio (ECM and BCM as shares of the fat-free mass).
		/// </summary>
		private void refreshReferencePie()
		{
			SexEnum sex = _patientInfo.GESCHLECHT;
			// For example, with a healthy fat share of 12 to 20 %, the reference uses 16 %.
			double fm = (BusinessLogic.Calculation.Utils.GetMinFmPercent(sex, _lastMeasure.Age) + BusinessLogic.Calculation.Utils.GetMaxFmPercent(sex, _lastMeasure.Age)) / 2;
			double ecmDivBcm = BusinessLogic.Percentile.EcmDivBcm.GetP50(sex, _lastMeasure.Age);
			uiReferenceTCM.Fm = fm;
			uiReferenceTCM.EcmDivBcm = ecmDivBcm;
			uiReferenceTCM.Bcm = 100 / (1 + ecmDivBcm);
			uiReferenceTCM.Ecm = 100 - uiReferenceTCM.Bcm;
		}

		private void loadPatientIIntoTargetWeightControl()
		{
			_ucTargetWeightControl.LoadPatient(_patientInfo, _lastMeasure);
		}

		private void refreshRd(RDControl rd, IEnumerable<MeasureInfo> measures)
		{
			// The points are cleared and the header reloaded each time, because one RDControl is
			// redrawn for each selected measurement.
			rd.ClearPoints();
			rd.LoadPatient(_patientInfo);
			foreach (MeasureInfo measure in measures)
				rd.AddMeasure(measure);
			rd.Invalidate(true);
		}

		/// <summary>
		/// The selected measurement with its dialysis partner, if it has one.
		/// </summary>
		private void refreshPRD()
		{
			List<MeasureInfo> measures = new List<MeasureInfo> { _lastMeasure };
			// A measurement without dialysis has no partner to look up.
			MeasureInfo second = DialysisTypeEnum.Without == _lastMeasure.Dialysis_status ? null : _prdControler.GetSecondMeasure(_lastMeasure);
			if (second != null)
				measures.Add(second);
			refreshRd(uxPRDEllipses, measures);
		}

		/// <summary>
		/// The zone of the analysis group chosen, with all listed measurements while the patient's
		/// data are to be shown.
		/// </summary>
		private void refreshGRD()
		{
			refreshRd(uxGRDEllipses, ShowPatientDataInGrd ? _measures : new List<MeasureInfo>());
			// Runs after the points are drawn; with no group chosen, the selected item is null and
			// ShowZone removes the zone and its quantiles.
			uxGRDEllipses.ShowZone(uxTbGrdAnalysisGroups.SelectedItem as AnalysisGroupInfo);
		}

		private void refreshHFDetail()
		{
			refreshRd(uxHFDetail, _measures);
		}

		private void refreshFFDetail()
		{
			refreshRd(uxFFDetail, _measures);
		}

		private void refreshBmiPercentile()
		{
			uxBmiPercentile.ClearList();
			ChartItemCollection bmi = new ChartItemCollection { ChartType = ChartTypeEnum.CHART_LINE, ChartDescription = "BMI", ForeColor = Color.DarkBlue };
			List<string> dates = new List<string>();
			foreach (MeasureInfo measure in _measures)
			{
				bmi.Add(measure.Bmi);
				dates.Add(measure.Datum.ToShortDateString());
			}
			uxBmiPercentile.DateList = dates.ToArray();
			uxBmiPercentile.AddList(bmi);
			uxBmiPercentile.Invalidate();
		}

		/// <summary>
		/// The CRD page without an analysis: the measurement on its extended reference nomogram,
		/// or on the nomogram loaded or computed last; the analysis measurements' points too when
		/// they are to be shown.
		/// </summary>
		private void refreshCrdeLight()
		{
			uxCRD.ClearPoints();
			if (_lastMeasure == null)
				return;
			// A zone computed on this page takes precedence over the nomogram stored with the
			// measurement; with neither, the points are drawn without a zone.
			if (_crdSubNomogram != null)
				uxCRD.SetZone(_crdSubNomogram.ToNomogramInfo());
			else if (_lastMeasure.CrdeNomogram != null)
				uxCRD.SetZone(_lastMeasure.CrdeNomogram);
			if (uxTbCrdShowMeasure.Checked && _crdAnalysisMeasures != null)
				foreach (AnalysisMeasureInfo measure in _crdAnalysisMeasures)
					uxCRD.AddLastPointsAfter(measure.Rz_h, measure.Xc_h);
			// The selected measurement is plotted after the analysis points, as the last point.
			uxCRD.SetPoint(_lastMeasure.RzHRarf, _lastMeasure.XcHRarf);
			// Empty until a refresh has listed analysis measurements.
			uxCRDMeasureCount.Text = _crdAnalysisMeasures == null ? string.Empty : string.Format("n = {0}", _crdAnalysisMeasures.Count);
		}

		private AnalysisMeasureFilterInfo getAnalysisMeasureFilterInfo()
		{
			CrdAnalysisControl c = _crdAnalysisControl1;
			return new AnalysisMeasureFilterInfo
			{
				Sex = c.uxSexMale.Checked ? SexEnum.Male : SexEnum.Female,
				Country = c.uxCountries.Text,
				UseAge = c.uxUseAge.Checked, AgeDistance = c.uxDistanceAge.Text.ToInt(), UseAgeRange = c.uxUseAgeRange.Checked, AgeLower = c.uxAgeLower.Text.ToInt(), AgeUpper = c.uxAgeUpper.Text.ToInt(),
				UseHeight = c.uxUseHeight.Checked, HeightDistance = c.uxDistanceHeight.Text.ToDouble(), UseHeightRange = c.uxUseHeightRange.Checked, HeightLower = c.uxHeightLower.Text.ToDouble(), HeightUpper = c.uxHeightUpper.Text.ToDouble(),
				UseWeight = c.uxUseWeight.Checked, WeightDistance = c.uxDistanceWeight.Text.ToDouble(), UseWeightRange = c.uxUseWeightRange.Checked, WeightLower = c.uxWeightLower.Text.ToDouble(), WeightUpper = c.uxWeightUpper.Text.ToDouble(),
				UseBmi = c.uxUseBMI.Checked, BmiDistance = c.uxDistanceBMI.Text.ToDouble(), UseBmiRange = c.uxUseBmiRange.Checked, BmiLower = c.uxBmiLower.Text.ToDouble(), BmiUpper = c.uxBmiUpper.Text.ToDouble(),
				UseFm = c.uxUseFM.Checked, FmDistance = c.uxDistanceFM.Text.ToDouble(), UseFmRange = c.uxUseFmRange.Checked, FmLower = c.uxFmLower.Text.ToDouble(), FmUpper = c.uxFmUpper.Text.ToDouble(),
				UseBcm = c.uxUseBCM.Checked, BcmDistance = c.uxDistanceBCM.Text.ToDouble(), UseBcmRange = c.uxUseBcmRange.Checked, BcmLower = c.uxBcmLower.Text.ToDouble(), BcmUpper = c.uxBcmUpper.Text.ToDouble(),
				UsePa = c.uxUsePA.Checked, PaDistance = c.uxDistancePA.Text.ToDouble(), UsePaRange = c.uxUsePaRange.Checked, PaLower = c.uxPaLower.Text.ToDouble(), PaUpper = c.uxPaUpper.Text.ToDouble()
			};
		}

		/// <summary>
		/// The measurements of the analysis database that pass the filter: of its sex and country,
		/// each value used within its distance of the selected measurement's or in its range.
		/// </summary>
		private AnalysisMeasureCollection listAnalysisMeasures()
		{
			AnalysisMeasureCollection result = new AnalysisMeasureCollection();
			if (_lastMeasure == null)
				return result;
			AnalysisMeasureFilterInfo f = getAnalysisMeasureFilterInfo();
			MeasureInfo m = _lastMeasure;
			foreach (System.Data.DataRow row in AnalysisMeasure.Instance.ListMeasuresAsTable().Rows)
			{
				AnalysisMeasureInfo a = new AnalysisMeasureInfo(row);
				// An empty country accepts every country. Every criterion that is used must pass,
				// so the filters combine with AND.
				if (a.Sex == f.Sex && (string.IsNullOrEmpty(f.Country) || f.Country == a.Country)
					&& passes(f.UseAge, f.AgeDistance, f.UseAgeRange, f.AgeLower, f.AgeUpper, a.Age, m.Age)
					&& passes(f.UseHeight, f.HeightDistance, f.UseHeightRange, f.HeightLower, f.HeightUpper, a.Height, m.Groesse)
					&& passes(f.UseWeight, f.WeightDistance, f.UseWeightRange, f.WeightLower, f.WeightUpper, a.Weight, m.Gewicht)
					&& passes(f.UseBmi, f.BmiDistance, f.UseBmiRange, f.BmiLower, f.BmiUpper, a.Bmi, m.Bmi)
					&& passes(f.UseFm, f.FmDistance, f.UseFmRange, f.FmLower, f.FmUpper, a.Fm, m.Fm)
					&& passes(f.UseBcm, f.BcmDistance, f.UseBcmRange, f.BcmLower, f.BcmUpper, a.Bcm, m.Bcm)
					&& passes(f.UsePa, f.PaDistance, f.UsePaRange, f.PaLower, f.PaUpper, a.Pa, m.PaRARB))
					result.Add(a);
			}
			return result;
		}

		private static bool passes(bool useDistance, double distance, bool useRange, double lower, double upper, double value, double own)
		{
			// The distance is measured from the patient's own value and the range bounds count as
			// inside; own age 40 with distance 5 lets 45 pass and rejects 46. A criterion that is
			// not used always passes.
			return (!useDistance || Math.Abs(value - own) <= distance) && (!useRange || (lower <= value && value <= upper));
		}

		/// <summary>
		/// The CRD page's own zone as a nomogram; null when none has been computed.
		/// </summary>
		private SubNomogram getSubNomogram()
		{
			// The zone counts as present only when its first semi-axes are both positive.
			if (0 >= uxCRD.A1 || 0 >= uxCRD.B1)
				return null;
			return new SubNomogram { Ox = uxCRD.Ox, Oy = uxCRD.Oy, A1 = uxCRD.A1, B1 = uxCRD.B1, A2 = uxCRD.A2, B2 = uxCRD.B2, A3 = uxCRD.A3, B3 = uxCRD.B3, Angle = uxCRD.Angle };
		}

		/// <summary>
		/// The tolerance ellipses of the points' R/H, Xc/H: centred on their mean, with the axes of
		/// their covariance scaled to hold 50, 75 and 95 % of a normal population; null for fewer
		/// than three points.
		/// </summary>
		private static SubNomogram toleranceZone(AnalysisMeasureCollection measures)
		{
			int n = measures.Count;
			// A sample covariance needs at least two points; fewer than three gives no zone, and
			// refreshCrdeLight then falls back to the measurement's own nomogram.
			if (3 > n)
				return null;
			double mx = 0, my = 0, sxx = 0, syy = 0, sxy = 0;
			foreach (AnalysisMeasureInfo m in measures)
			{
				mx += m.Rz_h / n;
				my += m.Xc_h / n;
			}
			foreach (AnalysisMeasureInfo m in measures)
			{
				// Sample covariance, dividing by n − 1, around the means computed above.
				sxx += (m.Rz_h - mx) * (m.Rz_h - mx) / (n - 1);
				syy += (m.Xc_h - my) * (m.Xc_h - my) / (n - 1);
				sxy += (m.Rz_h - mx) * (m.Xc_h - my) / (n - 1);
			}
			// The covariance matrix's eigenvalues are mean ± root; with sxx = syy = 2 and sxy = 1,
			// mean = 2 and root = 1, so the major and minor variances are 3 and 1.
			double mean = (sxx + syy) / 2, root = Math.Sqrt((sxx - syy) * (sxx - syy) / 4 + sxy * sxy);
			double major = mean + root, minor = Math.Max(0, mean - root);
			double[] a = new double[3], b = new double[3];
			for (int i = 0; i < 3; i++)
			{
				// Each semi-axis is the square root of its variance times the quantile; a major
				// variance of 4 gives 2.35 for 50 % (4 × 1.386) and 4.89 for 95 % (4 × 5.991).
				a[i] = Math.Sqrt(major * sm_chiSquare2[i]);
				b[i] = Math.Sqrt(minor * sm_chiSquare2[i]);
			}
			// The major axis's direction (sxy, major − sxx), in degrees; the example above gives
			// atan2(1, 1) = 45°. With no correlation, the axis lies along the larger variance, at
			// 0° or 90°.
			double angle = sxy == 0 ? (sxx >= syy ? 0 : 90) : Math.Atan2(major - sxx, sxy) * 180 / Math.PI;
			return new SubNomogram { Ox = mx, Oy = my, A1 = a[0], B1 = b[0], A2 = a[1], B2 = b[1], A3 = a[2], B3 = b[2], Angle = angle };
		}

		private void crdAnalysisControl1_OnRefreshClicked(object sender, EventArgs e)
		{
			LockControls(true);
			try
			{
				// Both results are kept in fields: refreshCrdeLight draws them, and the export
				// reads the count.
				_crdAnalysisMeasures = listAnalysisMeasures();
				_crdSubNomogram = toleranceZone(_crdAnalysisMeasures);
				// The page's previous own zone is removed before the new one is drawn.
				uxCRD.ClearOwnZone();
				refreshCrdeLight();
			}
			finally
			{
				LockControls(false);
			}
		}

		private void _crdAnalysisControl1_OnShowPointsClickedEvent(object sender, EventArgs e)
		{
			// The sender carries the new checked state as a bool.
			uxTbCrdShowMeasure.Checked = (bool)sender;
			refreshCrdeLight();
		}

		/// <summary>
		/// Keeps the computed zone as an analysis group under a name asked for.
		/// </summary>
		private void crdAnanlysisControl1_OnExportClickedEvent(object sender, EventArgs e)
		{
			SubNomogram sn = getSubNomogram();
			// Nothing to export until a refresh has computed a zone.
			if (sn == null)
				return;
			using (InputForm input = new InputForm(_talm))
			{
				if (DialogResult.OK != input.ShowDialog(this) || string.IsNullOrEmpty(input.uiInputBox.Text))
					return;
				if (AnalysisGroupManager.ExistGroupName(input.uiInputBox.Text))
				{
					Helpers.FormHelper.ShowError(getText("GroupExists"));
					return;
				}
				AnalysisGroupInfo group = sn.ToNomogramInfo().ToAnalysisGroupInfo();
				group.Name = input.uiInputBox.Text;
				// The group records how many analysis measurements the zone was computed from, or
				// 0 when none were listed.
				group.N = _crdAnalysisMeasures == null ? 0 : _crdAnalysisMeasures.Count;
				AnalysisGroupManager.Create(group);
			}
		}

		private string getNomogramFilename(NomogramTypeEnum type, bool withDate)
		{
			string name = string.Format("{0}_{1}_{2}", type, _patientInfo.NAME, _patientInfo.VORNAME);
			// The date part is the current day as yyyyMMdd, placed before the extension.
			return withDate ? string.Format("{0}_{1:yyyyMMdd}.crd", name, DateTime.Now) : name + ".crd";
		}

		private bool saveNomogram(IBinaryFileIO file, NomogramTypeEnum type, NomogramInfo nomogram, AnalysisMeasureCollection measures, AnalysisMeasureFilterInfo filterInfo, SexEnum sex)
		{
			VectorCollection points = new VectorCollection();
			foreach (AnalysisMeasureInfo measure in measures)
				points.Add(new Vector(measure.Rz_h, measure.Xc_h));
			// The stored name is the file's name without its extension; the method returns Save's
			// result.
			return file.Save(new NomogramFileInfo
			{
				Name = System.IO.Path.GetFileNameWithoutExtension(file.Filename),
				NomogramType = type,
				Nomogram = nomogram,
				Points = points,
				N = measures.Count,
				Sex = sex,
				FilterInfo = filterInfo
			});
		}

		/// <summary>
		/// Builds the fifteen pages and their controls in code, then wires the events last, after
		/// every control they touch exists.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			tabControl1 = new TabControl { Dock = DockStyle.Fill, Name = "tabControl1" };
			uiPageMeasure = page("uiPageMeasure");
			uiPageMultiMeasure = page("uiPageMultiMeasure");
			uiPageNomogramm = page("uiPageNomogramm");
			uiPageKompartiment = page("uiPageKompartiment");
			uiPageTargetWeight = page("uiPageTargetWeight");
			uxPagePRD = page("uxPagePRD");
			uxPageGRD = page("uxPageGRD");
			uxPageHFDetail = page("uxPageHFDetail");
			uxPageFFDetail = page("uxPageFFDetail");
			uxPageCRD = page("uxPageCRD");
			uxPageXrdComparsion = page("uxPageXrdComparsion");
			uxPageSegmental = page("uxPageSegmental");
			uxPageBmiPercentile = page("uxPageBmiPercentile");
			uxPageTrend = page("uxPageTrend");
			uxPageQrCode = page("uxPageQrCode");

			// measure page: the list above, the BIA panel and the bars below it
			uiMeasurePanel = new Panel { Dock = DockStyle.Top, Height = 150 };
			viewMessung = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, Name = "viewMessung" };
			uxSessions = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, Name = "uxSessions" };
			uiMeasurePanel.Controls.Add(viewMessung);
			uiMeasurePanel.Controls.Add(uxSessions);
			uiAgeLabel = new Label { Dock = DockStyle.Top, Height = 20, Name = "uiAgeLabel" };
			uiPanelBia = new Panel { Dock = DockStyle.Left, Width = 320 };
			nomogram1 = new Nomogram { Name = "nomogram1", SmallImage = true };
			uiBiaDesc = new Label { Dock = DockStyle.Bottom, Height = 40, Font = new Font(Font.FontFamily, 7) };
			uxMeasureStatus = new PictureBox { Dock = DockStyle.Bottom, Height = 80, SizeMode = PictureBoxSizeMode.Zoom };
			uiPanelBia.Controls.AddRange(new Control[] { nomogram1, uxMeasureStatus, uiBiaDesc });
			uiPanelBars = new Panel { Dock = DockStyle.Fill, AutoScroll = true, Width = 510 };
			uiWeightBar = new StatBar { Name = "uiWeightBar" }; uiFmBar = new StatBar { Name = "uiFmBar" }; uiBcmBar = new StatBar { Name = "uiBcmBar" }; uiEcwBar = new StatBar { Name = "uiEcwBar" }; uiFFMFMBar = new StatBar { Name = "uiFFMFMBar" };
			uxRFactorBar = new StatBar { Name = "uxRFactorBar" }; uxHydrFactorBar = new StatBar { Name = "uxHydrFactorBar" }; uxVariableBar = new StatBar { Name = "uxVariableBar" }; uxVariableBar2 = new StatBar { Name = "uxVariableBar2" };
			uxPaBar = new RangeBar { Name = "uxPaBar" }; rangeBar1 = new RangeBar { Name = "rangeBar1" };
			uiWeightText = new TextBox { Name = "uiWeightText" }; uiFmText = new TextBox { Name = "uiFmText" }; uiBcmText = new TextBox { Name = "uiBcmText" }; uiEcwText = new TextBox { Name = "uiEcwText" }; uiPaText = new TextBox { Name = "uiPaText" }; uiFFMFMText = new TextBox { Name = "uiFFMFMText" };
			uxRFactorText = new TextBox { Name = "uxRFactorText" }; uxHydrFactorText = new TextBox { Name = "uxHydrFactorText" }; uiBmiText = new TextBox { Name = "uiBmiText" }; uiFfmText = new TextBox { Name = "uiFfmText" }; uiHydrationFfmText = new TextBox { Name = "uiHydrationFfmText" };
			uiTbwText = new TextBox { Name = "uiTbwText" }; uiBmrText = new TextBox { Name = "uiBmrText" }; uxFfmFmValue = new TextBox { Name = "uxFfmFmValue" }; uxNotiz = new TextBox { Name = "uxNotiz", Multiline = true, Height = 60 };
			uxVariableText = new TextBox { Name = "uxVariableText" }; uxVariableText2 = new TextBox { Name = "uxVariableText2" };
			uiFFMFMLabel = new Label(); uxRFactorLabel = new Label(); uxHydrFactorLabel = new Label(); uxVariableLabel = new Label(); uxVariableLabel2 = new Label();
			_valueLabels = new[] { new Label(), new Label(), new Label(), new Label(), new Label(), uiFFMFMLabel, uxRFactorLabel, uxHydrFactorLabel, new Label(), new Label(), new Label(), new Label(), new Label(), new Label(), new Label() };
			TextBox[] texts = { uiWeightText, uiFmText, uiBcmText, uiEcwText, uiPaText, uiFFMFMText, uxRFactorText, uxHydrFactorText, uiBmiText, uiFfmText, uiHydrationFfmText, uiTbwText, uiBmrText, uxFfmFmValue, uxNotiz };
			StatBarBase[] bars = { uiWeightBar, uiFmBar, uiBcmBar, uiEcwBar, uxPaBar, uiFFMFMBar, uxRFactorBar, uxHydrFactorBar };
			_resultBars = bars.Concat(new StatBarBase[] { uxVariableBar, uxVariableBar2 }).ToArray();
			// The two free bars' rows follow the bars' rows.
			_freeBarRows = new[] { new Control[] { uxVariableLabel, uxVariableText, uxVariableBar }, new Control[] { uxVariableLabel2, uxVariableText2, uxVariableBar2 } };
			for (int i = 0; i < _freeBarRows.Length; i++)
			{
				int y = (bars.Length + i) * 28;
				_freeBarRows[i][0].SetBounds(8, 11 + y, 130, 20);
				_freeBarRows[i][1].SetBounds(140, 8 + y, 60, _freeBarRows[i][1].Height);
				_freeBarRows[i][2].SetBounds(205, 6 + y, 300, 24);
				((TextBox)_freeBarRows[i][1]).ReadOnly = true;
				_freeBarRows[i][2].Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			}
			for (int i = 0; i < texts.Length; i++)
			{
				int row = i < bars.Length ? i : i + 2;
				_valueLabels[i].SetBounds(8, 11 + row * 28, 130, 20);
				texts[i].SetBounds(140, 8 + row * 28, i == texts.Length - 1 ? 400 : 60, texts[i].Height);
				texts[i].ReadOnly = true;
				texts[i].TextAlign = i == texts.Length - 1 ? HorizontalAlignment.Left : HorizontalAlignment.Right;
				uiPanelBars.Controls.Add(_valueLabels[i]);
				uiPanelBars.Controls.Add(texts[i]);
				if (i < bars.Length)
				{
					bars[i].SetBounds(205, 6 + i * 28, 300, 24);
					bars[i].Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
					uiPanelBars.Controls.Add(bars[i]);
				}
			}
			uiPanelBars.Controls.AddRange(new Control[] { uxVariableLabel, uxVariableText, uxVariableBar, uxVariableLabel2, uxVariableText2, uxVariableBar2, rangeBar1 });
			uiBellylengthColors = new Panel { Visible = false };
			uiPanelBars.Controls.Add(uiBellylengthColors);
			panel1 = new Panel { Dock = DockStyle.Fill };
			splitter2 = new Splitter { Dock = DockStyle.Left };
			panel1.Controls.AddRange(new Control[] { uiPanelBars, splitter2, uiPanelBia });
			splitter1 = new Splitter { Dock = DockStyle.Top };
			uiPageMeasure.Controls.AddRange(new Control[] { panel1, uiAgeLabel, splitter1, uiMeasurePanel });

			userMultiMeasure1 = new UserMultiMeasure(_talm) { Dock = DockStyle.Fill };
			uiPageMultiMeasure.Controls.Add(userMultiMeasure1);
			nomogram2 = new Nomogram { Dock = DockStyle.Fill, Name = "nomogram2" };
			uiPageNomogramm.Controls.Add(nomogram2);

			uxPrdContainer = new SplitContainer { Dock = DockStyle.Fill };
			uxPagePRD.Controls.Add(uxPrdContainer);
			uxGrdPanel = new Panel { Dock = DockStyle.Fill };
			toolStrip2 = new ToolStrip();
			uxTbGrdShowMeasure = new ToolStripButton { CheckOnClick = true, Checked = true, Name = "uxTbGrdShowMeasure" };
			uxTbGrdReset = new ToolStripButton { Name = "uxTbGrdReset" };
			uxTbGrdAnalysisGroups = new ToolStripComboBox { Name = "uxTbGrdAnalysisGroups", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
			toolStrip2.Items.AddRange(new ToolStripItem[] { uxTbGrdAnalysisGroups, uxTbGrdShowMeasure, uxTbGrdReset });
			uxPageGRD.Controls.Add(uxGrdPanel);
			uxPageGRD.Controls.Add(toolStrip2);

			uxCrdContainer = new SplitContainer { Dock = DockStyle.Fill };
			uxCRD = new Nomogram { Dock = DockStyle.Fill, Name = "uxCRD" };
			uxCRDMeasureCount = new Label { Dock = DockStyle.Bottom, Height = 20 };
			uxCrdeInfos2 = new Panel { Dock = DockStyle.Bottom, Height = 60, Visible = false };
			uxCRDMeanStdDev = new Label { Dock = DockStyle.Fill };
			uxCrdeInfos2.Controls.Add(uxCRDMeanStdDev);
			propertyGrid1 = new PropertyGrid { Dock = DockStyle.Bottom, Visible = false };
			uxCrdContainer.Panel1.Controls.AddRange(new Control[] { uxCRD, uxCRDMeasureCount, uxCrdeInfos2, propertyGrid1 });
			toolStrip3 = new ToolStrip();
			uxTbCrdSave = new ToolStripButton { Name = "uxTbCrdSave" };
			uxTbCrdReset = new ToolStripButton { Name = "uxTbCrdReset" };
			uxTbCrdPreview = new ToolStripButton { Name = "uxTbCrdPreview" };
			uxTbCrdShowMeasure = new ToolStripButton { CheckOnClick = true, Name = "uxTbCrdShowMeasure" };
			toolStrip3.Items.AddRange(new ToolStripItem[] { uxTbCrdSave, uxTbCrdReset, new ToolStripSeparator(), uxTbCrdPreview, uxTbCrdShowMeasure });
			uxPageCRD.Controls.Add(uxCrdContainer);
			uxPageCRD.Controls.Add(toolStrip3);

			uxBmiPercentile = new ChartControl2 { Dock = DockStyle.Fill, AutoAbstand = true, MarginLeft = 60 };
			uxPageBmiPercentile.Controls.Add(uxBmiPercentile);
			uxQrCode = new PictureBox { Location = new Point(8, 40), SizeMode = PictureBoxSizeMode.Zoom };
			trackBar1 = new TrackBar { Location = new Point(8, 4), Width = 200, Minimum = 100, Maximum = 600, TickFrequency = 50 };
			label1 = new Label { Location = new Point(216, 8) };
			uxPageQrCode.Controls.AddRange(new Control[] { uxQrCode, trackBar1, label1 });

			tabControl1.TabPages.AddRange(new[] { uiPageMeasure, uiPageMultiMeasure, uiPageNomogramm, uiPageKompartiment, uiPageTargetWeight, uxPagePRD, uxPageGRD, uxPageHFDetail, uxPageFFDetail, uxPageCRD, uxPageXrdComparsion, uxPageSegmental, uxPageBmiPercentile, uxPageTrend, uxPageQrCode });
			Controls.Add(tabControl1);
			Name = "UserCalc";
			Size = new Size(830, 560);

			viewMessung.SelectedIndexChanged += viewMessung_SelectedIndexChanged;
			uxSessions.SelectedIndexChanged += uxSessions_SelectedIndexChanged;
			tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
			uiPageMeasure.Resize += uiPageMeasure_Resize;
			uxTbGrdShowMeasure.Click += (sender, e) => refreshGRD();
			uxTbGrdReset.Click += (sender, e) => resetGrde();
			uxTbGrdAnalysisGroups.SelectedIndexChanged += (sender, e) => refreshGRD();
			uxTbCrdSave.Click += uxTbCrdSave_Click;
			uxTbCrdReset.Click += uxTbCrdReset_Click;
			uxTbCrdPreview.Click += uxTbCrdPreview_Click;
			uxTbCrdShowMeasure.Click += uxTbCrdShowMeasure_Click;
			trackBar1.Scroll += trackBar1_Scroll;
		}

		private static TabPage page(string name)
		{
			// The name also serves as the page text until translate replaces it with the
			// translation keyed by that name.
			return new TabPage { Name = name, Text = name, UseVisualStyleBackColor = true };
		}
	}
}
