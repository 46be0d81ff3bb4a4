/*
 * Resets, rebuilds and refreshes the measurement views of the UserCalc control. resetUI empties
 * every result box, bar, nomogram and chart and restores the composition defaults. initGrid builds
 * the measurement list columns from the saved column settings through getCellHeaderFromField,
 * which drops columns that need a license or setting by returning null. Selecting a row runs
 * refreshSelectedControl, which recalculates the chosen MeasureInfo, stores it in _lastMeasure and
 * calls refreshMeasureData. That method decides which tab pages exist, sets the status picture and
 * the R/X factors, and then refreshes only the selected page. The segmental and trend usecases are
 * created lazily on first use and are cleared by resetUI when present.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BelvaLor.Info;
using BelvaLor.BaseForms;
using BelvaLor.Core.Logging;
using BelvaLor.Kernel.Settings;
using BelvaLor.Licensing;
using BelvaLor.BLL;
using BelvaLor.Classes;
using ControlLibrary;
using BelvaLor.DataAccess;
using BelvaLor.MVC.Usecases;
using BelvaLor.BusinessLogic.Calculation;
using BelvaLor.BusinessLogic;
using BelvaLor.Controler;

namespace BelvaLor.Controls
{
    public sealed partial class UserCalc : BaseControl
    {
        /// <summary>
        /// Empties all measurement results but rebuilds the patient header line from _patientInfo,
        /// so _patientInfo must be set before this runs. Text boxes are changed through Threadsafe,
        /// while bars, nomograms and ellipse charts are cleared by direct calls. The composition
        /// charts get fixed defaults, and the target weight control is emptied.
        /// </summary>
        private void resetUI()
        {
            this.uiAgeLabel.Threadsafe(a =>
            {
                // Any sex value other than Male shows the "F" text. The height is stored in
                // centimetres and shown in metres: ST_GROESSE 175 / 100d with format N2 gives
                // "1.75 m", using the current culture's decimal separator.
                a.Text = $"{getText("PatientGrid", "SEX")}: {(_patientInfo.GESCHLECHT == SexEnum.Male ? getText("PatientGrid", "M") : getText("PatientGrid", "F"))}"
                + $"            {getText("Age")}: {_patientInfo.Age}"
                + $"            {getText("Size")}: {_patientInfo.ST_GROESSE / 100d:N2} m";
            });
            this.uiBmiText.Threadsafe(a => a.Text = "");
            this.uiFfmText.Threadsafe(a => a.Text = "");
            this.uiHydrationFfmText.Threadsafe(a => a.Text = "");
            this.uxFfmFmValue.Threadsafe(a => a.Text = "");
            this.uiTbwText.Threadsafe(a => a.Text = "");
            this.uiBmrText.Threadsafe(a => a.Text = "");
            this.uiWeightText.Threadsafe(a => a.Text = "");
            this.uiFmText.Threadsafe(a => a.Text = "");
            this.uiBcmText.Threadsafe(a => a.Text = "");
            this.uiPaText.Threadsafe(a => a.Text = "");
            this.uiEcwText.Threadsafe(a => a.Text = "");
            this.uiFFMFMText.Threadsafe(a => a.Text = "");
            // The second bar colour is set to white here. The bar itself is cleared further down
            // with the other bars.
            this.uiFFMFMBar.BarColor2 = Color.White;
            this.uxVariableText.Threadsafe(a => a.Text = "");
            this.uxVariableBar.Clear();
            this.uxVariableText2.Threadsafe(a => a.Text = "");
            this.uxVariableBar2.Clear();
            this.uxRFactorText.Threadsafe(a => a.Text = "");
            this.uxHydrFactorText.Threadsafe(a => a.Text = "");
            this.rangeBar1.Clear();
            this.uxNotiz.Threadsafe(a => a.Text = "");
            this.uiWeightBar.Clear();
            this.uiFmBar.Clear();
            this.uiBcmBar.Clear();
            this.uxPaBar.Clear();
            this.uiFFMFMBar.Clear();
            this.uiEcwBar.Clear();
            this.uxRFactorBar.Clear();
            this.uxHydrFactorBar.Clear();
            this.nomogram1.Clear();
            this.nomogram1.Invalidate();
            // The belly length colour legend is hidden. Nothing in this method makes it visible
            // again.
            this.uiBellylengthColors.Threadsafe(a => a.Visible = false);

			// The old status image is disposed before the reference is dropped so its bitmap
			// resources are freed at once. refreshMeasureData creates a new Bitmap for this box on
			// every refresh of the measure-related pages.
			if (uxMeasureStatus.Image != null)
			{
				uxMeasureStatus.Image.Dispose();
				uxMeasureStatus.Image = null;
			}
            // The trend, segmental and edema usecases exist only after their page has been loaded
            // once, so each is cleared only when it is not null.
            if (_ucTrend != null)
            {
                _ucTrend.Clear();
            }
            if (_ucSegmental != null)
            {
                _ucSegmental.Clear();
            }
            if (_ucSegmentalEdema != null)
            {
                _ucSegmentalEdema.Clear();
            }
			if (_ucTrend != null)
			{
				_ucTrend.Clear();
			}
            this.nomogram2.Clear();
            this.nomogram2.Invalidate();
            // resetCrde clears the CRDE state before the CRD control is invalidated, so the next
            // repaint no longer shows the previous measurement.
            this.resetCrde();
            this.uxCRD.Invalidate();
            this.uxPRDEllipses.ClearPoints();
            this.uxGRDEllipses.ClearPoints();
            this.uxHFDetail.ClearPoints();
            this.uxFFDetail.ClearPoints();
            // Both the reference and the patient composition controls go back to BCM 50, ECM/BCM
            // 1.00 and FM 30, which gives them a fixed starting state until a measurement is
            // loaded.
            this.uiReferenceTCM.Bcm = 50;
            this.uiReferenceTCM.EcmDivBcm = 1.00;
            this.uiReferenceTCM.Fm = 30;
            this.ucTCM1.HeaderText = "";
            this.ucTCM1.Bcm = 50;
            this.ucTCM1.EcmDivBcm = 1.00;
            this.ucTCM1.Fm = 30;
            // Passing null for both patient and measure empties the target weight control.
            this._ucTargetWeightControl.LoadPatient(null, null);
        }
        /// <summary>
        /// Gives every result text box and the note box the system window background colour. If a
        /// new result box is added to the form, it must be listed here to match the others.
        /// </summary>
        private void initTextBoxes()
        {
            this.uiWeightText.BackColor = System.Drawing.SystemColors.Window;
            this.uiFmText.BackColor = System.Drawing.SystemColors.Window;
            this.uiBcmText.BackColor = System.Drawing.SystemColors.Window;
            this.uiPaText.BackColor = System.Drawing.SystemColors.Window;
            this.uiEcwText.BackColor = System.Drawing.SystemColors.Window;
            this.uiFfmText.BackColor = System.Drawing.SystemColors.Window;
            this.uiHydrationFfmText.BackColor = System.Drawing.SystemColors.Window;
            this.uiFFMFMText.BackColor = System.Drawing.SystemColors.Window;
            this.uxRFactorText.BackColor = System.Drawing.SystemColors.Window;
            this.uxHydrFactorText.BackColor = System.Drawing.SystemColors.Window;
            this.uiTbwText.BackColor = System.Drawing.SystemColors.Window;
            this.uiBmrText.BackColor = System.Drawing.SystemColors.Window;
            this.uxFfmFmValue.BackColor = System.Drawing.SystemColors.Window;
            this.uiBmiText.BackColor = System.Drawing.SystemColors.Window;
            this.uxNotiz.BackColor = System.Drawing.SystemColors.Window;
            this.uxVariableText.BackColor = System.Drawing.SystemColors.Window;
            this.uxVariableText2.BackColor = System.Drawing.SystemColors.Window;
        }
        /// <summary>
        /// Turns one configured column key into a header cell for the measurement list. Matching is
        /// case-insensitive because the key is upper-cased, but the original key is kept as the
        /// cell name. A new TableCell starts with width 80. Each known key sets its own localised
        /// title, width and alignment. A null return means the column must not be shown, and the
        /// caller must skip it.
        /// </summary>
        private TableCell getCellHeaderFromField(string name)
        {
            // The cell is created with the key as given and width 80. Only the default branch
            // keeps that width.
            TableCell tmp = new TableCell(name, 80);
            switch(name.ToUpper())
            {
                case "AGE":
                    tmp.DisplayName = this.getText("PatientCalc", "TH_Age");
                    tmp.Width = 45;
                    tmp.Alignment = HorizontalAlignment.Center;
                    break;
                // SITZUNG_NR uses the "Row" text, while ORDNR uses TH_NUMBER. These are two
                // separate columns with different widths.
                case "SITZUNG_NR":
                    tmp.DisplayName = this.getText("PatientCalc", "Row");
                    tmp.Width = 45;
                    tmp.Alignment = HorizontalAlignment.Center;
                    break;
                case "ORDNR":
                    tmp.DisplayName = this.getText("PatientCalc", "TH_NUMBER");
                    tmp.Width = 40;
                    tmp.Alignment = HorizontalAlignment.Center;
                    break;
                case "DATUM":
                    tmp.DisplayName = this.getText("PatientCalc", "TH_DATE");
                    tmp.Width = 110;
                    tmp.Alignment = HorizontalAlignment.Center;
                    break;
				// The dialysis status column is shown only for calnevia dialysis licenses.
				// Returning null skips the column entirely, so the break after this block is
				// reached only when the column is shown.
				case "DIALYISSTATUS":
					if (LicenseController.Licenser.IsCalneviaDialyse)
					{
						tmp.DisplayName = this.getText("NewMeasurement", "DialyisStatus");
						tmp.Width = 40;
						tmp.Alignment = HorizontalAlignment.Center;
					}
					else
					{
						return null;
					}
					break;
                case "GROESSE":
                    tmp.DisplayName = this.getText("PatientCalc", "TH_SIZE");
                    tmp.Width = 40;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "GEWICHT":
                    tmp.DisplayName = this.getText("PatientCalc", "TH_WEIGHT");
                    tmp.Width = 60;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "MEASURINGPERSON":
                    tmp.DisplayName = this.getText("ML", "MEASURINGPERSON");
                    tmp.Width = 60;
                    tmp.Alignment = HorizontalAlignment.Left;
                    break;
                case "RZ":
                    tmp.DisplayName = this.getText("PatientCalc", "TH_RZ");
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "XC":
                    tmp.DisplayName = this.getText("PatientCalc", "TH_XC");
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                // The segmental Rz, Xc and Pa columns use fixed labels that are not passed through
                // getText, so they read the same in every language. The key and the label suffix
                // do not follow one pattern. For example, RZLARA shows "Rz RALA", while RZLARB
                // shows "Rz RFLA".
                case "FFRZ":
                    tmp.DisplayName = "Rz RFLF";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "FFXC":
                    tmp.DisplayName ="Xc RFLF";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "RZLARA":
                    tmp.DisplayName = "Rz RALA";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "XCLARA":
                    tmp.DisplayName ="Xc RALA";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "RZLALB":
                    tmp.DisplayName = "Rz LALF";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "XCLALB":
                    tmp.DisplayName ="Xc LALF";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "RZRALB":
                    tmp.DisplayName = "Rz RALF";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "XCRALB":
                    tmp.DisplayName ="Xc RALF";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "RZLARB":
                    tmp.DisplayName = "Rz RFLA";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "XCLARB":
                    tmp.DisplayName ="Xc RFLA";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "PA":
                    tmp.DisplayName = this.getText("PatientCalc", "TH_PA");
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "PALARA":
                    tmp.DisplayName = "Pa RALA";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "PALALB":
                    tmp.DisplayName ="Pa LALF";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "PALBRB":
                    tmp.DisplayName ="Pa RFLF";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "PARALB":
                    tmp.DisplayName = "Pa RALF";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "PALARB":
                    tmp.DisplayName ="Pa RFLA";
                    tmp.Width = 30;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "BCM":
                    tmp.DisplayName = this.getText("PatientCalc", "TH_BCM");
                    tmp.Width = 50;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "ECWPERCENT":
                    tmp.DisplayName = this.getText("PatientCalc", "TH_ECW_P");
                    tmp.Width = 60;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                // FM and FM_STD share one header text and width, so both columns have the same
                // title if both are configured.
                case "FM":
                case "FM_STD":
                    tmp.DisplayName = this.getText("PatientCalc", "TH_FM");
                    tmp.Width = 40;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                case "FFM_HYDRATION":
                    tmp.DisplayName = this.getText("PatientCalc", "TH_FFM_HYDRATION");
                    tmp.Width = 100;
                    tmp.Alignment = HorizontalAlignment.Right;
                    break;
                // The food type column depends on the VelsaNo license, and like the other gated
                // columns it disappears through a null return.
                case "FOODTYPE":
                    if(LicenseController.Licenser.IsVelsaNo)
                    {
                        tmp.DisplayName = this.getText("PatientCalc", "TH_FoodType");
                        tmp.Width = 90;
                        tmp.Alignment = HorizontalAlignment.Right;
                    }
                    else
                    {
                        return null;
                    }
                    break;
				// Unlike the other gated columns, belly length depends on
				// BarController.ShowBellylength and not on a license flag. When that check is
				// false, the method returns null.
				case "BELLY_LENGTH":
					if (BarController.ShowBellylength())
					{
						tmp.DisplayName = this.getText("PatientCalc", "TH_BellyLength");
						tmp.Width = 90;
						tmp.Alignment = HorizontalAlignment.Right;
					}
					else
					{
						return null;
					}
					break;
                // Any key not listed above gets its title from the "ML" text section under the key
                // itself. It keeps width 80 and the TableCell's default alignment.
                default:
                    tmp.DisplayName = this.getText("ML", name);
                    break;
            }
			return tmp;
        }
        /// <summary>
        /// Rebuilds the measurement list columns in the order of the MeasureGridCols setting.
        /// Pending window messages are processed first, and layout is suspended while columns are
        /// removed and added. The grid can end up with fewer columns than configured keys, because
        /// null cells from getCellHeaderFromField are skipped.
        /// </summary>
        private void initGrid()
        {
            Application.DoEvents();
            this.SuspendLayout();
            this.viewMessung.Columns.Clear();

            // The settings list is copied into a new List before the loop, so the loop does not
            // iterate the settings collection itself.
            List<string> a = new List<string>(SettingsControler.Instance.Settings.MeasureGridCols);

            foreach (string singleField in a)
            {
                TableCell tc = getCellHeaderFromField(singleField);
                if (tc != null)
                {
                    this.viewMessung.Columns.Add(tc.DisplayName, tc.Width, tc.Alignment);
                }
            }
            this.ResumeLayout();
        }
        /// <summary>
        /// Only the first selected row is used, and its Tag must hold a MeasureInfo. If the Tag
        /// holds anything else, nothing changes, and _lastMeasure keeps its previous value. A found
        /// measure is recalculated for the current patient, using the
        /// CalculateSegmentalMeasureWithSun setting, before it becomes _lastMeasure and the views
        /// are refreshed.
        /// </summary>
        private void refreshSelectedControl()
        {
            System.Windows.Forms.ListView.SelectedListViewItemCollection swic = viewMessung.SelectedItems;
            if (0 < swic.Count)
            {
                MeasureInfo mi = swic[0].Tag as MeasureInfo;
                if (mi != null)
                {
                    mi.Fm = 300;
                    //begin Recalculation
                    Recalculation.Recalculate(_patientInfo, mi, SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun);
                    _lastMeasure = mi;
                    refreshMeasureData();
                }
            }
            else
            {
                // With no selection, _lastMeasure is cleared and the CRDE info panel and property
                // grid are hidden. refreshMeasureData is not called in this case, so the other
                // pages keep what they last showed.
                _lastMeasure = null;
                if (this.uxCrdeInfos2.Visible)
                {
                    uxCrdeInfos2.Visible = false;
                }
                if (this.propertyGrid1.Visible)
                {
                    propertyGrid1.Visible = false;
                }
            }
        }
        /// <summary>
        /// Updates the tab pages for _lastMeasure and does nothing when it is null. The page set
        /// depends on the license and the weight. The status picture and the R/X factors are
        /// prepared for the pages that need them. Then exactly one refresh routine runs for the
        /// selected page. Layout of tabControl1 is suspended for the whole run and resumed in
        /// finally, so it resumes even if a refresh throws.
        /// </summary>
        private void refreshMeasureData()
        {                     
            if (_lastMeasure != null)
            {
                // check if only one Channel measurement
                bool onlyOneChannelMeasurement = false;
                // On a calnevia license, a weight of 0 is treated as a single-channel measurement.
                // Compartment and target-weight values cannot be shown for it, so those tabs are
                // removed.
                if (LicenseController.Licenser.IsCalnevia && 0 == _lastMeasure.Gewicht)
                {
                    // Only set if SingleChannel is ON
                    onlyOneChannelMeasurement = true;
                }
                try
                {
                    tabControl1.SuspendLayout();
                    if (onlyOneChannelMeasurement)
                    {
                        // Hide tabpages
                        if(tabControl1.TabPages.Contains(uiPageTargetWeight) 
                            || tabControl1.TabPages.Contains(uiPageKompartiment))
                        {
                            // Removing a tab page can change the selection, so the page to select
                            // is chosen first. If the selected page is one that is about to be
                            // removed, the measure page is selected. Otherwise the current page is
                            // selected again.
                            TabPage tpToSelect = null;
                            // if target weight control or kompartiment wasn't selected, jump out, else jump to measurePage
                            if(uiPageKompartiment == tabControl1.SelectedTab || uiPageTargetWeight == tabControl1.SelectedTab)
                            {
                                tpToSelect = uiPageMeasure;
                            }
                            else
                            {
                                tpToSelect = tabControl1.SelectedTab;
                            }
                            if(tabControl1.TabPages.Contains(uiPageTargetWeight))
                            {
                                tabControl1.TabPages.Remove(uiPageTargetWeight);
                            }
                            if(tabControl1.TabPages.Contains(uiPageKompartiment))
                            {
                                tabControl1.TabPages.Remove(uiPageKompartiment);
                            }
                            if(tpToSelect != null)
                            {
                                tabControl1.SelectedTab = tpToSelect;
                            }
                        }
                    }
                    else
                    {
                        // Pages are added back at the end of TabPages, first Kompartiment and then
                        // TargetWeight. After a weight-0 measurement on a Calnevia license, these
                        // two pages appear after all other pages.
                        if(!tabControl1.TabPages.Contains(uiPageKompartiment))
                        {
                            tabControl1.TabPages.Add(uiPageKompartiment);
                        }
                        if(!tabControl1.TabPages.Contains(uiPageTargetWeight))
                        {
                            tabControl1.TabPages.Add(uiPageTargetWeight);
                        }
                    }
                    // The nomogram setup and status picture are needed only by the measure,
                    // nomogram, PRD and CRD pages. The nomogram is set up for the patient's sex
                    // and the measurement's own age.
                    if (this.uiPageMeasure == tabControl1.SelectedTab
                        || this.uiPageNomogramm == tabControl1.SelectedTab
                        || this.uxPagePRD == tabControl1.SelectedTab
                        || this.uxPageCRD == tabControl1.SelectedTab)
                    {
                        setupNomogram(_patientInfo.GESCHLECHT, _lastMeasure.Age);
                        // Set measurestatus picture 
                        if (uxMeasureStatus.Image != null)
                        {
                            uxMeasureStatus.Image.Dispose();
                            uxMeasureStatus.Image = null;
                        }
                        if (_lastMeasure != null)
                        {
                            //check RzRBLB if it is 0, we have RFLA on our scheme
                            string measureStatusResource = "rarf";
                            // Picks the status picture from the channel data. A 4-channel
                            // measurement gives "4channel". Otherwise RzRBLB = 0 gives "rarf".
                            // Otherwise RzLALB = 0 or RzRARB = 0 gives "dialyse". Any other case
                            // gives "rarf". For example, a female patient whose measurement has
                            // RzRBLB ≠ 0 and RzLALB = 0 gets "Images.Maennchen.dialyse_f.png".
                            if (_lastMeasure.Is4ChannelMeasurementAndAnalysis)
                            {
                                measureStatusResource = "4channel";
                            }
                            else if (0 == _lastMeasure.RzRBLB)
                            {
                                measureStatusResource = "rarf";
                            }
                            else if (0 == _lastMeasure.RzLALB)
                            {
                                measureStatusResource = "dialyse";

                            }
                            else if (0 == _lastMeasure.RzRARB)
                            {
                                measureStatusResource = "dialyse";
                            }
                            else
                            {
                                measureStatusResource = "rarf";
                            }

                            if (SexEnum.Male == _patientInfo.GESCHLECHT)
                            {
                                measureStatusResource += "_m";
                            }
                            else
                            {
                                measureStatusResource += "_f";
                            }
                            string toGet = string.Format("Images.Maennchen.{0}.png", measureStatusResource);
                            // The Bitmap(Type, string) constructor loads the picture as an
                            // embedded resource, with the name taken relative to MForm's
                            // namespace. It throws if no such resource exists.
                            Bitmap toSet = new Bitmap(typeof(MForm), toGet);
                            uxMeasureStatus.Image = toSet;
                        }
                    }

                    if ((this.uiPageMeasure == tabControl1.SelectedTab 
                        || this.uiPageNomogramm == tabControl1.SelectedTab))
                    {
                        
                        // R and X factors are calculated only on the measure and nomogram pages,
                        // and only for the listed license types. The Children license qualifies
                        // only for ages 10 to 18 inclusive. A stored pair is reused unless either
                        // factor is 0, so a measurement with both factors set skips the
                        // calculation.
                        if (LicenseController.Licenser.IsVelsaNo2
                            || LicenseController.Licenser.IsCalneviaDialyse
                            || LicenseController.Licenser.LicenseData.LicenseType == LicenseTypeEnum.VelsaNoSolo
                            || LicenseController.Licenser.LicenseData.LicenseType == LicenseTypeEnum.Professionell
                            || (_lastMeasure.Age <= 18 && _lastMeasure.Age >= 10
                            && LicenseController.Licenser.IsChildren))
                        {
                            if (_lastMeasure.RFactor == 0 || _lastMeasure.XFactor == 0)
                            {
                                Logger.Instance.DebugWrite("starting CRDE-Calc");
                                try
                                {
                                    double r = 0;
                                    double x = 0;
                                    // The extended nomogram is looked up by sex, measurement age
                                    // and height. If none is found, r and x stay 0 and are stored
                                    // as 0, so the calculation is tried again on the next refresh.
                                    // This branch does not call MeasureManager.Update, so the
                                    // factors are kept only on the in-memory measure.
                                    var extNomogram = ExtendedNomogramManager.GetNomogram(_patientInfo.GESCHLECHT, _lastMeasure.Age, _lastMeasure.Groesse);
                                    if (extNomogram != null)
                                    {
                                        _lastMeasure.CrdeNomogram = extNomogram;
                                        RXFactor.Instance.CalcRXFactor(extNomogram,_lastMeasure, ref r, ref x);
                                    }
                                    _lastMeasure.RFactor = r;
                                    _lastMeasure.XFactor = x;
                                }
                                catch (ArgumentNullException)
                                {
                                    _lastMeasure.RFactor = 0;
                                    _lastMeasure.XFactor = 0;
                                }
                                finally
                                {
                                    Logger.Instance.DebugWrite("CRDE-Calc finished");
                                }
                            }
                        }
                        else if (LicenseTypeEnum.Professionell == LicenseController.Licenser.LicenseData.LicenseType)
                        {
                            if (_lastMeasure.RFactor == 0 || _lastMeasure.XFactor == 0)
                            {
                                Logger.Instance.DebugWrite("starting CRDE-Calc");
                                try
                                {
                                    double r = 0;
                                    double x = 0;
                                    // This branch calculates from the patient data instead of an
                                    // extended nomogram. It saves the measurement through
                                    // MeasureManager.Update only when at least one factor is
                                    // non-zero, so a 0/0 result is never written.
                                    RXFactor.Instance.CalcRXFactor(_patientInfo, _lastMeasure, ref r, ref x);
                                    _lastMeasure.RFactor = r;
                                    _lastMeasure.XFactor = x;
                                    if (r != 0 || x != 0)
                                    {
                                        new BelvaLor.BusinessLogic.MeasureManager().Update(_lastMeasure);
                                    }
                                }
                                catch (ArgumentNullException)
                                {
                                    _lastMeasure.RFactor = 0;
                                    _lastMeasure.XFactor = 0;
                                }
                                finally
                                {
                                    Logger.Instance.DebugWrite("CRDE-Calc finished");
                                }
                            }
                        }
                    }
                    // Exactly one refresh routine runs, chosen by the selected page. This call
                    // leaves all other pages unchanged. The measure page refreshes its nomogram
                    // first and then its values.
                    if (this.uiPageMeasure == tabControl1.SelectedTab)
                    {
                        refreshNomogram1();
                        refreshMeasurePage();
                    }
                    else if (tabControl1.SelectedTab == this.uiPageMultiMeasure)
                    {
                        refreshMultiMeaasure();
                    }
                    else if (uiPageNomogramm == tabControl1.SelectedTab)
                    {
                        refreshNomogram2();
                    }
                    else if (uiPageKompartiment == tabControl1.SelectedTab)
                    {
                        refreshPie();
                        refreshReferencePie();
                    }
                    else if(uiPageTargetWeight == tabControl1.SelectedTab)
                    {
                        loadPatientIIntoTargetWeightControl();
                    }
                    else
                    {
                        // The analysis pages after this point are refreshed only while tabControl1
                        // is visible. The measure, multi-measure, nomogram, Kompartiment and
                        // target weight pages above are refreshed even when it is hidden.
                        if (this.tabControl1.Visible)
                        {
                            if (this.uxPagePRD == tabControl1.SelectedTab)
                            {
                                refreshPRD();
                            }
                            else if (this.uxPageGRD == tabControl1.SelectedTab)
                            {
                                refreshGRD();
                            }
                            else if (this.uxPageHFDetail == tabControl1.SelectedTab)
                            {
                                refreshHFDetail();
                            }
                            else if (this.uxPageFFDetail == tabControl1.SelectedTab)
                            {
                                refreshFFDetail();
                            }
                            else if (this.uxPageCRD == tabControl1.SelectedTab)
                            {
                                // The light CRDE view is refreshed only when none of the seven
                                // criteria boxes (age, height, weight, BMI, FM, BCM, PA) is
                                // checked. If any box is checked, this method does not refresh the
                                // CRD page.
                                if (!_crdAnalysisControl1.uxUseAge.Checked
                            && !_crdAnalysisControl1.uxUseHeight.Checked
                            && !_crdAnalysisControl1.uxUseWeight.Checked
                            && !_crdAnalysisControl1.uxUseBMI.Checked
                            && !_crdAnalysisControl1.uxUseFM.Checked
                            && !_crdAnalysisControl1.uxUseBCM.Checked
                            && !_crdAnalysisControl1.uxUsePA.Checked)
                                {
                                    refreshCrdeLight();
                                }
                            }
                            else if (this.uxPageSegmental == tabControl1.SelectedTab)
                            {
                                loadPatientIntoSegmentalControl(_patientInfo, _lastMeasure);
                            }
                            else if (this.uxPageBmiPercentile == tabControl1.SelectedTab)
                            {
                                refreshBmiPercentile();
                            }
                            else if (this.uxPageTrend == tabControl1.SelectedTab)
                            {
                                refreshTrend(_patientInfo, _lastMeasure);
                            }
                            else if(this.uxPageQrCode == tabControl1.SelectedTab)
                            {
                                refreshQrCode(_patientInfo, _lastMeasure);
                            }
                        }
                    }
                }
                finally
                {
                    tabControl1.ResumeLayout();
                }
            }
        }
        /// <summary>
        /// Shows a QR code for the measurement only under the QR code license. Otherwise the box is
        /// hidden. The old image is disposed before a new one is made. Any exception while building
        /// the image hides the box and is logged, and the old image is already gone by then.
        /// </summary>
        private void refreshQrCode(PatientInfo patientInfo, MeasureInfo measureInfo)
        {
            if (LicenseController.Licenser.IsQrCode)
            {
                try
                {
                    this.uxQrCode.Image?.Dispose();
                    this.uxQrCode.Image = null;

                    // The bitmap is built from the control's _patientInfo field and the given
                    // measure.
                    Bitmap resultImage = QrController.GetBitmap(_patientInfo, measureInfo);

                    this.uxQrCode.Image = resultImage;
                    this.uxQrCode.Visible = true;
                }
                catch (Exception ex)
                {
                    this.uxQrCode.Visible = false;
                    Logger.Instance.Write("Error on generating qr-code of measure.", ex);
                }
            }
            else
            {
                this.uxQrCode.Visible = false;
            }
        }
        /// <summary>
        /// The segmental usecase is created and executed once, on the first visit, and reused after
        /// that. Each load passes the normal fat-mass percentage range for the patient's sex and
        /// the measurement's age, together with the ShowCrossMeasure setting. measureInfo must not
        /// be null, because its Age is read directly.
        /// </summary>
        private void loadPatientIntoSegmentalControl(PatientInfo patientInfo, MeasureInfo measureInfo)
        {
            if(_ucSegmental == null)
            {
                _ucSegmental = new UsecaseLoadSegmental(this.uxPageSegmental, this._talm);
                _ucSegmental.Execute();
            }
            double minFmPercent = BusinessLogic.Calculation.Utils.GetMinFmPercent(patientInfo.GESCHLECHT,measureInfo.Age);
            double maxFmPercent = BusinessLogic.Calculation.Utils.GetMaxFmPercent(patientInfo.GESCHLECHT, measureInfo.Age);
            _ucSegmental.LoadPatient(patientInfo, measureInfo, minFmPercent, maxFmPercent, SettingsControler.Instance.Settings.ShowCrossMeasure );
        }
        /// <summary>
        /// Returns without creating the trend usecase when there is no patient. Otherwise the
        /// usecase is created and executed once, then loaded with the patient, the current measure
        /// and the full measurement list from GetViewAllMeasures.
        /// </summary>
        private void refreshTrend(PatientInfo patientInfo, MeasureInfo measureInfo)
        {
            if(patientInfo == null)
            {
                return;
            }
            if(_ucTrend == null)
            {
                _ucTrend = new UsecaseLoadTrend(this.uxPageTrend, this._talm);
                _ucTrend.Execute();
            }
			_ucTrend.LoadPatient(patientInfo, measureInfo, this.GetViewAllMeasures());
        }
    }
}
