/*
 * Moves the settings between the OptionsForm controls and the Setting object of SettingsControler,
 * in both directions. OnLoad reads the settings into the controls and sets _initialized last. Most
 * controls go through the name table of settingControls and reflection, and save writes that same
 * table back before SettingsControler stores everything. Colour choices live only in the BackColor
 * of their buttons until save, and previewBars keeps the preview bars in step with them. The
 * remaining handlers keep paired or dependent controls in step, fill and reorder the column lists,
 * and pick folders, files, categories and passwords. They also run database imports and the meter
 * connection test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BelvaLor.Controls.Options;
using BelvaLor.Data.OleDb;
using BelvaLor.DataAccess;
using BelvaLor.Devices;
using BelvaLor.Devices.Definitions;
using BelvaLor.Helpers;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using BelvaLor.Utils;
using ControlLibrary;

namespace BelvaLor.Forms
{
	/// <summary>
	/// The part of OptionsForm that none of its other files holds: it fills the controls from the
	/// settings when the form loads, writes them back on save, and the handlers its designer code
	/// wires. Colour buttons and panels hold their colour as BackColor until saved.
	/// </summary>
	public partial class OptionsForm
	{
		/// <summary>
		/// Set in OnLoad and changed in place by save. Every handler that reads it expects OnLoad
		/// to have run first.
		/// </summary>
		private Setting _settings;
		/// <summary>
		/// One set of address boxes edits both addresses. The address not on show keeps its last
		/// values in its field until the boxes switch to it or save writes both back.
		/// </summary>
		private OwnerInfo _owner;
		private OwnerInfo _representator;

		/// <summary>
		/// The setting each simple control edits, by the setting's name.
		/// </summary>
		private Dictionary<Control, string> settingControls()
		{
			// Built anew at each call, so OnLoad and save walk the same pairs. The control's type
			// decides the conversion: a CheckBox gives a bool, a NumericUpDown a number and a
			// TextBox a string. Any other control gives its BackColor as a Color. Each name must
			// therefore be a Setting property whose type matches its control.
			return new Dictionary<Control, string>
			{
				{ uiReminder, "RemindBirthdays" }, { uiReminderSpan, "BirthdayRemindingDays" }, { uiPatientReminder, "RemindRenegades" }, { uiPatientReminderSpan, "RenegadeRemindingDays" },
				{ uxSegmentalCalcWithSun, "CalculateSegmentalMeasureWithSun" }, { uxSegmentalReports, "ShowSegementalReports" }, { uxSegemtalValues, "ShowSegementalValues" }, { uxSegemtalCrossMeasure, "ShowCrossMeasure" },
				{ uxNomogramRange, "NomogramDimension" }, { uxDefaultCategory, "DefaultCategory" }, { uxVersicherungsNrRequired, "VersicherungsNrRequired" }, { uxEmailRequired, "EmailRequired" },
				{ uxCarbsPercent, "DefaultCarbsFactor" }, { uxCountBcm, "CountBcm" }, { uxWithBellylengthLt18, "WidthBellylength" }, { uxChksumRequired, "IsChksumRequired" },
				{ uxAccessExportPath, "AutomaticAccessExportPath" }, { uxAccessExportIntervall, "AutomaticAccessExportIntervall" }, { uxActivateAutomaticAccessExport, "AutomaticAccessExport" },
				{ uxAutomaticImportPath, "AutomaticImportPath" }, { uxAutomaticImportIntervall, "AutomaticImportIntervall" }, { uxAutomaticImport, "AutomaticImport" },
				{ uxAutomaticImportDoDelete, "AutomaticImportDeleteImportfile" }, { uxAutomaticImportCategory, "AutomaticImportCategory" },
				{ uxGdtDoExportBilder, "GdtDoExportDocuments" }, { uxGdtId, "GdtId" }, { uxGdtBildPath, "GdtDocumentsPath" }, { uxGdtDestId, "GdtTargetId" }, { uxGdtPath, "GdtPath" },
				{ uxAppImportPath, "AppImportPath" }, { uxHospitalWard, "HospitalWard" }, { uxHospital, "Hospital" }, { uxAttendingDoctor, "AttendingDoctor" }, { uxMeterSerial, "MeterSerial" },
				{ uxMeasuringPerson, "MeasuringPerson" }, { uxPrintHospitalInformations, "PrintHospitalInformations" }, { uxPdfPath, "PdfPath" }, { uxMeterAutoSearch, "MeterAutomaticSearch" },
				{ uxMeasureTimeout, "MeasureTimeout" }, { uxHl7SendingApplication, "Hl7SendingApplication" }, { uxHl7ReceivingApplication, "Hl7ReceivingApplication" },
				{ uxHl7DocumentsPath, "Hl7DocumentsPath" }, { uxHl7PathOut, "Hl7PathOut" }, { uxHl7SendingFacility, "Hl7SendingFacility" }, { uxHl7PathIn, "Hl7PathIn" },
				{ uxHl7ReceivingFacility, "Hl7ReceivingFacility" }, { uxHl7ClearInactive, "Hl7ClearInactivePatientsAfterDays" }, { uxImportCheckIntervall, "Hl7Intervall" }, { uxDoAutoImport, "DoAutoImport" },
				{ uxXmlExportPath, "ExportPath" }, { uxXmlImportPath, "ImportPath" },
				{ uxUpperBmiPercentileForWomenLabel, "UpperBmiPercentileForWomen" }, { uxLowerBmiPercentileForWomenLabel, "LowerBmiPercentileForWomen" },
				{ uxUpperBmiPercentileForMenLabel, "UpperBmiPercentileForMen" }, { uxLowerBmiPercentileForMenLabel, "LowerBmiPercentileForMen" },
				{ uxShowBarCellshareLt18, "ShowBarCellshareLt18" }, { uxShowBarAsmmGt18, "ShowBarAsmmGt18" }, { uxShowBarFfmiGt18, "ShowBarFfmiGt18" }, { uxShowBarCellshareGt18, "ShowBarCellshareGt18" },
				{ uxShowBarBellylengthGt18, "ShowBarBellylengthGt18" }, { uxShowBarPaGt18, "ShowBarPaGt18" }, { uxShowBarBmiGt18, "ShowBarBmiGt18" }, { uxShowBarFmGt18, "ShowBarFmGt18" }, { uxShowBarEcwGt18, "ShowBarEcwGt18" },
				{ uxShowBarAsmmGt30, "ShowBarAsmmGt30" }, { uxShowBarFfmiGt30, "ShowBarFfmiGt30" }, { uxShowBarCellshareGt30, "ShowBarCellshareGt30" }, { uxShowBarBellylengthGt30, "ShowBarBellylengthGt30" },
				{ uxShowBarPaGt30, "ShowBarPaGt30" }, { uxShowBarBmiGt30, "ShowBarBmiGt30" }, { uxShowBarFmGt30, "ShowBarFmGt30" }, { uxShowBarEcwGt30, "ShowBarEcwGt30" },
				{ uxShowBarAsmmGt60, "ShowBarAsmmGt60" }, { uxShowBarFfmiGt60, "ShowBarFfmiGt60" }, { uxShowBarCellshareGt60, "ShowBarCellshareGt60" }, { uxShowBarBellylengthGt60, "ShowBarBellylengthGt60" },
				{ uxShowBarPaGt60, "ShowBarPaGt60" }, { uxShowBarBmiGt60, "ShowBarBmiGt60" }, { uxShowBarFmGt60, "ShowBarFmGt60" }, { uxShowBarEcwGt60, "ShowBarEcwGt60" },
				// colours
				{ uiWeightColorFrom, "WeightBarColorFrom" }, { uiWeightColorTo, "WeightBarColorTo" }, { uiFmFrom, "FmBarColorFrom" }, { uiFmTo, "FmBarColorTo" },
				{ uiBcmFrom, "BcmBarColorFrom" }, { uiBcmTo, "BcmBarColorTo" }, { uiEcwFrom, "EcwBarColorFrom" }, { uiEcwTo, "EcwBarColorTo" },
				{ uiCellshareFrom, "CellshareBarColorFrom" }, { uiCellshareTo, "CellshareBarColorTo" }, { uiPaFrom, "PaBarColorFrom" }, { uiPaTo, "PaBarColorTo" },
				{ uiBIAColor1, "BiaColor1" }, { uiBIAColor2, "BiaColor2" }, { uiBIAColor3, "BiaColor3" },
				{ uiTCMColorBcm, "TcmColorBcm" }, { uiTCMColorEcm, "TcmColorEcm" }, { uiTCMColorFfm, "TcmColorFfm" }, { uiTCMColorFm, "TcmColorFm" },
				{ uxBellylengthLow, "BellylengthBarColorLow" }, { uxBellylengthNormal, "BellylengthBarColorNormal" }, { uxBellylengthHigh, "BellylengthBarColorHeigh" },
				{ uiPrintWeightColorFrom, "WeightBarColorFromForPrint" }, { uiPrintWeightColorTo, "WeightBarColorToForPrint" }, { uiPrintFmFrom, "FmBarColorFromForPrint" }, { uiPrintFmTo, "FmBarColorToForPrint" },
				{ uiPrintBcmFrom, "BcmBarColorFromForPrint" }, { uiPrintBcmTo, "BcmBarColorToForPrint" }, { uiPrintEcwFrom, "EcwBarColorFromForPrint" }, { uiPrintEcwTo, "EcwBarColorToForPrint" },
				{ uiPrintCellshareFrom, "CellshareBarColorFromForPrint" }, { uiPrintCellshareTo, "CellshareBarColorToForPrint" }, { uiPrintPaFrom, "PaBarColorFromForPrint" }, { uiPrintPaTo, "PaBarColorToForPrint" },
				{ uiPrintTbwFrom, "TbwBarColorFromForPrint" }, { uiPrintTbwTo, "TbwBarColorToForPrint" },
				{ uiPrintBIAColor1, "BiaColor1ForPrint" }, { uiPrintBIAColor2, "BiaColor2ForPrint" }, { uiPrintBIAColor3, "BiaColor3ForPrint" },
				{ uiPrintTCMColorBcm, "TcmColorBcmForPrint" }, { uiPrintTCMColorEcm, "TcmColorEcmForPrint" }, { uiPrintTCMColorFfm, "TcmColorFfmForPrint" }, { uiPrintTCMColorFm, "TcmColorFmForPrint" },
				{ uxPrintBellylengthLow, "BellylengthBarColorLowForPrint" }, { uxPrintBellylengthNormal, "BellylengthBarColorNormalForPrint" }, { uxPrintBellylengthHigh, "BellylengthBarColorHeighForPrint" }
			};
		}

		/// <summary>
		/// Each preview bar with the buttons of its two colours.
		/// </summary>
		private IEnumerable<Tuple<StatBar, Control, Control>> previewBars()
		{
			// An iterator, so each call yields fresh tuples that pickColor can filter for the bars
			// a button belongs to. Each tuple holds the bar, then its first colour and its second
			// colour.
			yield return Tuple.Create(uiWeightBar, (Control)uiWeightColorFrom, (Control)uiWeightColorTo);
			yield return Tuple.Create(uiFmBar, (Control)uiFmFrom, (Control)uiFmTo);
			yield return Tuple.Create(uiBcmBar, (Control)uiBcmFrom, (Control)uiBcmTo);
			yield return Tuple.Create(uiEcwBar, (Control)uiEcwFrom, (Control)uiEcwTo);
			yield return Tuple.Create(uiCellshareBar, (Control)uiCellshareFrom, (Control)uiCellshareTo);
			yield return Tuple.Create(uiPaBar, (Control)uiPaFrom, (Control)uiPaTo);
			yield return Tuple.Create(uiPrintWeightBar, (Control)uiPrintWeightColorFrom, (Control)uiPrintWeightColorTo);
			yield return Tuple.Create(uiPrintFmBar, (Control)uiPrintFmFrom, (Control)uiPrintFmTo);
			yield return Tuple.Create(uiPrintBcmBar, (Control)uiPrintBcmFrom, (Control)uiPrintBcmTo);
			yield return Tuple.Create(uiPrintEcwBar, (Control)uiPrintEcwFrom, (Control)uiPrintEcwTo);
			yield return Tuple.Create(uiPrintCellshareBar, (Control)uiPrintCellshareFrom, (Control)uiPrintCellshareTo);
			yield return Tuple.Create(uiPrintPaBar, (Control)uiPrintPaFrom, (Control)uiPrintPaTo);
			yield return Tuple.Create(uiPrintTbwBar, (Control)uiPrintTbwFrom, (Control)uiPrintTbwTo);
			// The belly length bars preview their low and high colours; the normal colours have no
			// preview bar here.
			yield return Tuple.Create(uxBellylengthBar, (Control)uxBellylengthLow, (Control)uxBellylengthHigh);
			yield return Tuple.Create(uxPrintBellylengthBar, (Control)uxPrintBellylengthLow, (Control)uxPrintBellylengthHigh);
		}

		/// <summary>
		/// Each report's copies after the first and after further measurements, in the settings
		/// Report&lt;name&gt;1PrintCount and Report&lt;name&gt;PrintCount; reports without them are left out.
		/// </summary>
		private IEnumerable<Tuple<Controls.ReportPrintCountControl, System.Reflection.PropertyInfo, System.Reflection.PropertyInfo>> reportCounts()
		{
			// Walks the whole control tree, so report controls nested in panels or pages are found
			// too. The setting names come from the control name. For example,
			// uxReportDrinkTraining gives DrinkTraining, then Trinktraining, and so the properties
			// ReportTrinktraining1PrintCount and ReportTrinktrainingPrintCount. Each
			// ReportPrintCountControl name is taken to begin with uxReport.
			foreach (Controls.ReportPrintCountControl report in descendants(this).OfType<Controls.ReportPrintCountControl>())
			{
				string name = report.Name.Substring("uxReport".Length).Replace("DrinkTraining", "Trinktraining");
				System.Reflection.PropertyInfo first = typeof(Setting).GetProperty("Report" + name + "1PrintCount"), further = typeof(Setting).GetProperty("Report" + name + "PrintCount");
				if (first != null && further != null)
					yield return Tuple.Create(report, first, further);
			}
		}

		private static IEnumerable<Control> descendants(Control parent)
		{
			// Depth first: each control comes before its own children, down through every level of
			// Controls.
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(descendants(c)));
		}

		protected override void OnLoad(object sender, EventArgs e)
		{
			// The base load runs first, before the settings fill the controls.
			base.OnLoad(sender, e);
			_settings = SettingsControler.Instance.Settings;
			foreach (KeyValuePair<Control, string> pair in settingControls())
			{
				// Reads the property by its name in the table; the value's runtime type then has
				// to match the cast of the branch below.
				object value = typeof(Setting).GetProperty(pair.Value).GetValue(_settings);
				// A NumericUpDown value is clamped into Minimum..Maximum, since a Value outside
				// that range throws. For example, 500 in a box of 0..365 shows 365, and save then
				// writes 365 back.
				if (pair.Key is CheckBox box)
					box.Checked = (bool)value;
				else if (pair.Key is NumericUpDown number)
					number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, Convert.ToDecimal(value)));
				else if (pair.Key is TextBox text)
					text.Text = (string)value;
				else
					pair.Key.BackColor = (Color)value;
			}
			// The activity factor is a text box but stored as a double, so it is handled outside
			// the table.
			uxActivityFactor.Text = _settings.DefaultActivityFactor.ToString();
			// Save compares this box with the same environment value to decide whether the working
			// folder changed.
			uxWorkingPath.Text = Core.Env.WorkingDirectory;
			// The automatic import and its interval also appear on a second page. These copies
			// start from the same values, and the change handlers keep each pair equal afterwards.
			uxDoAutoImport2.Checked = _settings.DoAutoImport;
			uxImportCheckIntervall2.Value = uxImportCheckIntervall.Value;
			// Each radio pair is set from one bool: the first button takes the value and the
			// second its negation.
			uxBar3D.Checked = _settings.Show3DBars;
			uxBar2D.Checked = !_settings.Show3DBars;
			uxBackgroundGray.Checked = _settings.DoReportsWithBackground;
			uxBackgroundWhite.Checked = !_settings.DoReportsWithBackground;
			uiShowSmilie.Checked = _settings.ShowSmilies;
			uiShowCircle.Checked = !_settings.ShowSmilies;
			// Each known HL7 export type checks its own radio button; save reads them back in the
			// same order.
			uxHl7Oru.Checked = Hl7Exporttype.ORU == _settings.Hl7ExportType;
			uxHl7Mdm.Checked = Hl7Exporttype.MDM == _settings.Hl7ExportType;
			uxHl7MdmExternalPdf.Checked = Hl7Exporttype.MDM_EXTERNAL_DOCUMENTS == _settings.Hl7ExportType;
			uxHl7ExportEndcodingUtf8.Checked = Hl7FileEncoding.UTF8 == _settings.Hl7ExportEncoding;
			// ANSI is checked exactly when UTF-8 is not, for export and import alike.
			uxHl7ExportEndcodingAnsi.Checked = !uxHl7ExportEndcodingUtf8.Checked;
			uxHl7ImportEndcodingUtf8.Checked = Hl7FileEncoding.UTF8 == _settings.Hl7ImportEncoding;
			uxHl7ImportEndcodingAnsi.Checked = !uxHl7ImportEndcodingUtf8.Checked;
			// The passwords are stored encoded. An empty stored value shows as an empty box
			// without being decoded, and save keeps that rule in reverse.
			uxPwdExport.Text = string.IsNullOrEmpty(_settings.ExportPwd) ? string.Empty : SettingsControler.Instance.DecodeSettingValue(_settings.ExportPwd);
			uxAppImportPwd.Text = string.IsNullOrEmpty(_settings.AppImportPwd) ? string.Empty : SettingsControler.Instance.DecodeSettingValue(_settings.AppImportPwd);
			// A missing address starts as an empty OwnerInfo, so keepOwner and save always have an
			// object to write into.
			_owner = _settings.Owner ?? new OwnerInfo();
			_representator = _settings.Representator ?? new OwnerInfo();
			uiRepresentation.Checked = _settings.IsRepresentation;
			// Only the address in force fills the boxes. Setting uiRepresentation above raises its
			// handler, but the _initialized guard keeps that from swapping addresses during the
			// load.
			showOwner(uiRepresentation.Checked ? _representator : _owner);

			uiLanguages.Items.Clear();
			// The language codes offered; the print language list gets the same codes.
			uiLanguages.Items.AddRange(new object[] { "de_DE", "en_US", "fr_FR", "it_IT", "es_ES", "de_AT", "de_CH", "hu_HU", "nl_NL" });
			uiPatientLanguages.Items.Clear();
			uiPatientLanguages.Items.AddRange(uiLanguages.Items.Cast<object>().ToArray());
			// The stored language is selected by its code. Save writes a language back only when
			// one is selected.
			uiLanguages.SelectedItem = _settings.DefaultLanguage;
			uiPatientLanguages.SelectedItem = _settings.DefaultPrintLanguage;
			uiPrinterList.Items.Clear();
			// Lists the printers installed on this computer, then selects the stored one by name.
			foreach (string printer in PrinterSettings.InstalledPrinters)
				uiPrinterList.Items.Add(printer);
			uiPrinterList.SelectedItem = _settings.PrinterName;
			uiCountry.SelectedItem = _settings.PostcodeCountry;
			// The meter type is stored as text and turned into a DevicesEnum here; save writes its
			// ToString back.
			uiMeters.SelectedItem = _settings.MeterType.ToEnum<DevicesEnum>();
			uxComport.Text = _settings.ComPort;

			// Splits the columns into available and selected; the selected list keeps the stored
			// order.
			fillLists(uxPatientGridFields, uxPatientGridFieldsSelected, _settings.PatientGridAllCols, _settings.PatientGridCols);
			// Which measure columns exist depends on the WidthBellylength setting.
			fillLists(uxMeasureGridFields, uxMeasureGridFieldsSelected, SettingDefaults.MeasureGridAllCols(_settings.WidthBellylength), _settings.MeasureGridCols);
			// An empty stored report list falls back to the default list. Both are comma
			// separated, matching the string.Join in save.
			fillLists(uiListReportMesasure, uiListReportMesasureSelected, SettingDefaults.MeasureGridAllCols(_settings.WidthBellylength),
				(string.IsNullOrEmpty(_settings.ReportMeasureList) ? SettingDefaults.GetReportDefaultMeasureList() : _settings.ReportMeasureList).Split(','));
			// The preview bars take the colours just loaded into their buttons.
			foreach (Tuple<StatBar, Control, Control> bar in previewBars())
				showBarColors(bar);
			foreach (Tuple<Controls.ReportPrintCountControl, System.Reflection.PropertyInfo, System.Reflection.PropertyInfo> report in reportCounts())
			{
				// The caption is the text stored under the control's own name.
				report.Item1.ReportName = getText(report.Item1.Name);
				report.Item1.ReportCount1st = (int)report.Item2.GetValue(_settings);
				report.Item1.ReportCount = (int)report.Item3.GetValue(_settings);
			}
			// Set last, so that handlers raised while the controls were being filled can tell
			// loading from a user's change.
			_initialized = true;
		}

		/// <summary>
		/// The counterpart of keepOwner: the same seven fields, read into the boxes.
		/// </summary>
		private void showOwner(OwnerInfo owner)
		{
			uiOwner1.Text = owner.Line1;
			uiOwner2.Text = owner.Line2;
			uiOwner3.Text = owner.Line3;
			uiOwner4.Text = owner.Line4;
			uiOwnerLogo.Text = owner.Logopath;
			uxWithoutLogo.Checked = owner.WithoutLogo;
			uxLocation.Text = owner.Location;
		}

		/// <summary>
		/// Writes the boxes into the given address. The caller must pass the address the boxes
		/// currently show, or that one's values would land in the other.
		/// </summary>
		private void keepOwner(OwnerInfo owner)
		{
			owner.Line1 = uiOwner1.Text;
			owner.Line2 = uiOwner2.Text;
			owner.Line3 = uiOwner3.Text;
			owner.Line4 = uiOwner4.Text;
			owner.Logopath = uiOwnerLogo.Text;
			owner.WithoutLogo = uxWithoutLogo.Checked;
			owner.Location = uxLocation.Text;
		}

		/// <summary>
		/// Writes every control into the settings and stores them; the formula in force changes
		/// with the segmental calculation after Sun, the program restarts for another language or
		/// working folder (kept in the program's configuration, since the settings live there).
		/// </summary>
		private void save()
		{
			// The pages check their values first: a page that refuses leaves the settings as they were.
			foreach (IOptionsControl page in _usedControls.Values.OfType<IOptionsControl>())
				page.Save();
			// Compared before the table loop overwrites CalculateSegmentalMeasureWithSun with the
			// box's value; afterwards both would agree and the change would go unnoticed.
			_isFormulaChanged = uxSegmentalCalcWithSun.Checked != _settings.CalculateSegmentalMeasureWithSun;
			// Likewise taken before the language is written back further down.
			DoRestart = uiLanguages.SelectedItem != null && (string)uiLanguages.SelectedItem != _settings.DefaultLanguage;
			// The working folder lives in the program's configuration file under appSettings.
			// Remove then Add replaces any earlier entry, and a new folder always asks for a
			// restart.
			if (uxWorkingPath.Text != Core.Env.WorkingDirectory)
			{
				System.Configuration.Configuration configuration = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
				configuration.AppSettings.Settings.Remove("WorkingDirectory");
				configuration.AppSettings.Settings.Add("WorkingDirectory", uxWorkingPath.Text);
				configuration.Save();
				DoRestart = true;
			}
			// The reverse of the loading loop, using the same pairs and the same type rules.
			foreach (KeyValuePair<Control, string> pair in settingControls())
			{
				System.Reflection.PropertyInfo property = typeof(Setting).GetProperty(pair.Value);
				// A CheckBox gives its bool, a NumericUpDown a decimal, a TextBox its text and any
				// other control its BackColor.
				object value = pair.Key is CheckBox box ? box.Checked : pair.Key is NumericUpDown number ? (object)number.Value : pair.Key is TextBox text ? text.Text : (object)pair.Key.BackColor;
				// Only decimals are converted, to the property's own type; for example 14m goes
				// into an int property as 14. Every other value is stored as it is.
				property.SetValue(_settings, value is decimal ? Convert.ChangeType(value, property.PropertyType) : value);
			}
			_settings.DefaultActivityFactor = uxActivityFactor.Text.ToDouble();
			_settings.Show3DBars = uxBar3D.Checked;
			_settings.DoReportsWithBackground = uxBackgroundGray.Checked;
			_settings.ShowSmilies = uiShowSmilie.Checked;
			// ORU comes first, then MDM with external documents, and MDM when neither of those is
			// checked.
			_settings.Hl7ExportType = uxHl7Oru.Checked ? Hl7Exporttype.ORU : uxHl7MdmExternalPdf.Checked ? Hl7Exporttype.MDM_EXTERNAL_DOCUMENTS : Hl7Exporttype.MDM;
			_settings.Hl7ExportEncoding = uxHl7ExportEndcodingUtf8.Checked ? Hl7FileEncoding.UTF8 : Hl7FileEncoding.ANSI;
			_settings.Hl7ImportEncoding = uxHl7ImportEndcodingUtf8.Checked ? Hl7FileEncoding.UTF8 : Hl7FileEncoding.ANSI;
			// An empty password stays empty; any other text is stored encoded.
			_settings.ExportPwd = 0 == uxPwdExport.Text.Length ? string.Empty : SettingsControler.Instance.EncodeSettingValue(uxPwdExport.Text);
			_settings.AppImportPwd = 0 == uxAppImportPwd.Text.Length ? string.Empty : SettingsControler.Instance.EncodeSettingValue(uxAppImportPwd.Text);
			// The boxes belong to the address on show. That address is taken from them first,
			// while the other kept its values in its field.
			keepOwner(uiRepresentation.Checked ? _representator : _owner);
			_settings.Owner = _owner;
			_settings.Representator = _representator;
			_settings.IsRepresentation = uiRepresentation.Checked;
			// Each list value is written only when an item is selected; otherwise the stored value
			// stays.
			if (uiLanguages.SelectedItem != null)
				_settings.DefaultLanguage = (string)uiLanguages.SelectedItem;
			if (uiPatientLanguages.SelectedItem != null)
				_settings.DefaultPrintLanguage = (string)uiPatientLanguages.SelectedItem;
			if (uiPrinterList.SelectedItem != null)
				_settings.PrinterName = (string)uiPrinterList.SelectedItem;
			if (uiCountry.SelectedItem != null)
				_settings.PostcodeCountry = (string)uiCountry.SelectedItem;
			if (uiMeters.SelectedItem != null)
				_settings.MeterType = uiMeters.SelectedItem.ToString();
			_settings.ComPort = uxComport.Text;
			// The grid columns are stored in the order they stand in the selected list.
			_settings.PatientGridCols = uxPatientGridFieldsSelected.Items.Cast<string>().ToArray();
			_settings.MeasureGridCols = uxMeasureGridFieldsSelected.Items.Cast<string>().ToArray();
			// Joined with commas, the form OnLoad splits when it reads the list back.
			_settings.ReportMeasureList = string.Join(",", uiListReportMesasureSelected.Items.Cast<string>());
			// Writes back both counts of every report that reportCounts found.
			foreach (Tuple<Controls.ReportPrintCountControl, System.Reflection.PropertyInfo, System.Reflection.PropertyInfo> report in reportCounts())
			{
				report.Item2.SetValue(_settings, report.Item1.ReportCount1st);
				report.Item3.SetValue(_settings, report.Item1.ReportCount);
			}
			// Nothing is stored until here; all the steps above only change the settings object in
			// memory.
			SettingsControler.Instance.SaveSettings();
		}

		/// <summary>
		/// The meters the program can read and the serial ports of this computer (and the
		/// emulator).
		/// </summary>
		private void addMetersToForm()
		{
			// Every meter type except Unknown is offered.
			uiMeters.Items.Clear();
			foreach (DevicesEnum meter in Enum.GetValues(typeof(DevicesEnum)))
				if (DevicesEnum.Unknown != meter)
					uiMeters.Items.Add(meter);
			uxComport.Items.Clear();
			// The serial port names of this computer, followed by the emulator port.
			uxComport.Items.AddRange(SerialPort.GetPortNames());
			uxComport.Items.Add(CommHelper.EMULATOR_PORT);
		}

		private void uiSave_Click(object sender, EventArgs e)
		{
			// The form closes with OK only when save finishes. A BelvaLorException is shown as an
			// error and leaves the form open.
			try
			{
				save();
				DialogResult = DialogResult.OK;
			}
			catch (Core.BelvaLorException ex)
			{
				FormHelper.ShowError(this, ex.Message);
			}
		}

		private void uiCancel_Click(object sender, EventArgs e)
		{
			// Closing with Cancel skips save, so nothing is stored.
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// The data security page is made when it is first chosen; only the settings password
		/// opens it where one is set.
		/// </summary>
		private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
		{
			// The page is built only once: its key in _usedControls marks it as made. Save walks
			// the same dictionary to call Save on the pages that implement IOptionsControl.
			if (e.TabPage != tabPage3 || _usedControls.ContainsKey(OptionControls.PasswordOptionControl))
				return;
			SecurityOptionControl security = new SecurityOptionControl(_talm) { Dock = DockStyle.Fill };
			tabPage3.Controls.Add(security);
			_usedControls.Add(OptionControls.PasswordOptionControl, security);
		}

		#region colours

		/// <summary>
		/// The dialog starts on the button's colour. Cancel changes nothing. On OK the new colour
		/// goes on the button, and every preview bar that uses the button is redrawn; for example,
		/// uiFmTo redraws only uiFmBar.
		/// </summary>
		private void pickColor(Control button)
		{
			colorDialog1.Color = button.BackColor;
			if (DialogResult.OK != colorDialog1.ShowDialog(this))
				return;
			button.BackColor = colorDialog1.Color;
			foreach (Tuple<StatBar, Control, Control> bar in previewBars().Where(b => b.Item2 == button || b.Item3 == button))
				showBarColors(bar);
		}

		/// <summary>
		/// The first colour button sets BarColor and the second BarColor2. Invalidate makes the bar
		/// repaint with them.
		/// </summary>
		private static void showBarColors(Tuple<StatBar, Control, Control> bar)
		{
			bar.Item1.BarColor = bar.Item2.BackColor;
			bar.Item1.BarColor2 = bar.Item3.BackColor;
			bar.Item1.Invalidate();
		}

		/// <summary>
		/// All colour buttons share pickColor, which finds the button through the sender.
		/// </summary>
		private void uiWeightColorFrom_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiWeightColorTo_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiFmFrom_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiFmTo_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiBcmFrom_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiBcmTo_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiEcwFrom_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiEcwTo_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiCellshareFrom_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiCellshareTo_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPaFrom_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPaTo_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiBIAColor1_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiBIAColor2_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiBIAColor3_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiTCMColorBcm_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiTCMColorEcm_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiTCMColorFfm_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiTCMColorFm_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uxBellylengthLow_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uxBellylengthNormal_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uxBellylengthHigh_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintWeightColorFrom_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintWeightColorTo_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintFmFrom_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintFmTo_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintBcmFrom_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintBcmTo_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintEcwFrom_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintEcwTo_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintCellshareFrom_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintCellshareTo_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintPaFrom_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintPaTo_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintTbwFrom_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintTbwTo_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintBIAColor1_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintBIAColor2_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintBIAColor3_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintTCMColorBcm_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintTCMColorEcm_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintTCMColorFfm_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uiPrintTCMColorFm_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uxPrintBellylengthLow_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uxPrintBellylengthNormal_Click(object sender, EventArgs e) { pickColor((Control)sender); }
		private void uxPrintBellylengthHigh_Click(object sender, EventArgs e) { pickColor((Control)sender); }

		#endregion

		#region field lists

		/// <summary>
		/// Empty names are dropped from the chosen list, which keeps its order. Available gets the
		/// rest of all, compared without regard to case. For example, chosen Name with all NAME and
		/// Age leaves only Age available. A chosen name that is missing from all still shows as
		/// selected.
		/// </summary>
		private static void fillLists(ListBox available, ListBox selected, IEnumerable<string> all, IEnumerable<string> chosen)
		{
			string[] picked = chosen.Where(f => 0 < f.Length).ToArray();
			selected.Items.Clear();
			selected.Items.AddRange(picked);
			available.Items.Clear();
			available.Items.AddRange(all.Where(f => !picked.Contains(f, StringComparer.OrdinalIgnoreCase)).ToArray());
		}

		/// <summary>
		/// Does nothing without a selection; otherwise the item is added at the end of the target
		/// list.
		/// </summary>
		private static void moveItem(ListBox from, ListBox to)
		{
			if (from.SelectedItem == null)
				return;
			to.Items.Add(from.SelectedItem);
			from.Items.Remove(from.SelectedItem);
		}

		/// <summary>
		/// Moves the selected item by step and keeps it selected. It does nothing with no selection
		/// (index -1) or when the move would leave the list; for example, index 0 with step -1
		/// stays put.
		/// </summary>
		private static void shiftItem(ListBox list, int step)
		{
			int index = list.SelectedIndex;
			if (index < 0 || index + step < 0 || index + step >= list.Items.Count)
				return;
			object item = list.Items[index];
			list.Items.RemoveAt(index);
			list.Items.Insert(index + step, item);
			list.SelectedIndex = index + step;
		}

		private void uxPatientGridFieldSelect_Click(object sender, EventArgs e) { moveItem(uxPatientGridFields, uxPatientGridFieldsSelected); }
		private void uxPatientGridFields_DoubleClick(object sender, EventArgs e) { moveItem(uxPatientGridFields, uxPatientGridFieldsSelected); }
		private void uxPatientGridFieldDeselect_Click(object sender, EventArgs e) { moveItem(uxPatientGridFieldsSelected, uxPatientGridFields); }
		private void uxPatientGridFieldsSelected_DoubleClick(object sender, EventArgs e) { moveItem(uxPatientGridFieldsSelected, uxPatientGridFields); }
		private void uxPatientGridFieldUp_Click(object sender, EventArgs e) { shiftItem(uxPatientGridFieldsSelected, -1); }
		private void uxPatientGridFieldDown_Click(object sender, EventArgs e) { shiftItem(uxPatientGridFieldsSelected, 1); }
		/// <summary>
		/// The patient grid defaults select every column, so the available list ends up empty.
		/// </summary>
		private void uxPatientGridDefaults_Click(object sender, EventArgs e) { fillLists(uxPatientGridFields, uxPatientGridFieldsSelected, _settings.PatientGridAllCols, _settings.PatientGridAllCols); }
		private void uxMeasureGridFieldSelect_Click(object sender, EventArgs e) { moveItem(uxMeasureGridFields, uxMeasureGridFieldsSelected); }
		private void uxMeasureGridFields_DoubleClick(object sender, EventArgs e) { moveItem(uxMeasureGridFields, uxMeasureGridFieldsSelected); }
		private void uxMeasureGridFieldDeselect_Click(object sender, EventArgs e) { moveItem(uxMeasureGridFieldsSelected, uxMeasureGridFields); }
		private void uxMeasureGridFieldsSelected_DoubleClick(object sender, EventArgs e) { moveItem(uxMeasureGridFieldsSelected, uxMeasureGridFields); }
		private void uxMeasureGridFieldUp_Click(object sender, EventArgs e) { shiftItem(uxMeasureGridFieldsSelected, -1); }
		private void uxMeasureGridFieldDown_Click(object sender, EventArgs e) { shiftItem(uxMeasureGridFieldsSelected, 1); }
		/// <summary>
		/// The measure grid defaults come from SettingDefaults and, like OnLoad, depend on
		/// WidthBellylength.
		/// </summary>
		private void uxMeasureGridDefaults_Click(object sender, EventArgs e) { fillLists(uxMeasureGridFields, uxMeasureGridFieldsSelected, SettingDefaults.MeasureGridAllCols(_settings.WidthBellylength), SettingDefaults.MeasureGridDefaultCols); }
		private void button1_Click(object sender, EventArgs e) { moveItem(uiListReportMesasure, uiListReportMesasureSelected); }
		private void uiListReportMesasure_DoubleClick(object sender, EventArgs e) { moveItem(uiListReportMesasure, uiListReportMesasureSelected); }
		private void button2_Click(object sender, EventArgs e) { moveItem(uiListReportMesasureSelected, uiListReportMesasure); }
		private void uiListReportMesasureSelected_DoubleClick(object sender, EventArgs e) { moveItem(uiListReportMesasureSelected, uiListReportMesasure); }
		private void uiReportItemUp_Click(object sender, EventArgs e) { shiftItem(uiListReportMesasureSelected, -1); }
		private void uiReportItemDown_Click(object sender, EventArgs e) { shiftItem(uiListReportMesasureSelected, 1); }
		/// <summary>
		/// Resets the report list to the default comma-separated list.
		/// </summary>
		private void uiResetReportML_Click(object sender, EventArgs e) { fillLists(uiListReportMesasure, uiListReportMesasureSelected, SettingDefaults.MeasureGridAllCols(_settings.WidthBellylength), SettingDefaults.GetReportDefaultMeasureList().Split(',')); }

		#endregion

		#region folders and files

		/// <summary>
		/// The dialog opens on the box's current path; cancel keeps the box as it was.
		/// </summary>
		private void selectFolder(TextBox target)
		{
			folderBrowserDialog1.SelectedPath = target.Text;
			if (DialogResult.OK == folderBrowserDialog1.ShowDialog(this))
				target.Text = folderBrowserDialog1.SelectedPath;
		}

		private void uxSetWorkingPath_Click(object sender, EventArgs e) { selectFolder(uxWorkingPath); }
		/// <summary>
		/// A working folder that differs from the current one makes save rewrite the configuration
		/// and ask for a restart.
		/// </summary>
		private void uxResetWorkingPath_Click(object sender, EventArgs e) { uxWorkingPath.Text = Core.Env.BASE_DIRECTORY; }
		private void uxExportPathSelect_Click(object sender, EventArgs e) { selectFolder(uxAccessExportPath); }
		private void uxImportPathSelect_Click(object sender, EventArgs e) { selectFolder(uxAutomaticImportPath); }
		private void uxGdtSelectPath_Click(object sender, EventArgs e) { selectFolder(uxGdtPath); }
		private void uxGdtSelectBildPfath_Click(object sender, EventArgs e) { selectFolder(uxGdtBildPath); }
		private void uxAppImportSelectPath_Click(object sender, EventArgs e) { selectFolder(uxAppImportPath); }
		private void uxHl7SelectPathImport_Click(object sender, EventArgs e) { selectFolder(uxHl7PathIn); }
		private void uxHl7SelectPathExport_Click(object sender, EventArgs e) { selectFolder(uxHl7PathOut); }
		private void uxHl7SelectDocumentsPath_Click(object sender, EventArgs e) { selectFolder(uxHl7DocumentsPath); }
		private void uxSelectPdfPath_Click(object sender, EventArgs e) { selectFolder(uxPdfPath); }
		private void uxXmlExportPathSelection_Click(object sender, EventArgs e) { selectFolder(uxXmlExportPath); }
		private void uxXmlImportPathSelection_Click(object sender, EventArgs e) { selectFolder(uxXmlImportPath); }

		private void uiImageLoad_Click(object sender, EventArgs e)
		{
			// Cancel keeps the logo; otherwise the path goes into the owner box and the preview
			// shows the file.
			if (DialogResult.OK != openFileDialog1.ShowDialog(this))
				return;
			uiOwnerLogo.Text = openFileDialog1.FileName;
			// The previous preview image is disposed before it is replaced.
			pictureBox1.Image?.Dispose();
			pictureBox1.Image = new Bitmap(openFileDialog1.FileName);
		}

		private void uiImageReset_Click(object sender, EventArgs e)
		{
			// An empty logo path is written back into the address in force by keepOwner at save.
			uiOwnerLogo.Text = string.Empty;
			pictureBox1.Image?.Dispose();
			pictureBox1.Image = null;
		}

		/// <summary>
		/// A category for new patients (or for the imported ones) chosen in the tree.
		/// </summary>
		private void chooseCategory(TextBox target)
		{
			// A temporary dialog holding a category tree and an OK button; using disposes it after
			// the choice.
			using (Form form = new Form { Text = getText("Category"), StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(300, 400) })
			{
				Controls.TreeControlSync tree = new Controls.TreeControlSync { Dock = DockStyle.Fill };
				Button ok = new Button { Dock = DockStyle.Bottom, Text = getText("OK"), DialogResult = DialogResult.OK };
				CategoryNode chosen = null;
				// Taken while the dialog is open: closed, the tree on Mono is back on its root.
				ok.Click += (sender, e) => chosen = tree.SelectedNode as CategoryNode;
				form.Controls.Add(tree);
				form.Controls.Add(ok);
				tree.Init(getText("Papierkorb"));
				// Only OK with a CategoryNode chosen writes the category's Category_PK as text
				// into the box. Cancel, or a node of another kind, leaves the box unchanged.
				if (DialogResult.OK == form.ShowDialog(this) && chosen != null)
					target.Text = chosen.CategoryInfo.Category_PK.ToString();
			}
		}

		private void uxChooseCategory_Click(object sender, EventArgs e) { chooseCategory(uxDefaultCategory); }
		private void uxImportCategory_Click(object sender, EventArgs e) { chooseCategory(uxAutomaticImportCategory); }
		/// <summary>
		/// An empty box means no default category.
		/// </summary>
		private void uxDefaultCategoryReset_Click(object sender, EventArgs e) { uxDefaultCategory.Text = string.Empty; }

		#endregion

		#region database functions

		private void uxRestoreDeletedData_Click(object sender, EventArgs e)
		{
			// Ready is shown only when the provider reports success.
			if (new PatientDataProvider().RestoreDeletedDatas())
				FormHelper.ShowInfo(this, getText("Ready"));
		}

		private void uxResetManualWeightLimits_Click(object sender, EventArgs e)
		{
			// The text's {0} receives the value the reset returns.
			FormHelper.ShowInfo(this, string.Format(getText("ManualWeightLimitsReset"), new PatientDataProvider().ResetAllManualWeightLimits()));
		}

		/// <summary>
		/// Takes the program's texts from a language file (resources.dat, a database with the
		/// table Texte): new texts are added, known ones replaced.
		/// </summary>
		private void uxImportResourcesDat_Click(object sender, EventArgs e)
		{
			if (DialogResult.OK != openFileResourcesDat.ShowDialog(this))
				return;
			// The program's own connection string, restored in finally even when reading the file
			// throws. The Get, Create and Update calls below then work on the program's database
			// again.
			string own = TexteProviderHelper.ConnectionString;
			TexteCollection texts;
			try
			{
				// The data source is what CAes.Entschlüsseln returns for the chosen file.
				TexteProviderHelper.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + new TALManager.CAes(openFileResourcesDat.FileName).Entschlüsseln();
				texts = new TexteDataProvider().List();
			}
			finally
			{
				TexteProviderHelper.ConnectionString = own;
			}
			TexteDataProvider provider = new TexteDataProvider();
			// Each text is matched by Id: unknown ones are created and known ones updated, so
			// running the import twice adds nothing new.
			foreach (TexteInfo text in texts)
			{
				if (provider.Get(text.Id) == null)
					provider.Create(text);
				else
					provider.Update(text);
			}
			FormHelper.ShowInfo(this, getText("Ready"));
		}

		#endregion

		#region dependent controls

		private void uiRepresentation_CheckedChanged(object sender, EventArgs e)
		{
			// Ignores the changes raised while OnLoad fills the form.
			if (!_initialized)
				return;
			// Checked already shows the new state, while the boxes still hold the address shown
			// before. That address is kept first, then the other is shown. For example, ticking
			// the box stores the boxes into _owner and shows _representator.
			keepOwner(uiRepresentation.Checked ? _owner : _representator);
			showOwner(uiRepresentation.Checked ? _representator : _owner);
		}

		private void uiMeters_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing another meter makes the last connection test void.
			_foundDevice = false;
			uxComportTestHint.Text = string.Empty;
		}

		private void uiPrinterList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Repeats the chosen printer next to the label.
			uiDefaultPrinterLabel.Text = getText("DefaultPrinter") + ": " + uiPrinterList.SelectedItem;
		}

		/// <summary>
		/// Tries the meter chosen at the port chosen and tells what it answered.
		/// </summary>
		private void uiTestConnection_Click(object sender, EventArgs e)
		{
			// The controls are locked while Connect runs and unlocked in finally, even when it
			// throws.
			lockControls(true);
			try
			{
				using (Comm comm = new Comm(false))
				{
					List<string> messages = new List<string>();
					// Every message the connection raises is gathered and shown one per line,
					// followed by the result text.
					comm.OnMessage += (message, args) => messages.Add(Convert.ToString(message));
					// With no meter selected, DevicesEnum.None is tried. The result stays in
					// _foundDevice until another meter is chosen.
					_foundDevice = comm.Connect(uxComport.Text, uiMeters.SelectedItem is DevicesEnum meter ? meter : DevicesEnum.None, CancellationToken.None);
					messages.Add(getText(_foundDevice ? "ConnectionOk" : "ConnectionFailed"));
					uxComportTestHint.Text = string.Join(Environment.NewLine, messages);
				}
			}
			finally
			{
				lockControls(false);
			}
		}

		/// <summary>
		/// A port can't be chosen while the meter is searched for at each measurement.
		/// </summary>
		private void uxMeterAutoSearch_CheckedChanged(object sender, EventArgs e)
		{
			// Without automatic search the port must be chosen by hand.
			uxComport.Enabled = !uxMeterAutoSearch.Checked;
		}

		private void uxNomogramRange_ValueChanged(object sender, EventArgs e)
		{
			// For example, a value of 5 shows 50 x 5 Ohm/m.
			uxNomogramHint.Text = string.Format("{0} x {1} Ohm/m", uxNomogramRange.Value * 10, uxNomogramRange.Value);
		}

		/// <summary>
		/// The cross measurement is drawn on the segment values: it needs them shown.
		/// </summary>
		private void uxSegemtalValues_CheckedChanged(object sender, EventArgs e)
		{
			// One handler serves both boxes. The change it makes raises it again, but then neither
			// branch changes anything more, so it settles after one round.
			if (sender == uxSegemtalCrossMeasure && uxSegemtalCrossMeasure.Checked)
				uxSegemtalValues.Checked = true;
			else if (sender == uxSegemtalValues && !uxSegemtalValues.Checked)
				uxSegemtalCrossMeasure.Checked = false;
		}

		/// <summary>
		/// Marks an age group whose bars are all switched off.
		/// </summary>
		private void doCheckSelectedBars(object sender, EventArgs e)
		{
			// The age group is the box's parent. It gets the error mark when none of its check
			// boxes is checked and loses it as soon as one is.
			CheckBox box = (CheckBox)sender;
			bool anyChecked = box.Parent.Controls.OfType<CheckBox>().Any(c => c.Checked);
			errorProvider1.SetError(box.Parent, anyChecked ? string.Empty : getText("NoBarSelected"));
		}

		private void uxActivateAutomaticAccessExport_CheckedChanged(object sender, EventArgs e)
		{
			// The export path, interval and folder button are usable only while the automatic
			// export is on.
			uxAccessExportPath.Enabled = uxAccessExportIntervall.Enabled = uxExportPathSelect.Enabled = uxActivateAutomaticAccessExport.Checked;
		}

		private void uxAutomaticImport_CheckedChanged(object sender, EventArgs e)
		{
			// The automatic import's path, interval, delete option and category are usable only
			// while it is on.
			uxAutomaticImportPath.Enabled = uxAutomaticImportIntervall.Enabled = uxImportPathSelect.Enabled = uxAutomaticImportDoDelete.Enabled = uxImportCategory.Enabled = uxAutomaticImport.Checked;
		}

		// The automatic import and its interval stand on two pages; each pair shows the same value.
		private void uxDoAutoImport_CheckedChanged(object sender, EventArgs e) { uxDoAutoImport2.Checked = uxDoAutoImport.Checked; }
		/// <summary>
		/// Setting a control to the value it already has raises no change event, so each pair stops
		/// after one round.
		/// </summary>
		private void uxDoAutoImport2_CheckedChanged(object sender, EventArgs e) { uxDoAutoImport.Checked = uxDoAutoImport2.Checked; }
		private void uxImportCheckIntervall_ValueChanged(object sender, EventArgs e) { uxImportCheckIntervall2.Value = uxImportCheckIntervall.Value; }
		private void uxImportCheckIntervall2_ValueChanged(object sender, EventArgs e) { uxImportCheckIntervall.Value = uxImportCheckIntervall2.Value; }

		/// <summary>
		/// The folder of the documents counts only where the export puts them in a file of their own.
		/// </summary>
		private void uxHl7Exporttype_CheckedChanged(object sender, EventArgs e)
		{
			// Only the MDM export with external documents enables the documents folder.
			uxHl7DocumentsPath.Enabled = uxHl7SelectDocumentsPath.Enabled = uxHl7MdmExternalPdf.Checked;
		}

		// Each BMI percentile shows on its track bar and in its number box.
		private void uxUpperBmiPercentile_Scroll(object sender, EventArgs e) { uxUpperBmiPercentileForWomenLabel.Value = uxUpperBmiPercentileForWomen.Value; }
		private void uxLowerBmiPercentile_Scroll(object sender, EventArgs e) { uxLowerBmiPercentileForWomenLabel.Value = uxLowerBmiPercentileForWomen.Value; }
		private void uxUpperBmiPercentileForMen_Scroll(object sender, EventArgs e) { uxUpperBmiPercentileForMenLabel.Value = uxUpperBmiPercentileForMen.Value; }
		private void uxLowerBmiPercentileForMen_Scroll(object sender, EventArgs e) { uxLowerBmiPercentileForMenLabel.Value = uxLowerBmiPercentileForMen.Value; }
		/// <summary>
		/// The number box gives a decimal and the track bar takes an int. As in the import pairs,
		/// the echo stops once both hold the same value.
		/// </summary>
		private void uxUpperBmiPercentileLabel_ValueChanged(object sender, EventArgs e) { uxUpperBmiPercentileForWomen.Value = (int)uxUpperBmiPercentileForWomenLabel.Value; }
		private void uxLowerBmiPercentileLabel_ValueChanged(object sender, EventArgs e) { uxLowerBmiPercentileForWomen.Value = (int)uxLowerBmiPercentileForWomenLabel.Value; }
		private void uxUpperBmiPercentileForMenLabel_ValueChanged(object sender, EventArgs e) { uxUpperBmiPercentileForMen.Value = (int)uxUpperBmiPercentileForMenLabel.Value; }
		private void uxLowerBmiPercentileForMenLabel_ValueChanged(object sender, EventArgs e) { uxLowerBmiPercentileForMen.Value = (int)uxLowerBmiPercentileForMenLabel.Value; }

		#endregion

		#region passwords

		/// <summary>
		/// The export password is changed through the password dialog, as the backup's.
		/// </summary>
		private void uxPwdExport_Click(object sender, EventArgs e)
		{
			changePassword(uxPwdExport);
		}

		private void uxAppImportPwd_Click(object sender, EventArgs e)
		{
			changePassword(uxAppImportPwd);
		}

		/// <summary>
		/// The box's current text is the old password the dialog checks against. Umlauts are
		/// refused, and on OK the box gets the new password, which may be empty. Save encodes it
		/// when storing.
		/// </summary>
		private void changePassword(TextBox target)
		{
			using (ChangePasswordForm form = new ChangePasswordForm(_talm) { OldPassword = target.Text, UseUmlaute = false })
				if (DialogResult.OK == form.ShowDialog(this))
					target.Text = form.NewPassword;
		}

		/// <summary>
		/// The app import password is stored without spaces around it.
		/// </summary>
		private void uxAppImportPwd_Leave(object sender, EventArgs e)
		{
			// Trimmed when the box loses focus, before save encodes it.
			uxAppImportPwd.Text = uxAppImportPwd.Text.Trim();
		}

		#endregion
	}
}
