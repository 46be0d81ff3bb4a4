using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Xml.Serialization;
using BelvaLor.Core.Logging;
using BelvaLor.Core.Security;
using BelvaLor.Core;
using BelvaLor.Devices.Definitions;
using BelvaLor.Info;
using BelvaLor.Licensing;
using BelvaLor.Utils;

namespace BelvaLor.Kernel.Settings
{
    /// <summary>
    /// Settings für die Anwendung
    /// </summary>
    [XmlRoot("Setting", Namespace = "", IsNullable = false)]
    public class Setting
    {
        /// <summary>
        /// gets or sets x pos
        /// </summary>
        public int X {
            get {
                // A negative position, for example from an edited XML file, is clamped to 0 on
                // read as well as on write.
                if (_x < 0) {
                    _x = 0;
                }
                return _x;
            }
            set {
                // Negative values are stored as 0, so the window is not placed left of the screen
                // origin.
                if (value < 0) {
                    _x = 0; return;
                }
                _x = value;
            }
        }
        private int _x = 1;


        /// <summary>
        /// gets or sets y pos
        /// </summary>
        public int Y {
            get {
                // Same clamping to 0 as X.
                if (_y < 0) {
                    _y = 0;
                }
                return _y;
            }
            set {
                // Negative values are stored as 0.
                if (value < 0) {
                    _y = 0; return;
                }

                _y = value;
            }
        }
        private int _y = 1;


        /// <summary>
        /// gets bzw sets width
        /// </summary>
        public int Width {
            get {
                return _width;
            }
            set {
                _width = value;
            }
        }
        private int _width = 799;


        /// <summary>
        /// gets or sets height
        /// </summary>
        public int Height {
            get {
                return _height;
            }
            set {
                _height = value;
            }
        }
        private int _height = 599;


        /// <summary>
        /// gets or sets the width of the patient tree after swittching between tree on the left or right side
        /// </summary>
        public int TreeWidth {
            get {
                return _treeWidth;
            }
            set {
                _treeWidth = value;
            }
        }
        private int _treeWidth = 200;


        /// <summary>
        /// gets or sets the height of the patient tree logo after swittching between tree on the left or right side
        /// </summary>
        public int TreeHeight {
            get {
                return _treeLogoHeight;
            }
            set {
                _treeLogoHeight = value;
            }
        }


        private int _treeLogoHeight = 104;


        /// <summary>
        /// is application started in fullscreen mode
        /// </summary>
        public bool Fullscreen {
            get {
                return _fullscreen;
            }
            set {
                _fullscreen = value;
            }
        }

        private bool _fullscreen;

        /// <summary>
        /// gets or sets the width of the bia panel
        /// </summary>
        public int BiaWidth {
            get {
                return _biaWidth;
            }
            set {
                _biaWidth = value;
            }
        }

        private int _biaWidth = 240;


        /// <summary>
        /// gets or sets the height of the measure panel
        /// </summary>
        public int MeasureHeight {
            get {
                return _measureHeight;
            }
            set {
                _measureHeight = value;
            }
        }

        private int _measureHeight = 115;


        /// <summary>
        /// gets or sets the footer report line
        /// </summary>
        public string Footer {
            get {
                return _footer;
            }
            set {
                _footer = value;
            }
        }

        private string _footer;


        /// <summary>
        /// gets or sets the database path
        /// </summary>
        public string DatabasePath {
            get {
                return _databasePath;
            }
            set {
                // Updates the MRU list of databases before the field changes, and only when a
                // current config with an MRU list exists.
                if (ConfigManager.CurrentConfig != null && ConfigManager.CurrentConfig.MruDB != null) {
                    ConfigManager.CurrentConfig.MruDB.Add(_databasePath);
                }
                _databasePath = value;
            }
        }

        private string _databasePath = String.Empty;


        /// <summary>
        /// gets or sets the printing language
        /// </summary>
        public string DefaultPrintLanguage {
            get {
                // An empty print language falls back to the UI language. That value is cached in
                // the field.
                if (String.IsNullOrEmpty(_defaultPrintLanguage)) {
                    _defaultPrintLanguage = _defaultLanguage;
                }
                // Hyphens are returned as underscores, so "de-DE" is read as "de_DE". The stored
                // value keeps its hyphen.
                return _defaultPrintLanguage.Replace("-", "_");
            }
            set {
                _defaultPrintLanguage = value;
            }
        }

        private string _defaultPrintLanguage = String.Empty;


        /// <summary>
        /// gets or sets the language
        /// </summary>
        public string DefaultLanguage {
            get {
                // Same hyphen-to-underscore mapping as DefaultPrintLanguage. The field keeps the
                // form that was set.
                return _defaultLanguage.Replace("-", "_");
            }
            set {
                _defaultLanguage = value;
            }
        }

        private string _defaultLanguage = String.Empty;


        /// <summary>
        /// do base screen switch dialog
        /// </summary>
        public bool BackSwitchAsked {
            get {
                return _backSwitchAsked;
            }
            set {
                _backSwitchAsked = value;
            }
        }

        private bool _backSwitchAsked;

        /// <summary>
        /// gets or sets selected report measure list
        /// </summary>
        public string ReportMeasureList {
            get {
                return _reportMeasureList;
            }
            set {
                _reportMeasureList = value;
            }
        }

        private string _reportMeasureList = String.Empty;


        /// <summary>
        /// gets or sets , if liste with measure crdes should be downloaded.
        /// </summary>
        public bool AskForCrdeDownload {
            get {
                return _askForCrdeDownload;
            }
            set {
                _askForCrdeDownload = value;
            }
        }

        private bool _askForCrdeDownload = true;


        /// <summary>
        /// gets or sets the last chosen sync servers
        /// </summary>
        public Mru MruSyncServer {
            get {
                return _mruSyncServer;
            }
            set {
                _mruSyncServer = value;
            }
        }

        private Mru _mruSyncServer = new Mru();


        /// <summary>
        /// gets or sets the last synced file
        /// </summary>
        public string LastSyncFile { get; set; }


        /// <summary>
        /// gets or sets the last sync direction
        /// </summary>
        public string LastSyncDirection { get; set; }


        /// <summary>
        /// gets the printer name
        /// </summary>
        public string PrinterName {
            get {
                string result = String.Empty;
                // The saved printer is used only while it is still installed. Otherwise the system
                // default printer from a new PrintDocument is returned. The fallback is not
                // written back, so the saved choice returns once that printer exists again.
                if (String.IsNullOrEmpty(_printerName) || !existPrinter(_printerName)) {

                    // try to get derfaultprinter
                    try {
                        var doc = new PrintDocument();
                        result = doc.PrinterSettings.PrinterName;
                    } catch {
                        result = String.Empty;
                    }

                } else {
                    result = _printerName;
                }
                return result;
            }
            set {
                _printerName = value;
            }
        }

        private string _printerName = String.Empty;


        /// <summary>
        /// gets or sets the name of the backup file
        /// </summary>
        public string BackupFilePrefix { get; set; }


        /// <summary>
        /// gets or sets the analysis db pathname
        /// </summary>
        public string AnalysisDbPathName {
            get {
                return _analysisDbPathName;
            }
            set {
                _analysisDbPathName = value;
            }
        }

        private string _analysisDbPathName = String.Empty;


        /// <summary>
        /// gets or sets the width of the patient grid columns
        /// </summary>
        public int[] PatientGridWidth { get; set; }


        /// <summary>
        /// gets or sets what rows should oe displayed
        /// </summary>
        public string[] PatientGridCols {
            get {
                // A missing or empty column list falls back to all patient grid columns. That full
                // list is then cached as the selection.
                if (_patientGridCols == null || _patientGridCols.Length == 0) {
                    _patientGridCols = PatientGridAllCols;
                }
                return _patientGridCols;
            }
            set {
                _patientGridCols = value;
            }
        }

        private string[] _patientGridCols = null;

        /// <summary>
        /// get all patientgrid-cols
        /// </summary>
        public string[] PatientGridAllCols {
            get {
                // A new array is built on each read. The order here is the default column order.
                return "Name,Firstname,Age,Birthdate,Size,Weight,Bmi,Measurecount,LastInv,Sex,Street,Postcode,City,Fon,Fax,Email,Pacemaker,Defibrillator,Language,CheckIn".Split(new char[] { ','});
            }
        }


        /// <summary>
        /// Compares case-insensitively via ToLower. A null searchField or list entry throws.
        /// </summary>
        private static bool isFieldInList(string searchField, string[] fields) {
            bool result = false;
            foreach (string field in fields) {
                if (searchField.ToLower().Equals(field.ToLower())) {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the measure grid defaults from SettingDefaults.MeasureGridDefaultCols, minus the
        /// segmental columns that the licence or the segmental flag rule out.
        /// </summary>
        private string[] loadMeasureGridDefaults() {
            string[] result = SettingDefaults.MeasureGridDefaultCols;
            StringBuilder sbMeasureDefaults = new StringBuilder();
            sbMeasureDefaults.Append("RzLARA,XcLARA,FFRZ,FFXC,RzLALB,XcLALB,");
            sbMeasureDefaults.Append("PaLARA,PaLBRB,PaLALB");
            string[] segmentalcols = sbMeasureDefaults.ToString().Split(new char[] { ','});
            // segmental nur mit Segmental-Lizenz
            if (LicenseController.Licenser.IsSegmental) {
                StringBuilder sbNewMeasureDefaults = new StringBuilder();
                // show segmental values when setting is set
                foreach (string field in result) {
                    // With a segmental licence, a segmental default column is kept only while
                    // ShowSegementalValues is on. For example, "RzLARA" stays if the flag is true
                    // and is dropped if it is false.
                    if (!isFieldInList(field, segmentalcols) || _showSegementalValues) {
                        sbNewMeasureDefaults.AppendFormat("{0},", field);
                    }
                }
                // The trailing comma is trimmed before the split so no empty last entry appears.
                // If every field is dropped, splitting the empty string gives a single empty
                // entry, not an empty array.
                result = sbNewMeasureDefaults.ToString().TrimEnd(new char[] { ','}).Split(new char[] { ','});
            } else {
                // remove all segmental values
                StringBuilder sbNewMeasureDefaults = new StringBuilder();
                foreach (string field in result) {
                    if (!isFieldInList(field, segmentalcols)) {
                        sbNewMeasureDefaults.AppendFormat("{0},", field);
                    }
                }
                result = sbNewMeasureDefaults.ToString().TrimEnd(new char[] { ','}).Split(new char[] { ','});
            }
            return result;
        }

        /// <summary>
        /// gets or sets what rows in measuregrid should oe displayed
        /// </summary>
        public string[] MeasureGridCols {
            get {
                // A missing or empty list is filled from the licence-dependent defaults.
                if (_measureGridCols == null || _measureGridCols.Length == 0) {
                    _measureGridCols = loadMeasureGridDefaults();
                }
                // Stored or default columns are checked against the licence once, after the empty
                // or null fallback has filled the list.
                if(!_isMeasureGridColsChecked) {
                    StringBuilder sbMeasureDefaults = new StringBuilder();
                    sbMeasureDefaults.Append("RzLARA,XcLARA,FFRZ,FFXC,RzLALB,XcLALB,");
                    sbMeasureDefaults.Append("PaLARA,PaLBRB,PaLALB");
                    string[] segmentalcols = sbMeasureDefaults.ToString().Split(new char[] { ','});
                    // segmental nur mit Segmental-Lizenz
                    if(!LicenseController.Licenser.IsSegmental) {
                        _showSegementalValues = false;
                        StringBuilder sbNewMeasureDefaults = new StringBuilder();
                        // remove all segmental values
                        foreach(string field in _measureGridCols) {
                            if(!isFieldInList(field, segmentalcols)) {
                                sbNewMeasureDefaults.AppendFormat("{0},", field);
                            }
                        }
                        string newMeasureDefaults = sbNewMeasureDefaults.ToString().TrimEnd(new char[] { ','});
                        _measureGridCols = newMeasureDefaults.Split(new char[] { ','});
                    }
                    // The licence filter runs only on the first read per instance. A list assigned
                    // after that is returned as it is.
                    _isMeasureGridColsChecked = true;
                }
                return _measureGridCols;
            }
            set {
                _measureGridCols = value;
            }
        }

        private string[] _measureGridCols = null;

        private bool _isMeasureGridColsChecked = false;


        /// <summary>
        /// gets or sets the grids column widths
        /// </summary>
        public int[] MeasureGridWidth {
            get {
                if (_measureGridWidth == null || _measureGridWidth.Length == 0) {
                    _measureGridWidth = null;
                    if (_measureGridWidth == null || _measureGridWidth.Length == 0) {
                        // The default widths follow the current column list, 60 per column. For
                        // example, 20 columns give 20 widths of 60.
                        _measureGridWidth = new int[MeasureGridCols.Length];
                        for (int i = 0; i < MeasureGridCols.Length; i++) {
                            _measureGridWidth[i] = 60;
                        }
                    }

                }
                return _measureGridWidth;
            }
            set {
                _measureGridWidth = value;
            }
        }

        private int[] _measureGridWidth = null;


        /// <summary>
        /// gets or sets, if patients shoud be shown in measure list
        /// </summary>
        public bool PatientsInTree {
            get {
                return _patientsInTree;
            }
            set {
                _patientsInTree = value;
            }
        }

        private bool _patientsInTree = true;


        /// <summary>
        /// gets or sets, if bars should be shown in 3D Mode
        /// </summary>
        public bool Show3DBars {
            get {
                return _show3DBars;
            }
            set {
                _show3DBars = value;
            }
        }

        private bool _show3DBars = false;


        /// <summary>
        /// gets or sets, if diagrams should be display with backround
        /// </summary>
        public bool DoReportsWithBackground {
            get {
                return _doReportsWithBackground;
            }
            set {
                _doReportsWithBackground = value;
            }
        }

        private bool _doReportsWithBackground = false;


        /// <summary>
        /// to display segmental reports
        /// </summary>
        public bool ShowSegementalReports {
            get {
                return _showSegementalReports;
            }
            set {
                _showSegementalReports = value;
            }
        }

        private bool _showSegementalReports = true;


        /// <summary>
        /// to display segmental values in measure list
        /// </summary>
        public bool ShowSegementalValues {
            get {
                return _showSegementalValues;
            }
            set {
                _showSegementalValues = value;
            }
        }

        private bool _showSegementalValues = true;

        /// <summary>
        /// berechnet segmentalmesswerte mit der Sun
        /// </summary>
        public bool CalculateSegmentalMeasureWithSun {
            get {
                return _calculateSegmentalMeasureWithSun;
            }
            set {
                _calculateSegmentalMeasureWithSun = value;
            }
        }

        private bool _calculateSegmentalMeasureWithSun = false;

        /// <summary>
        /// gets or sets the path where the backups are stored
        /// </summary>
        public string BackupPath { get; set; } = SettingDefaults.BackupPath;


        /// <summary>
        /// gets or sets the path where exports are saved
        /// </summary>
        public string ExportPath { get; set; } = SettingDefaults.ExportPath;


        /// <summary>
        /// gets or sets the path where imports are loaded from
        /// </summary>
        public string ImportPath { get; set; } = SettingDefaults.ImportPath;


        /// <summary>
        /// gets or sets the meter type
        /// </summary>
        public string MeterType {
            get {
                string defaultValue = DevicesEnum.BsmBdf.ToString();
                // An empty or unknown device name falls back to BsmBdf and is written back. Every
                // read therefore returns a name that parses as DevicesEnum.
                if (String.IsNullOrEmpty(_meterType)) {
                    _meterType = defaultValue;
                }

                try {
                    // Used only as a validity check; the parse result is discarded.
                    EnumUtil.ToEnum<DevicesEnum>(_meterType);
                } catch {
                    _meterType = defaultValue;
                }

                return _meterType;
            }
            set {
                _meterType = value;
            }
        }

        private string _meterType = String.Empty;


        /// <summary>
        /// gets or sets the meter serial
        /// </summary>
        [DefaultValue("")]
        public string MeterSerial { get; set; }

        /// <summary>
        /// gets or sets the measure timeout
        /// </summary>
        public int MeasureTimeout { get; set; } = 9;


        /// <summary>
        /// gets or sets, if the meter have to search device automatically
        /// </summary>
        public bool MeterAutomaticSearch { get; set; } = true;


        /// <summary>
        /// gets or sets the com port of the meter
        /// </summary>
        public string ComPort { get; set; }


        /// <summary>
        /// gets or sets, if a checksum is required; only for meters that support it
        /// </summary>
        public bool IsChksumRequired {
            get {
                try {
                    DevicesEnum device = EnumUtil.ToEnum<DevicesEnum>(MeterType);
                    // The stored flag is honoured only for BsmBdf and Bsm. Any other device, or a
                    // name that fails to parse, reports false without changing the stored flag.
                    if (device != DevicesEnum.BsmBdf && device != DevicesEnum.Bsm) {
                        return false;
                    }
                } catch (Exception) {
                    return false;
                }
                return _isChksumRequired;
            }
            set {
                _isChksumRequired = value;
            }
        }

        private bool _isChksumRequired;


        /// <summary>
        /// gets or sets the default activity factor of a sex unknown fractual
        /// </summary>
        public double DefaultActivityFactor {
            get {
                return _defaultActivityFactor;
            }
            set {
                _defaultActivityFactor = value;
            }
        }

        private double _defaultActivityFactor = 1.35;

        
        /// <summary>
        /// gets or sets the default carbs factor
        /// </summary>
        public double DefaultCarbsFactor {
            get {
                return _defaultCarbsFactor;
            }
            set {
                _defaultCarbsFactor = value;
            }
        }

        private double _defaultCarbsFactor = 45;


        /// <summary>
        /// gets or sets, if the application is used as sta version
        /// </summary>
        public bool IsSta {
            get {
                // The stored flag takes effect only under a Professional licence. It is still kept
                // and saved under other licences.
                return _isSta && LicenseController.Licenser.LicenseData.ApplicationType == ApplicationTypeEnum.Professional;
            }
            set {
                _isSta = value;
            }
        }

        private bool _isSta;

        /// <summary>
        /// gets or sets the last time for a synchronization
        /// </summary>
        public long LastSync { get; set; }


        /// <summary>
        /// gets or sets the uri for the synchronization
        /// </summary>
        public string SyncServer {
            get {
                return _syncServer;
            }
            set {
                _syncServer = value;
                // Every assignment also adds the server to the MRU list of sync servers. This
                // includes the assignment made when the XML is loaded.
                _mruSyncServer.Add(_syncServer);
            }
        }

        private string _syncServer = "net.tcp://localhost:28000/CALNEVIASync";


        /// <summary>
        /// gets or sets the nomogram dimension, limited to 6 up to 10
        /// </summary>
        public int NomogramDimension {
            // Kept within 6 to 10 on both read and write. For example, 12 becomes 10 and 3 becomes
            // 6, including values read from XML.
            get {
                if (_nomogramDimension < 6) {
                    _nomogramDimension = 6;
                }
                if (_nomogramDimension > 10) {
                    _nomogramDimension = 10;
                }
                return _nomogramDimension;
            }
            set {
                if (value < 6) {
                    _nomogramDimension = 6; return;
                }
                if (value > 10) {
                    _nomogramDimension = 10; return;
                }
                _nomogramDimension = value;
            }
        }

        private int _nomogramDimension = 6;


        /// <summary>
        /// gets or sets, if the bellylength setting is initialized
        /// </summary>
        public bool IsBellylengthInitialized {
            get {
                return _isBellylengthInitialized;
            }
            set {
                _isBellylengthInitialized = value;
            }
        }

        private bool _isBellylengthInitialized;


        /// <summary>
        /// gets or sets, if the bellylength is used; initialized by the application type of the license
        /// </summary>
        public bool WidthBellylength {
            get {
                try {
                    // Derived from the licence only while the value is still false and not yet
                    // initialized. Clinic, Dialysis and Geriatric licences switch it on.
                    if (!_widthBellylength && !_isBellylengthInitialized) {
                        ApplicationTypeEnum applicationType = LicenseController.Licenser.LicenseData.ApplicationType;
                        if (applicationType == ApplicationTypeEnum.Clinic || applicationType == ApplicationTypeEnum.Dialysis ||
                            applicationType == ApplicationTypeEnum.Geriatric) {
                            _widthBellylength = true;
                        }
                    }
                    // Marked as initialized after the first successful read, and the flag is saved
                    // in the XML. A user who later sets it to false keeps false. If reading the
                    // licence throws, the flag stays unset and the derivation is tried again on
                    // the next read.
                    _isBellylengthInitialized = true;
                } catch {
                }
                return _widthBellylength;
            }
            set {
                _widthBellylength = value;
            }
        }

        private bool _widthBellylength;


        /// <summary>
        /// gets or sets, if the cross measure is shown
        /// </summary>
        public bool ShowCrossMeasure { get; set; }


        /// <summary>
        /// gets or sets the default category
        /// </summary>
        public string DefaultCategory { get; set; }


        /// <summary>
        /// gets or sets the value for the gdt identification
        /// </summary>
        public string GdtId { get; set; } = "BIA";


        /// <summary>
        /// gets or sets the value for the gdt identification
        /// </summary>
        public string GdtTargetId { get; set; } = "EDV1";


        /// <summary>
        /// gets or sets the gdt path
        /// </summary>
        public string GdtPath { get; set; } = SettingDefaults.GdtPath;


        /// <summary>
        /// gets or sets the path for gdt documents,  if empty gdt path is used
        /// </summary>
        public string GdtDocumentsPath { get; set; } = SettingDefaults.GdtDocumentsPath;


        /// <summary>
        /// gets or sets, if documents should be exported too
        /// </summary>
        public bool GdtDoExportDocuments { get; set; } = true;


        /// <summary>
        /// gets or sets, the doAutoImport property
        /// </summary>
        public bool DoAutoImport { get; set; } = true;



        /// <summary>
        /// gets or sets the hl7 sync intervall
        /// </summary>
        public int Hl7Intervall { get; set; } = 300;


        /// <summary>
        /// gets or sets the hl7 sending application
        /// </summary>
        public string Hl7SendingApplication { get; set; } = "GALTARA";


        /// <summary>
        /// gets or sets the hl7 sending facility
        /// </summary>
        public string Hl7SendingFacility { get; set; } = "BIA";


        /// <summary>
        /// gets or sets the hl7 receiving application
        /// </summary>
        public string Hl7ReceivingApplication { get; set; } = "CLINIC";


        /// <summary>
        /// gets or sets the hl7 receiving facility
        /// </summary>
        public string Hl7ReceivingFacility { get; set; } = "EDV1";


        /// <summary>
        /// gets or sets the hl7 path IN
        /// </summary>
        public string Hl7PathIn { get; set; } = SettingDefaults.Hl7PathIn;


        /// <summary>
        /// gets or sets the hl7 path out
        /// </summary>
        public string Hl7PathOut { get; set; } = SettingDefaults.Hl7PathOut;


        /// <summary>
        /// gets or sets the hl7 documents path
        /// </summary>
        public string Hl7DocumentsPath { get; set; } = SettingDefaults.Hl7DocumentsPath;


        /// <summary>
        /// gets or sets the days after which inactive hl7 patients are cleared
        /// </summary>
        public int Hl7ClearInactivePatientsAfterDays { get; set; } = 30;


        /// <summary>
        /// gets or sets the hl7-file-type as hl7-2.4, hl7-2.5 or hl7-2.5.1-ADT
        /// </summary>
        public Hl7Exporttype Hl7ExportType { get; set; }


        /// <summary>
        /// gets or sets the hl7_import_encoding
        /// </summary>
        public Hl7FileEncoding Hl7ImportEncoding { get; set; }


        /// <summary>
        /// gets or sets the hl7_export_encoding
        /// </summary>
        public Hl7FileEncoding Hl7ExportEncoding { get; set; }


        /// <summary>
        /// gets or sets the path for pdfs
        /// </summary>
        public string PdfPath { get; set; } = SettingDefaults.PdfPath;


        /// <summary>
        /// gets or sets the path for app import files
        /// </summary>
        public string AppImportPath { get; set; } = SettingDefaults.AppImportPath;


        /// <summary>
        /// gets or sets the qr size
        /// </summary>
        public int QrSize { get; set; } = 330;


        /// <summary>
        /// gets or sets the app-import-password
        /// </summary>
        public string AppImportPwd {
            // When nothing is stored, the password is derived from the licence key. Hyphens are
            // removed and the last 16 characters are kept. If those contain no letter, the 16th
            // character becomes 'A'. For example, "1234-5678-9012-3456-7890" gives
            // "5678901234567890", which becomes "567890123456789A". The result is then
            // AES-encrypted.
            get {
                string result = string.Empty;
                if (String.IsNullOrEmpty(_appImportPwd)) {
                    string pwd = LicenseController.Licenser.LicenseKey;
                    pwd = pwd.Replace("-", "").Right(16);
                    // Ensures that the derived value holds at least one letter.
                    if (!pwd.ContainsLetter()) {
                        pwd = pwd.Truncate(15) + 'A';
                    }
                    // The encrypted result is cached in the field and serialized with the
                    // settings. A later change of the licence key does not change a password that
                    // is already stored.
                    _appImportPwd = EncryptionHelper.EncryptAES(pwd, null);
                    result = _appImportPwd;
                } else {
                    result = _appImportPwd;
                }
                return result;
            }
            set {
                _appImportPwd = value;
            }
        }

        private string _appImportPwd = string.Empty;


        /// <summary>
        /// gets or sets the owner
        /// </summary>
        public OwnerInfo Owner { get; set; } = SettingDefaults.GetDefaultOwner();


        /// <summary>
        /// gets or sets the Representator
        /// </summary>
        public OwnerInfo Representator { get; set; } = SettingDefaults.GetDefaultRepresentator();


        /// <summary>
        /// gets or sets the attending doctor
        /// </summary>
        [DefaultValue("")]
        public string AttendingDoctor { get; set; }


        /// <summary>
        /// gets or sets the hospital
        /// </summary>
        [DefaultValue("")]
        public string Hospital { get; set; }


        /// <summary>
        /// gets or sets the hospital ward
        /// </summary>
        [DefaultValue("")]
        public string HospitalWard { get; set; }


        /// <summary>
        /// gets or sets the measuring person
        /// </summary>
        [DefaultValue("")]
        public string MeasuringPerson { get; set; }


        /// <summary>
        /// gets or sets the print hospital informations
        /// </summary>
        [DefaultValue(false)]
        public bool PrintHospitalInformations { get; set; }


        /// <summary>
        /// gets or sets the show smilie property
        /// </summary>
        public bool ShowSmilies { get; set; } = SettingDefaults.DoShowSmilie();


        /// <summary>
        /// gets or sets the icountry of the insurtance
        /// </summary>
        [DefaultValue("")]
        public string InsuranceCountry { get; set; }


        /// <summary>
        /// gets or sets, if Representation
        /// </summary>
        [DefaultValue(false)]
        public bool IsRepresentation { get; set; }


        /// <summary>
        /// gets or sets the postcode country
        /// </summary>
        public string PostcodeCountry { get; set; } = SettingDefaults.Country;


        /// <summary>
        /// measures should all be shown per default
        /// </summary>
        public bool MeasureViewAll { get; set; } = true;


        /// <summary>
        /// gets or sets the backup pwd
        /// </summary>
        public string BackupPwd { get; set; }


        /// <summary>
        /// gets or sets the export pwd
        /// </summary>
        public string ExportPwd { get; set; }

        /// <summary>
        /// gets or sets, if a reminder for Versicherungsnummer is needed
        /// </summary>
        public bool VersicherungsNrRequired { get; set; }

        /// <summary>
        /// gets or sets, if a reminder for email on Patient Detail is needed
        /// </summary>
        [DefaultValue(false)]
        public bool EmailRequired { get; set; }


        /// <summary>
        /// gets or sets, if the bcm is counted
        /// </summary>
        public bool CountBcm {
            get {
                return _countBcm;
            }
            set {
                _countBcm = value;
            }
        }

        private bool _countBcm;


        /// <summary>
        /// gets or sets, the remind birthdays
        /// </summary>
        public bool RemindBirthdays { get; set; } = SettingDefaults.DoRemindBirthdays;


        /// <summary>
        /// gets or sets, the remind renegades
        /// </summary>
        public bool RemindRenegades { get; set; }


        /// <summary>
        /// gets or sets, the birthday reminding days
        /// </summary>
        public int BirthdayRemindingDays { get; set; } = 30;


        /// <summary>
        /// gets or sets, the renegade reminding days
        /// </summary>
        public int RenegadeRemindingDays { get; set; } = 16;


        /// <summary>
        /// gets or sets the lower bmi percentile range for women
        /// </summary>
        public double LowerBmiPercentileForWomen { get; set; } = 10;


        /// <summary>
        /// gets or sets the upper bmi percentile range for women
        /// </summary>
        public double UpperBmiPercentileForWomen { get; set; } = 55;


        /// <summary>
        /// gets or sets the lower bmi percentile range for men
        /// </summary>
        public double LowerBmiPercentileForMen { get; set; } = 20;


        /// <summary>
        /// gets or sets the upper bmi percentile range for men
        /// </summary>
        public double UpperBmiPercentileForMen { get; set; } = 65;


        /// <summary>
        /// gets or sets the_TcmColorBcm as argb
        /// </summary>
        [XmlIgnore]
        public Color TcmColorBcm { get; set; } = Color.FromArgb(-32640);


        /// <summary>
        /// gets or sets TcmColorBcm for print as ARGB
        /// </summary>
        [XmlIgnore]
        public Color TcmColorBcmForPrint { get; set; } = Color.FromArgb(-32640);


        /// <summary>
        /// gets or sets TcmColorBcm as argb
        /// </summary>
        public int TcmColorBcmAsArgb {
            // Color is not saved by XmlSerializer in a form that can be reloaded, so the Color
            // properties are XmlIgnore. These int twins carry the value as ARGB instead. A named
            // colour comes back as a plain ARGB colour without its name.
            get {
                return TcmColorBcm.ToArgb();
            }
            set {
                // Loading the XML writes through here into the ignored Color property.
                TcmColorBcm = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets TcmColorBcmForPrint as ARGB
        /// </summary>
        public int TcmColorBcmForPrintAsArgb {
            // Print colours are kept separately from the screen colours but start from the same
            // default.
            get {
                return TcmColorBcmForPrint.ToArgb();
            }
            set {
                TcmColorBcmForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets TcmColorEcm as ARGB
        /// </summary>
        [XmlIgnore]
        public Color TcmColorEcm { get; set; } = Color.Plum;


        /// <summary>
        /// gets or sets TcmColorEcm for print as ARGB
        /// </summary>
        [XmlIgnore]
        public Color TcmColorEcmForPrint { get; set; } = Color.Plum;


        /// <summary>
        /// gets or sets TcmColorEcm as ARGB
        /// </summary>
        public int TcmColorEcmAsArgb {
            // ARGB persistence twin of TcmColorEcm.
            get {
                return TcmColorEcm.ToArgb();
            }
            set {
                TcmColorEcm = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets TcmColorEcmForPrint as ARGB
        /// </summary>
        public int TcmColorEcmForPrintAsArgb {
            get {
                return TcmColorEcmForPrint.ToArgb();
            }
            set {
                TcmColorEcmForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets TcmColorFfm as ARGB
        /// </summary>
        [XmlIgnore]
        public Color TcmColorFfm { get; set; } = Color.FromArgb(-16725040);


        /// <summary>
        /// gets or sets TcmColorFfmFor Print as ARGB
        /// </summary>
        [XmlIgnore]
        public Color TcmColorFfmForPrint { get; set; } = Color.FromArgb(-16725040);


        /// <summary>
        /// gets or sets TcmColorFfm as ARGB
        /// </summary>
        public int TcmColorFfmAsArgb {
            // ARGB persistence twin of TcmColorFfm.
            get {
                return TcmColorFfm.ToArgb();
            }
            set {
                TcmColorFfm = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets TcmColorFfmForPrint as ARGB
        /// </summary>
        public int TcmColorFfmForPrintAsArgb {
            get {
                return TcmColorFfmForPrint.ToArgb();
            }
            set {
                TcmColorFfmForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets TcmColorFm as ARGB
        /// </summary>
        [XmlIgnore]
        public Color TcmColorFm { get; set; } = Color.Gold;


        /// <summary>
        /// gets or sets TcmColorFmForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color TcmColorFmForPrint { get; set; } = Color.Gold;


        /// <summary>
        /// gets or sets TcmColorFm as ARGB
        /// </summary>
        public int TcmColorFmAsArgb {
            // ARGB persistence twin of TcmColorFm.
            get {
                return TcmColorFm.ToArgb();
            }
            set {
                TcmColorFm = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets TcmColorFmForPrint as ARGB
        /// </summary>
        public int TcmColorFmForPrintAsArgb {
            get {
                return TcmColorFmForPrint.ToArgb();
            }
            set {
                TcmColorFmForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BiaColor1 as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BiaColor1 { get; set; } = Color.Red;


        /// <summary>
        /// gets or sets BiaColor1ForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BiaColor1ForPrint { get; set; } = Color.Red;


        /// <summary>
        /// gets or sets BiaColor1 as ARGB
        /// </summary>
        public int BiaColor1AsArgb {
            // ARGB persistence twin of BiaColor1. The same pattern repeats for the colours that
            // follow.
            get {
                return BiaColor1.ToArgb();
            }
            set {
                BiaColor1 = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BiaColor1ForPrint as ARGB
        /// </summary>
        public int BiaColor1ForPrintAsArgb {
            get {
                return BiaColor1ForPrint.ToArgb();
            }
            set {
                BiaColor1ForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BiaColor2 as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BiaColor2 { get; set; } = Color.Navy;


        /// <summary>
        /// gets or sets BiaColor2ForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BiaColor2ForPrint { get; set; } = Color.Navy;


        /// <summary>
        /// gets or sets BiaColor2 as ARGB
        /// </summary>
        public int BiaColor2AsArgb {
            get {
                return BiaColor2.ToArgb();
            }
            set {
                BiaColor2 = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BiaColor2ForPrint as ARGB
        /// </summary>
        public int BiaColor2ForPrintAsArgb {
            get {
                return BiaColor2ForPrint.ToArgb();
            }
            set {
                BiaColor2ForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BiaColor3 as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BiaColor3 { get; set; } = Color.Green;


        /// <summary>
        /// gets or sets BiaColor3ForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BiaColor3ForPrint { get; set; } = Color.Green;


        /// <summary>
        /// gets or sets BiaColor3 as ARGB
        /// </summary>
        public int BiaColor3AsArgb {
            get {
                return BiaColor3.ToArgb();
            }
            set {
                BiaColor3 = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BiaColor3ForPrint as ARGB
        /// </summary>
        public int BiaColor3ForPrintAsArgb {
            get {
                return BiaColor3ForPrint.ToArgb();
            }
            set {
                BiaColor3ForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BellylengthBarColorLow as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BellylengthBarColorLow { get; set; } = SettingDefaults.BellylengthBarLowColor;


        /// <summary>
        /// gets or sets BellylengthBarColorLowForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BellylengthBarColorLowForPrint { get; set; } = SettingDefaults.BellylengthBarLowColor;


        /// <summary>
        /// gets or sets BellylengthBarColorLow as ARGB
        /// </summary>
        public int BellylengthBarColorLowAsArgb {
            get {
                return BellylengthBarColorLow.ToArgb();
            }
            set {
                BellylengthBarColorLow = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BellylengthBarColorLowForPrint as ARGB
        /// </summary>
        public int BellylengthBarColorLowForPrintAsArgb {
            get {
                return BellylengthBarColorLowForPrint.ToArgb();
            }
            set {
                BellylengthBarColorLowForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BellylengthBarColorNormal as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BellylengthBarColorNormal { get; set; } = SettingDefaults.BellylengthBarNormalColor;


        /// <summary>
        /// gets or sets BellylengthBarColorNormalForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BellylengthBarColorNormalForPrint { get; set; } = SettingDefaults.BellylengthBarNormalColor;


        /// <summary>
        /// gets or sets BellylengthBarColorNormal as ARGB
        /// </summary>
        public int BellylengthBarColorNormalAsArgb {
            get {
                return BellylengthBarColorNormal.ToArgb();
            }
            set {
                BellylengthBarColorNormal = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BellylengthBarColorNormalForPrint as ARGB
        /// </summary>
        public int BellylengthBarColorNormalForPrintAsArgb {
            get {
                return BellylengthBarColorNormalForPrint.ToArgb();
            }
            set {
                BellylengthBarColorNormalForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BellylengthBarColorHeigh as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BellylengthBarColorHeigh { get; set; } = SettingDefaults.BellylengthBarHighColor;


        /// <summary>
        /// gets or sets BellylengthBarColorHeighForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BellylengthBarColorHeighForPrint { get; set; } = SettingDefaults.BellylengthBarHighColor;


        /// <summary>
        /// gets or sets BellylengthBarColorHeigh as ARGB
        /// </summary>
        public int BellylengthBarColorHeighAsArgb {
            get {
                return BellylengthBarColorHeigh.ToArgb();
            }
            set {
                BellylengthBarColorHeigh = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BellylengthBarColorHeighForPrint as ARGB
        /// </summary>
        public int BellylengthBarColorHeighForPrintAsArgb {
            get {
                return BellylengthBarColorHeighForPrint.ToArgb();
            }
            set {
                BellylengthBarColorHeighForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets WeightBarColorFrom as ARGB
        /// </summary>
        [XmlIgnore]
        public Color WeightBarColorFrom { get; set; } = SettingDefaults.WeightBarFromColor;


        /// <summary>
        /// gets or sets WeightBarColorFromForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color WeightBarColorFromForPrint { get; set; } = SettingDefaults.WeightBarFromColor;


        /// <summary>
        /// gets or sets WeightBarColorFrom as ARGB
        /// </summary>
        public int WeightBarColorFromAsArgb {
            get {
                return WeightBarColorFrom.ToArgb();
            }
            set {
                WeightBarColorFrom = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets WeightBarColorFromForPrint as ARGB
        /// </summary>
        public int WeightBarColorFromForPrintAsArgb {
            get {
                return WeightBarColorFromForPrint.ToArgb();
            }
            set {
                WeightBarColorFromForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets WeightBarColorTo as ARGB
        /// </summary>
        [XmlIgnore]
        public Color WeightBarColorTo { get; set; } = SettingDefaults.WeightBarToColor;


        /// <summary>
        /// gets or sets WeightBarColorToForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color WeightBarColorToForPrint { get; set; } = SettingDefaults.WeightBarToColor;


        /// <summary>
        /// gets or sets WeightBarColorTo as ARGB
        /// </summary>
        public int WeightBarColorToAsArgb {
            get {
                return WeightBarColorTo.ToArgb();
            }
            set {
                WeightBarColorTo = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets WeightBarColorToForPrint as ARGB
        /// </summary>
        public int WeightBarColorToForPrintAsArgb {
            get {
                return WeightBarColorToForPrint.ToArgb();
            }
            set {
                WeightBarColorToForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets FmBarColorFrom as ARGB
        /// </summary>
        [XmlIgnore]
        public Color FmBarColorFrom { get; set; } = SettingDefaults.FmBarColorFrom;


        /// <summary>
        /// gets or sets FmBarColorFromForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color FmBarColorFromForPrint { get; set; } = SettingDefaults.FmBarColorFrom;


        /// <summary>
        /// gets or sets FmBarColorFrom as ARGB
        /// </summary>
        public int FmBarColorFromAsArgb {
            get {
                return FmBarColorFrom.ToArgb();
            }
            set {
                FmBarColorFrom = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets FmBarColorFromForPrint as ARGB
        /// </summary>
        public int FmBarColorFromForPrintAsArgb {
            get {
                return FmBarColorFromForPrint.ToArgb();
            }
            set {
                FmBarColorFromForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets FmBarColorTo as ARGB
        /// </summary>
        [XmlIgnore]
        public Color FmBarColorTo { get; set; } = SettingDefaults.FmBarColorTo;


        /// <summary>
        /// gets or sets FmBarColorToForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color FmBarColorToForPrint { get; set; } = SettingDefaults.FmBarColorTo;


        /// <summary>
        /// gets or sets FmBarColorTo as ARGB
        /// </summary>
        public int FmBarColorToAsArgb {
            get {
                return FmBarColorTo.ToArgb();
            }
            set {
                FmBarColorTo = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets FmBarColorToForPrint as ARGB
        /// </summary>
        public int FmBarColorToForPrintAsArgb {
            get {
                return FmBarColorToForPrint.ToArgb();
            }
            set {
                FmBarColorToForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BcmBarColorFrom as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BcmBarColorFrom { get; set; } = SettingDefaults.BcmBarFromColor;


        /// <summary>
        /// gets or sets BcmBarColorFromForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BcmBarColorFromForPrint { get; set; } = SettingDefaults.BcmBarFromColor;


        /// <summary>
        /// gets or sets BcmBarColorFrom as ARGB
        /// </summary>
        public int BcmBarColorFromAsArgb {
            get {
                return BcmBarColorFrom.ToArgb();
            }
            set {
                BcmBarColorFrom = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BcmBarColorFromForPrint as ARGB
        /// </summary>
        public int BcmBarColorFromForPrintAsArgb {
            get {
                return BcmBarColorFromForPrint.ToArgb();
            }
            set {
                BcmBarColorFromForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BcmBarColorTo as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BcmBarColorTo { get; set; } = SettingDefaults.BcmBarToColor;


        /// <summary>
        /// gets or sets BcmBarColorToForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color BcmBarColorToForPrint { get; set; } = SettingDefaults.BcmBarToColor;


        /// <summary>
        /// gets or sets BcmBarColorTo as ARGB
        /// </summary>
        public int BcmBarColorForPrintToAsArgb {
            // The name differs from the pattern of the other colours. This value carries
            // BcmBarColorTo, and the name is what appears in the XML.
            get {
                return BcmBarColorTo.ToArgb();
            }
            set {
                BcmBarColorTo = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets BcmBarColorToForPrint as ARGB
        /// </summary>
        public int BcmBarColorToPrintToAsArgb {
            // This value carries BcmBarColorToForPrint under this XML name.
            get {
                return BcmBarColorToForPrint.ToArgb();
            }
            set {
                BcmBarColorToForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets PaBarColorFrom as ARGB
        /// </summary>
        [XmlIgnore]
        public Color PaBarColorFrom { get; set; } = SettingDefaults.PaBarFromColor;


        /// <summary>
        /// gets or sets PaBarColorFromForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color PaBarColorFromForPrint { get; set; } = SettingDefaults.PaBarFromColor;


        /// <summary>
        /// gets or sets PaBarColorFrom as ARGB
        /// </summary>
        public int PaBarColorFromAsArgb {
            get {
                return PaBarColorFrom.ToArgb();
            }
            set {
                PaBarColorFrom = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets PaBarColorFromForPrint as ARGB
        /// </summary>
        public int PaBarColorFromForPrintAsArgb {
            get {
                return PaBarColorFromForPrint.ToArgb();
            }
            set {
                PaBarColorFromForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets PaBarColorTo as ARGB
        /// </summary>
        [XmlIgnore]
        public Color PaBarColorTo { get; set; } = SettingDefaults.PaBarToColor;


        /// <summary>
        /// gets or sets PaBarColorToForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color PaBarColorToForPrint { get; set; } = SettingDefaults.PaBarToColor;


        /// <summary>
        /// gets or sets PaBarColorTo as ARGB
        /// </summary>
        public int PaBarColorToAsArgb {
            get {
                return PaBarColorTo.ToArgb();
            }
            set {
                PaBarColorTo = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets PaBarColorToForPrint as ARGB
        /// </summary>
        public int PaBarColorToForPrintAsArgb {
            get {
                return PaBarColorToForPrint.ToArgb();
            }
            set {
                PaBarColorToForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets FfmiBarColorFrom as ARGB
        /// </summary>
        [XmlIgnore]
        public Color FfmiBarColorFrom { get; set; } = SettingDefaults.FfmiBarFromColor;
        
        
        /// <summary>
        /// gets or sets FfmiBarColorFromForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color FfmiBarColorFromForPrint { get; set; } = SettingDefaults.FfmiBarFromColor;
        
        
        /// <summary>
        /// gets or sets FfmiBarColorFrom as ARGB
        /// </summary>
        public int FfmiBarColorFromAsArgb {
            get {
                return FfmiBarColorFrom.ToArgb();
            }
            set {
                FfmiBarColorFrom = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets FfmiBarColorFromForPrint as ARGB
        /// </summary>
        public int FfmiBarColorFromForPrintAsArgb {
            get {
                return FfmiBarColorFromForPrint.ToArgb();
            }
            set {
                FfmiBarColorFromForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets FfmiBarColorTo as ARGB
        /// </summary>
        [XmlIgnore]
        public Color FfmiBarColorTo { get; set; } = SettingDefaults.FfmiBarToColor;
        
        
        /// <summary>
        /// gets or sets FfmiBarColorToForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color FfmiBarColorToForPrint { get; set; } = SettingDefaults.FfmiBarToColor;
        
        
        /// <summary>
        /// gets or sets FfmiBarColorTo as ARGB
        /// </summary>
        public int FfmiBarColorToAsArgb {
            get {
                return FfmiBarColorTo.ToArgb();
            }
            set {
                FfmiBarColorTo = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets FfmiBarColorToForPrint as ARGB
        /// </summary>
        public int FfmiBarColorToForPrintAsArgb {
            get {
                return FfmiBarColorToForPrint.ToArgb();
            }
            set {
                FfmiBarColorToForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets CellshareBarColorFrom as ARGB
        /// </summary>
        [XmlIgnore]
        public Color CellshareBarColorFrom { get; set; } = SettingDefaults.CellshareBarFromColor;


        /// <summary>
        /// gets or sets CellshareBarColorFromForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color CellshareBarColorFromForPrint { get; set; } = SettingDefaults.CellshareBarFromColor;


        /// <summary>
        /// gets or sets CellshareBarColorFrom as ARGB
        /// </summary>
        public int CellshareBarColorFromAsArgb {
            get {
                return CellshareBarColorFrom.ToArgb();
            }
            set {
                CellshareBarColorFrom = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets CellshareBarColorFromForPrint as ARGB
        /// </summary>
        public int CellshareBarColorFromForPrintAsArgb {
            get {
                return CellshareBarColorFromForPrint.ToArgb();
            }
            set {
                CellshareBarColorFromForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets CellshareBarColorTo as ARGB
        /// </summary>
        [XmlIgnore]
        public Color CellshareBarColorTo { get; set; } = SettingDefaults.CellshareBarToColor;


        /// <summary>
        /// gets or sets CellshareBarColorToForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color CellshareBarColorToForPrint { get; set; } = SettingDefaults.CellshareBarToColor;


        /// <summary>
        /// gets or sets CellshareBarColorTo as ARGB
        /// </summary>
        public int CellshareBarColorToAsArgb {
            get {
                return CellshareBarColorTo.ToArgb();
            }
            set {
                CellshareBarColorTo = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets CellshareBarColorToForPrint as ARGB
        /// </summary>
        public int CellshareBarColorToForPrintAsArgb {
            get {
                return CellshareBarColorToForPrint.ToArgb();
            }
            set {
                CellshareBarColorToForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets EcwBarColorFrom as ARGB
        /// </summary>
        [XmlIgnore]
        public Color EcwBarColorFrom { get; set; } = SettingDefaults.EcwBarFromColor;


        /// <summary>
        /// gets or sets EcwBarColorFromForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color EcwBarColorFromForPrint { get; set; } = SettingDefaults.EcwBarFromColor;


        /// <summary>
        /// gets or sets EcwBarColorFrom as ARGB
        /// </summary>
        public int EcwBarColorFromAsArgb {
            get {
                return EcwBarColorFrom.ToArgb();
            }
            set {
                EcwBarColorFrom = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets EcwBarColorFromForPrint as ARGB
        /// </summary>
        public int EcwBarColorFromForPrintAsArgb {
            get {
                return EcwBarColorFromForPrint.ToArgb();
            }
            set {
                EcwBarColorFromForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets EcwBarColorTo as ARGB
        /// </summary>
        [XmlIgnore]
        public Color EcwBarColorTo { get; set; } = SettingDefaults.EcwBarToColor;


        /// <summary>
        /// gets or sets EcwBarColorToForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color EcwBarColorToForPrint { get; set; } = SettingDefaults.EcwBarToColor;


        /// <summary>
        /// gets or sets EcwBarColorTo as ARGB
        /// </summary>
        public int EcwBarColorToAsArgb {
            get {
                return EcwBarColorTo.ToArgb();
            }
            set {
                EcwBarColorTo = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets EcwBarColorToForPrint as ARGB
        /// </summary>
        public int EcwBarColorToForPrintAsArgb {
            get {
                return EcwBarColorToForPrint.ToArgb();
            }
            set {
                EcwBarColorToForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets TbwBarColorFrom as ARGB
        /// </summary>
        [XmlIgnore]
        public Color TbwBarColorFrom { get; set; } = SettingDefaults.TbwBarFromColor;


        /// <summary>
        /// gets or sets TbwBarColorFromForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color TbwBarColorFromForPrint { get; set; } = SettingDefaults.TbwBarFromColor;


        /// <summary>
        /// gets or sets TbwBarColorFrom as ARGB
        /// </summary>
        public int TbwBarColorFromAsArgb {
            get {
                return TbwBarColorFrom.ToArgb();
            }
            set {
                TbwBarColorFrom = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets TbwBarColorFromForPrint as ARGB
        /// </summary>
        public int TbwBarColorFromForPrintAsArgb {
            get {
                return TbwBarColorFromForPrint.ToArgb();
            }
            set {
                TbwBarColorFromForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets TbwBarColorTo as ARGB
        /// </summary>
        [XmlIgnore]
        public Color TbwBarColorTo { get; set; } = SettingDefaults.TbwBarToColor;


        /// <summary>
        /// gets or sets TbwBarColorToForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color TbwBarColorToForPrint { get; set; } = SettingDefaults.TbwBarToColor;


        /// <summary>
        /// gets or sets TbwBarColorTo as ARGB
        /// </summary>
        public int TbwBarColorToAsArgb {
            get {
                return TbwBarColorTo.ToArgb();
            }
            set {
                TbwBarColorTo = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets TbwBarColorToForPrint as ARGB
        /// </summary>
        public int TbwBarColorToForPrintAsArgb {
            get {
                return TbwBarColorToForPrint.ToArgb();
            }
            set {
                TbwBarColorToForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets SmiBarColorLow as ARGB
        /// </summary>
        [XmlIgnore]
        public Color SmiBarColorLow { get; set; } = SettingDefaults.SmiBarLowColor;


        /// <summary>
        /// gets or sets SmiBarColorLowForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color SmiBarColorLowForPrint { get; set; } = SettingDefaults.SmiBarLowColor;


        /// <summary>
        /// gets or sets SmiBarColorLow as ARGB
        /// </summary>
        public int SmiBarColorLowAsArgb {
            get {
                return SmiBarColorLow.ToArgb();
            }
            set {
                SmiBarColorLow = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets SmiBarColorLowForPrint as ARGB
        /// </summary>
        public int SmiBarColorLowForPrintAsArgb {
            get {
                return SmiBarColorLowForPrint.ToArgb();
            }
            set {
                SmiBarColorLowForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets SmiBarColorNormal as ARGB
        /// </summary>
        [XmlIgnore]
        public Color SmiBarColorNormal { get; set; } = SettingDefaults.SmiBarNormalColor;


        /// <summary>
        /// gets or sets SmiBarColorNormalForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color SmiBarColorNormalForPrint { get; set; } = SettingDefaults.SmiBarNormalColor;


        /// <summary>
        /// gets or sets SmiBarColorNormal as ARGB
        /// </summary>
        public int SmiBarColorNormalAsArgb {
            get {
                return SmiBarColorNormal.ToArgb();
            }
            set {
                SmiBarColorNormal = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets SmiBarColorNormalForPrint as ARGB
        /// </summary>
        public int SmiBarColorNormalForPrintAsArgb {
            get {
                return SmiBarColorNormalForPrint.ToArgb();
            }
            set {
                SmiBarColorNormalForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets SmiBarColorHeigh as ARGB
        /// </summary>
        [XmlIgnore]
        public Color SmiBarColorHeigh { get; set; } = SettingDefaults.SmiBarHighColor;


        /// <summary>
        /// gets or sets SmiBarColorHeighForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color SmiBarColorHeighForPrint { get; set; } = SettingDefaults.SmiBarHighColor;


        /// <summary>
        /// gets or sets SmiBarColorHeigh as ARGB
        /// </summary>
        public int SmiBarColorHeighAsArgb {
            get {
                return SmiBarColorHeigh.ToArgb();
            }
            set {
                SmiBarColorHeigh = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets SmiBarColorHeighForPrint as ARGB
        /// </summary>
        public int SmiBarColorHeighForPrintAsArgb {
            get {
                return SmiBarColorHeighForPrint.ToArgb();
            }
            set {
                SmiBarColorHeighForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets AsmiBarColorFrom as ARGB
        /// </summary>
        [XmlIgnore]
        public Color AsmiBarColorFrom { get; set; } = SettingDefaults.AsmiBarFromColor;
        
        
        /// <summary>
        /// gets or sets AsmiBarColorFromForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color AsmiBarColorFromForPrint { get; set; } = SettingDefaults.AsmiBarFromColor;
        
        
        /// <summary>
        /// gets or sets AsmiBarColorFrom as ARGB
        /// </summary>
        public int AsmiBarColorFromAsArgb {
            get {
                return AsmiBarColorFrom.ToArgb();
            }
            set {
                AsmiBarColorFrom = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets AsmiBarColorFromForPrint as ARGB
        /// </summary>
        public int AsmiBarColorFromForPrintAsArgb {
            get {
                return AsmiBarColorFromForPrint.ToArgb();
            }
            set {
                AsmiBarColorFromForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets AsmiBarColorTo as ARGB
        /// </summary>
        [XmlIgnore]
        public Color AsmiBarColorTo { get; set; } = SettingDefaults.AsmiBarToColor;
        
        
        /// <summary>
        /// gets or sets AsmiBarColorToForPrint as ARGB
        /// </summary>
        [XmlIgnore]
        public Color AsmiBarColorToForPrint { get; set; } = SettingDefaults.AsmiBarToColor;
        
        
        /// <summary>
        /// gets or sets AsmiBarColorTo as ARGB
        /// </summary>
        public int AsmiBarColorToAsArgb {
            get {
                return AsmiBarColorTo.ToArgb();
            }
            set {
                AsmiBarColorTo = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets AsmiBarColorToForPrint as ARGB
        /// </summary>
        public int AsmiBarColorToForPrintAsArgb {
            get {
                return AsmiBarColorToForPrint.ToArgb();
            }
            set {
                AsmiBarColorToForPrint = Color.FromArgb(value);
            }
        }


        /// <summary>
        /// gets or sets ShowBarCellShareLt18
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBarCellshareLt18 { get; set; }


        /// <summary>
        /// gets or sets ShowBarAsmmGt18
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBarAsmmGt18 { get; set; }


        /// <summary>
        /// gets or sets ShowBarFfmiGt18
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBarFfmiGt18 { get; set; }


        /// <summary>
        /// gets or sets ShowBarCellshareGt18
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBarCellshareGt18 { get; set; }


        /// <summary>
        /// gets or sets ShowBarBellylengthGt18
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBarBellylengthGt18 { get; set; }


        /// <summary>
        /// gets or sets ShowBarPaGt18
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBarPaGt18 { get; set; }


        /// <summary>
        /// gets or sets ShowBarBmiGt18
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBarBmiGt18 { get; set; }


        /// <summary>
        /// gets or sets ShowBarAsmmGt30
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBarAsmmGt30 { get; set; }


        /// <summary>
        /// gets or sets ShowBarFfmiGt30
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBarFfmiGt30 { get; set; }


        /// <summary>
        /// gets or sets ShowBarCellshareGt30
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBarCellshareGt30 { get; set; }


        /// <summary>
        /// gets or sets ShowBarBellylengthGt30
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBarBellylengthGt30 { get; set; }


        /// <summary>
        /// gets or sets ShowBarPaGt30
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBarPaGt30 { get; set; }


        /// <summary>
        /// gets or sets ShowBarBmiGt30
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBarBmiGt30 { get; set; }


        /// <summary>
        /// gets or sets ShowBarAsmmGt60
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBarAsmmGt60 { get; set; }


        /// <summary>
        /// gets or sets ShowBarFfmiGt60
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBarFfmiGt60 { get; set; }


        /// <summary>
        /// gets or sets ShowBarCellshareGt60
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBarCellshareGt60 { get; set; }


        /// <summary>
        /// gets or sets ShowBarBellylengthGt60
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBarBellylengthGt60 { get; set; }


        /// <summary>
        /// gets or sets ShowBarPaGt60
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBarPaGt60 { get; set; }


        /// <summary>
        /// gets or sets ShowBarBmiGt60
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBarBmiGt60 { get; set; }


        /// <summary>
        /// gets or sets ShowBarFmGt18
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBarFmGt18 { get; set; }


        /// <summary>
        /// gets or sets ShowBarFmGt30
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBarFmGt30 { get; set; }


        /// <summary>
        /// gets or sets ShowBarFmGt60
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBarFmGt60 { get; set; }


        /// <summary>
        /// gets or sets ShowBarEcwGt18
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBarEcwGt18 { get; set; }


        /// <summary>
        /// gets or sets ShowBarEcwGt30
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBarEcwGt30 { get; set; }


        /// <summary>
        /// gets or sets ShowBarEcwGt60
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBarEcwGt60 { get; set; }


        /// <summary>
        /// gets or sets AutomaticAccessExport
        /// </summary>
        [DefaultValue(false)]
        public bool AutomaticAccessExport { get; set; }


        /// <summary>
        /// gets or sets AutomaticAccessExportPath
        /// </summary>
        [DefaultValue("")]
        public string AutomaticAccessExportPath { get; set; }


        /// <summary>
        /// gets or sets AutomaticAccessExportIntervall
        /// </summary>
        [DefaultValue(10)]
        public int AutomaticAccessExportIntervall { get; set; }


        /// <summary>
        /// gets or sets AutomaticImport
        /// </summary>
        [DefaultValue(false)]
        public bool AutomaticImport { get; set; }


        /// <summary>
        /// gets or sets AutomaticImportPath
        /// </summary>
        [DefaultValue("")]
        public string AutomaticImportPath { get; set; }


        /// <summary>
        /// gets or sets AutomaticImportIntervall
        /// </summary>
        [DefaultValue(20)]
        public int AutomaticImportIntervall { get; set; }


        /// <summary>
        /// gets or sets AutomaticImportCategory
        /// </summary>
        [DefaultValue("")]
        public string AutomaticImportCategory { get; set; }


        /// <summary>
        /// gets or sets AutomaticImportDeleteImportfile
        /// </summary>
        [DefaultValue(false)]
        public bool AutomaticImportDeleteImportfile { get; set; }


        /// <summary>
        /// gets or sets ReportDialysis1PrintCount
        /// </summary>
        public int ReportDialysis1PrintCount { get; set; } = 1;


        /// <summary>
        /// gets or sets ReportDialysisPrintCount
        /// </summary>
        public int ReportDialysisPrintCount { get; set; } = 1;


        /// <summary>
        /// gets or sets ReportSegmental1PrintCount
        /// </summary>
        public int ReportSegmental1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportSegmentalPrintCount
        /// </summary>
        public int ReportSegmentalPrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportGeriatric1PrintCount
        /// </summary>
        public int ReportGeriatric1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportGeriatricPrintCount
        /// </summary>
        public int ReportGeriatricPrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportGeriatricSummary1PrintCount
        /// </summary>
        public int ReportGeriatricSummary1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportGeriatricSummaryPrintCount
        /// </summary>
        public int ReportGeriatricSummaryPrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportGeriatricProgress1PrintCount
        /// </summary>
        public int ReportGeriatricProgress1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportGeriatricProgressPrintCount
        /// </summary>
        public int ReportGeriatricProgressPrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportFirstInfo1PrintCount
        /// </summary>
        public int ReportFirstInfo1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportFirstInfoPrintCount
        /// </summary>
        public int ReportFirstInfoPrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportGroupMeasure1PrintCount
        /// </summary>
        public int ReportGroupMeasure1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportGroupMeasurePrintCount
        /// </summary>
        public int ReportGroupMeasurePrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportGroupData1PrintCount
        /// </summary>
        public int ReportGroupData1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportGroupDataPrintCount
        /// </summary>
        public int ReportGroupDataPrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportGroupBarProgress1PrintCount
        /// </summary>
        public int ReportGroupBarProgress1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportGroupBarProgressPrintCount
        /// </summary>
        public int ReportGroupBarProgressPrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportPrdMeasure1PrintCount
        /// </summary>
        public int ReportPrdMeasure1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportPrdMeasurePrintCount
        /// </summary>
        public int ReportPrdMeasurePrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportMeasure1PrintCount
        /// </summary>
        public int ReportMeasure1PrintCount { get; set; } = 1;


        /// <summary>
        /// gets or sets ReportMeasurePrintCount
        /// </summary>
        public int ReportMeasurePrintCount { get; set; } = 1;


        /// <summary>
        /// gets or sets ReportMeasure21PrintCount
        /// </summary>
        public int ReportMeasure21PrintCount { get; set; } = 1;


        /// <summary>
        /// gets or sets ReportMeasure2PrintCount
        /// </summary>
        public int ReportMeasure2PrintCount { get; set; } = 1;


        /// <summary>
        /// gets or sets ReportData1PrintCount
        /// </summary>
        public int ReportData1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportDataPrintCount
        /// </summary>
        public int ReportDataPrintCount { get; set; } = 1;


        /// <summary>
        /// gets or sets ReportCurve1PrintCount
        /// </summary>
        public int ReportCurve1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportCurvePrintCount
        /// </summary>
        public int ReportCurvePrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportNomogram1PrintCount
        /// </summary>
        public int ReportNomogram1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportNomogramPrintCount
        /// </summary>
        public int ReportNomogramPrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportProgress1PrintCount
        /// </summary>
        public int ReportProgress1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportProgressPrintCount
        /// </summary>
        public int ReportProgressPrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportBarProgress1PrintCount
        /// </summary>
        public int ReportBarProgress1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportBarProgressPrintCount
        /// </summary>
        public int ReportBarProgressPrintCount { get; set; } = 1;


        /// <summary>
        /// gets or sets ReportMeasureList1PrintCount
        /// </summary>
        public int ReportMeasureList1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportMeasureListPrintCount
        /// </summary>
        public int ReportMeasureListPrintCount { get; set; } = SettingDefaults.GetReportMeasureListPrintCount();


        /// <summary>
        /// gets or sets ReportStatus1PrintCount
        /// </summary>
        public int ReportStatus1PrintCount { get; set; } = 1;


        /// <summary>
        /// gets or sets ReportStatusPrintCount
        /// </summary>
        public int ReportStatusPrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportBiaBericht1PrintCount
        /// </summary>
        public int ReportBiaBericht1PrintCount { get; set; } = 1;


        /// <summary>
        /// gets or sets ReportBiaBerichtPrintCount
        /// </summary>
        public int ReportBiaBerichtPrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportTrinktraining1PrintCount
        /// </summary>
        public int ReportTrinktraining1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportTrinktrainingPrintCount
        /// </summary>
        public int ReportTrinktrainingPrintCount { get; set; } = 1;


        /// <summary>
        /// gets or sets ReportFoodplan1PrintCount
        /// </summary>
        public int ReportFoodplan1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportFoodplanPrintCount
        /// </summary>
        public int ReportFoodplanPrintCount { get; set; } = 1;


        /// <summary>
        /// gets or sets ReportMSFoodplan1PrintCount
        /// </summary>
        public int ReportMSFoodplan1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportMSFoodplanPrintCount
        /// </summary>
        public int ReportMSFoodplanPrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportTrend1PrintCount
        /// </summary>
        public int ReportTrend1PrintCount { get; set; }


        /// <summary>
        /// gets or sets ReportTrendPrintCount
        /// </summary>
        public int ReportTrendPrintCount { get; set; }

        /// <summary>
        /// ctor settings mit default-Werten
        /// </summary>
        public Setting() {
            // Every property carrying a DefaultValueAttribute is set to that value here, through
            // its setter. XmlSerializer leaves out a member whose value equals its DefaultValue
            // when saving. So when such an element is missing on load, the value set here stays in
            // place.
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this)) {

                // The indexer returns null when a property has no DefaultValueAttribute. Such
                // properties keep their initializer values.
                DefaultValueAttribute attribute =
                    (DefaultValueAttribute)descriptor.Attributes[typeof(DefaultValueAttribute)];

                if (attribute != null) {
                    // SetValue goes through the public setter, so any setter logic also runs for
                    // the default.
                    descriptor.SetValue(this, attribute.Value);
                }
            }
        }


        /// <summary>
        /// liefert auf Gültigkeit des Druckers
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static bool existPrinter(string name) {
            //Alle Drucker durchsuchen
            try {
                foreach (String sPrinter in
                    PrinterSettings.InstalledPrinters) {
                    // An exact, case-sensitive match against the installed printer names.
                    if (sPrinter.Equals(name)) {
                        //Gefunden
                        return true;
                    }
                }
            } catch (Exception ex) {
                // Enumeration errors are logged and treated as "not installed", so PrinterName
                // falls back to the default printer.
                Logger.Instance.Write("invalid printer", ex);
                return false;
            }
            //Nicht gefunden
            return false;
        }

    }
}
