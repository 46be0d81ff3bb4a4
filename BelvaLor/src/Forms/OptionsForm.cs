/*
 * Declares the controls and per-instance state of a tabbed options form and wires up how it is
 * built and torn down. The constructor passes the CTALManager to the base form and lets the
 * designer-generated InitializeComponent create the controls. It then calls addMetersToForm and
 * attaches one shared KeyPress handler to four free-text boxes, and both steps need the controls
 * to exist already. Private flags and a dictionary keyed by OptionControls hold the form's state,
 * and IsFormulaChanged and DoRestart let callers read results without changing them. Dispose
 * releases the first picture box's image, then the designer component container, then the base
 * form.
 */
using BelvaLor;
using BelvaLor.BaseForms;
using BelvaLor.Controls;
using BelvaLor.Controls.Options;
using BelvaLor.Framework;
using BelvaLor.Helpers;
using ControlLibrary;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TALManager;

namespace BelvaLor.Forms
{
    public partial class OptionsForm : BaseSimpleForm
    {
        /// <summary>
        /// _initialized starts false for each new form and is per instance, so a second OptionsForm
        /// opened later begins unset instead of inheriting the first one's value.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// _isPatientlistChanged has no accessor in this declaration, so only code inside the class
        /// can read or change it.
        /// </summary>
        private bool _isPatientlistChanged = false;
        /// <summary>
        /// Backing field for the read-only IsFormulaChanged property; callers can only read it, and
        /// it stays false unless the form itself assigns it.
        /// </summary>
        private bool _isFormulaChanged = false;
        private Panel panel1;
        private Button uiSave;
        private Button uiCancel;
        private TextBox uiOwner1;
        private TextBox uiOwner2;
        private TextBox uiOwner3;
        private TextBox uiOwner4;
        /// <summary>
        /// A dialog component can be shown any number of times and keeps properties such as
        /// FileName between showings unless they are reset before each ShowDialog call; the same
        /// holds for the other dialogs declared here.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private Button uiImageLoad;
        private TextBox uiOwnerLogo;
        private TabPage uiPageOwner;
        private Label uiOwnerLogoLabel;
        private Label uiAddressLabel;
        /// <summary>
        /// Designer container: components registered with it are disposed together with it in
        /// Dispose, so a component created elsewhere without registering needs its own disposal.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// ColorDialog hands back its choice through its Color property, which is meaningful only
        /// when ShowDialog returns OK; the result of ShowDialog has to be checked before the colour
        /// is used.
        /// </summary>
        private ColorDialog colorDialog1;
        private Button uiWeightColorTo;
        /// <summary>
        /// Each on-screen StatBar in this group comes with a From button, a To button and a Label
        /// sharing its prefix (Weight, Fm, Bcm, Pa, Cellshare, Ecw), and the uiPrint-prefixed
        /// fields further down form a matching print set, so adding a measure means adding fields
        /// to both sets.
        /// </summary>
        private StatBar uiWeightBar;
        private StatBar uiFmBar;
        private StatBar uiBcmBar;
        private StatBar uiPaBar;
        private StatBar uiCellshareBar;
        private StatBar uiEcwBar;
        private Button uiFmTo;
        private Button uiFmFrom;
        private Button uiBcmTo;
        private Button uiBcmFrom;
        private Button uiEcwTo;
        private Button uiEcwFrom;
        private Button uiCellshareTo;
        private Button uiCellshareFrom;
        private Button uiPaTo;
        private Button uiPaFrom;
        private TabPage uiPageColors;
        private TabPage uiPageColorsPrint;
        private Label uiEcwLabel;
        private Label uiCellshareLabel;
        private Label uiPaLabel;
        private Label uiBcmLabel;
        private Label uiFmLabel;
        private Label uiWeightLabel;
        private ComboBox uiLanguages;
        private Label uiLanguageLabel;
        private Panel uiTCMColorBcm;
        private Panel uiTCMColorEcm;
        private Panel uiTCMColorFfm;
        private Panel uiTCMColorFm;
        private Panel uiBIAColor3;
        private Panel uiBIAColor2;
        private Panel uiBIAColor1;
        private TabPage uiPageMisc;
        private GroupBox groupBox4;
        private Label uiOwnerInfos;
        private Label uiLocalizeLabel;
        private GroupBox groupBox5;
        private Label uiNomogramLabel;
        private Label uiTcmLabel;
        private GroupBox groupBox6;
        private GroupBox groupBox7;
        private Label uiColorsLabel;
        private Label uiPrintcolorsLabel;
        private Label uiPrintTcmLabel;
        private Label uiPrintNomogramLabel;
        private Label uiPrintEcwLabel;
        private Label uiPrintCellshareLabel;
        private Label uiPrintPaLabel;
        private Label uiPrintBcmLabel;
        private Label uiPrintFmLabel;
        private Label uiPrintWeightLabel;
        /// <summary>
        /// uiWeightColorFrom belongs with the screen weight bar even though it is declared among
        /// the print fields; it and its partner uiWeightColorTo carry an extra Color in their names
        /// that the other From and To buttons lack.
        /// </summary>
        private Button uiWeightColorFrom;
        private Button uiPrintWeightColorTo;
        private Button uiPrintWeightColorFrom;
        private Button uiPrintFmTo;
        private Button uiPrintFmFrom;
        private Button uiPrintBcmTo;
        private Button uiPrintBcmFrom;
        private Button uiPrintEcwTo;
        private Button uiPrintEcwFrom;
        private Button uiPrintCellshareTo;
        private Button uiPrintCellshareFrom;
        private Button uiPrintPaTo;
        private Button uiPrintPaFrom;
        private Panel uiPrintBIAColor3;
        private Panel uiPrintBIAColor2;
        private Panel uiPrintBIAColor1;
        private Panel uiPrintTCMColorFm;
        private Panel uiPrintTCMColorFfm;
        private Panel uiPrintTCMColorEcm;
        private Panel uiPrintTCMColorBcm;
        private StatBar uiPrintEcwBar;
        private StatBar uiPrintPaBar;
        private StatBar uiPrintBcmBar;
        private StatBar uiPrintFmBar;
        private StatBar uiPrintWeightBar;
        private TabPage uiPageMeter;
        private Label uiMeterType;
        private GroupBox groupBox8;
        private Label uiCommPort;
        private ComboBox uiMeters;
        private StatBar uiPrintCellshareBar;
        private CheckBox uiRepresentation;
        private Button uiTestConnection;
        private CheckBox uiReminder;
        private GroupBox groupBox9;
        private Label uiReminderLabel;
        private ComboBox uiPatientLanguages;
        /// <summary>
        /// NumericUpDown.Value is a decimal bounded by Minimum and Maximum, and assigning a value
        /// outside that range throws ArgumentOutOfRangeException, so stored settings must be
        /// brought into range before they are assigned to this or the other spans, intervals and
        /// ranges.
        /// </summary>
        private NumericUpDown uiReminderSpan;
        private Label uiReminderSpanLabel;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Label uiReportsLabel;
        /// <summary>
        /// uiMessage is the only control declared public here, so code outside the form can read or
        /// set it directly, and renaming or removing it changes the form's public surface.
        /// </summary>
        public Label uiMessage;
        private Label uiPrintLanguageLabel;
        private TabPage uiPageReports;
        private Label uiFirstMeasure;
        private Label uiProgressMeasure;
        private Label uiPostcodeLabel;
        private ComboBox uiCountry;
        private Button uiImageReset;
        private Label uiPatientReminderLabel;
        private GroupBox groupBox11;
        private CheckBox uiPatientReminder;
        private Label uiPatientReminderSpanLabel;
        private NumericUpDown uiPatientReminderSpan;
        private Label uiPatientReminderDays;
        private Button button1;
        private Button button2;
        /// <summary>
        /// The report-measure page pairs an available ListBox with a selected ListBox, moved by
        /// uiReportItemUp and uiReportItemDown and reset by uiResetReportML; the field names are
        /// spelled as they stand and must be used that way.
        /// </summary>
        private ListBox uiListReportMesasure;
        private ListBox uiListReportMesasureSelected;
        private System.Windows.Forms.Button uiReportItemUp;
        private System.Windows.Forms.Button uiReportItemDown;
        private System.Windows.Forms.Label uiFieldsAvailable;
        private System.Windows.Forms.Label uiFieldsSelected;
        private System.Windows.Forms.Button uiResetReportML;
        private System.Windows.Forms.TabPage uiPageReportMeasures;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label uiDefaultPrinterLabel;
        private System.Windows.Forms.ComboBox uiPrinterList;
        /// <summary>
        /// The print set has a Tbw bar with its own From, To and label fields and no on-screen
        /// counterpart among the ui bars, so the screen and print groups do not match one to one.
        /// </summary>
        private ControlLibrary.StatBar uiPrintTbwBar;
        private System.Windows.Forms.Button uiPrintTbwTo;
        private System.Windows.Forms.Button uiPrintTbwFrom;
        private System.Windows.Forms.Label uiPrintTbwLabel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabControl tabControl1;
        /// <summary>
        /// The patient grid page and the measure grid page below each pair an available-fields
        /// ListBox with a selected-fields ListBox plus select, deselect, up, down and defaults
        /// buttons; ListBox items keep their insertion order, so moving an entry up or down means
        /// removing it and reinserting it at the new index.
        /// </summary>
        private System.Windows.Forms.TabPage uxPagePatientGrid;
        private System.Windows.Forms.ListBox uxPatientGridFields;
        private System.Windows.Forms.ListBox uxPatientGridFieldsSelected;
        private System.Windows.Forms.Button uxPatientGridFieldSelect;
        private System.Windows.Forms.Button uxPatientGridFieldDeselect;
        private System.Windows.Forms.Button uxPatientGridDefaults;
        private System.Windows.Forms.Label uxPatientGridAvailable;
        private System.Windows.Forms.Label uxPatientGridSelected;
        private System.Windows.Forms.Button uxPatientGridFieldUp;
        private System.Windows.Forms.Button uxPatientGridFieldDown;
        private System.Windows.Forms.TabPage uxPageMeasureGrid;
        private System.Windows.Forms.Button uxMeasureGridDefaults;
        private System.Windows.Forms.Label uxMeasureGridSelected;
        private System.Windows.Forms.Label uxMeasureGridAvailable;
        private System.Windows.Forms.ListBox uxMeasureGridFields;
        private System.Windows.Forms.ListBox uxMeasureGridFieldsSelected;
        private System.Windows.Forms.Button uxMeasureGridFieldSelect;
        private System.Windows.Forms.Button uxMeasureGridFieldDeselect;
        private System.Windows.Forms.Button uxMeasureGridFieldUp;
        private System.Windows.Forms.Button uxMeasureGridFieldDown;
        private System.Windows.Forms.ComboBox uxComport;
        private System.Windows.Forms.CheckBox uxWithoutLogo;
        private System.Windows.Forms.TextBox uxLocation;
        private System.Windows.Forms.Label label3;
        private ControlLibrary.StatBar uxBellylengthBar;
        private System.Windows.Forms.Button uxBellylengthNormal;
        private System.Windows.Forms.Button uxBellylengthLow;
        private System.Windows.Forms.Button uxBellylengthHigh;
        private System.Windows.Forms.Label uxPrintBellylengthLabel;
        private System.Windows.Forms.Button uxPrintBellylengthNormal;
        private System.Windows.Forms.Button uxPrintBellylengthLow;
        private System.Windows.Forms.Button uxPrintBellylengthHigh;
        private System.Windows.Forms.Label uxBellylengthLabel;
        private ControlLibrary.StatBar uxPrintBellylengthBar;
        /// <summary>
        /// One ReportPrintCountControl field is declared per report kind, and all share one type,
        /// so a change to that control's behaviour applies to every report listed here at once.
        /// </summary>
        private BelvaLor.Controls.ReportPrintCountControl uxReportSegmental;
        private BelvaLor.Controls.ReportPrintCountControl uxReportGeriatric;
        private BelvaLor.Controls.ReportPrintCountControl uxReportGeriatricSummary;
        private BelvaLor.Controls.ReportPrintCountControl uxReportGeriatricProgress;
        private BelvaLor.Controls.ReportPrintCountControl uxReportFirstInfo;
        private BelvaLor.Controls.ReportPrintCountControl uxReportGroupMeasure;
        private BelvaLor.Controls.ReportPrintCountControl uxReportGroupData;
        private BelvaLor.Controls.ReportPrintCountControl uxReportGroupBarProgress;
        private BelvaLor.Controls.ReportPrintCountControl uxReportPrdMeasure;
        private BelvaLor.Controls.ReportPrintCountControl uxReportDialysis;
        private BelvaLor.Controls.ReportPrintCountControl uxReportMeasure;
        private BelvaLor.Controls.ReportPrintCountControl uxReportMeasure2;
        private BelvaLor.Controls.ReportPrintCountControl uxReportData;
        private BelvaLor.Controls.ReportPrintCountControl uxReportProgressDiagram;
        private BelvaLor.Controls.ReportPrintCountControl uxReportData5Points;
        private BelvaLor.Controls.ReportPrintCountControl uxReportProgress;
        private BelvaLor.Controls.ReportPrintCountControl uxReportBarProgress;
        private BelvaLor.Controls.ReportPrintCountControl uxReportBalanceReport;
        private BelvaLor.Controls.ReportPrintCountControl uxReportMeasureList;
        private BelvaLor.Controls.ReportPrintCountControl uxReportStatus;
        private BelvaLor.Controls.ReportPrintCountControl uxReportDrinkTraining;
        private BelvaLor.Controls.ReportPrintCountControl uxReportFoodplan;
        private BelvaLor.Controls.ReportPrintCountControl uxReportRalbevanAT;
        private BelvaLor.Controls.ReportPrintCountControl uxReportRalbevanClassic;
        private BelvaLor.Controls.ReportPrintCountControl uxReportRalbevanSteak;
        private BelvaLor.Controls.ReportPrintCountControl uxReportLowCarb;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// RadioButton auto-checking clears siblings only within the same parent container, so the
        /// 2D/3D pair and the white/gray background pair each stay mutually exclusive only while
        /// both of their buttons share a container.
        /// </summary>
        private System.Windows.Forms.RadioButton uxBar2D;
        private System.Windows.Forms.RadioButton uxBar3D;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.RadioButton uxBackgroundWhite;
        private System.Windows.Forms.RadioButton uxBackgroundGray;
        private BelvaLor.Controls.ReportPrintCountControl uxReportMSFirst;
        private BelvaLor.Controls.ReportPrintCountControl uxReportMSFoodplan;
        private BelvaLor.Controls.ReportPrintCountControl uxReportMSProgress;
        private BelvaLor.Controls.ReportPrintCountControl uxReportTrend;
        private System.Windows.Forms.TabPage uxPageSegmentalOptions;
        private System.Windows.Forms.CheckBox uxSegmentalCalcWithSun;
        private System.Windows.Forms.CheckBox uxSegmentalReports;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.CheckBox uxSegemtalValues;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Button uxSetWorkingPath;
        private System.Windows.Forms.TextBox uxWorkingPath;
        private System.Windows.Forms.NumericUpDown uxNomogramRange;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label uxNomogramHint;
        private System.Windows.Forms.CheckBox uxSegemtalCrossMeasure;
        private System.Windows.Forms.Button uxChooseCategory;
        private System.Windows.Forms.TextBox uxDefaultCategory;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.Button uxDefaultCategoryReset;
        private System.Windows.Forms.Button uxResetWorkingPath;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label uxPatientdata;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.CheckBox uxVersicherungsNrRequired;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.NumericUpDown uxCarbsPercent;
        /// <summary>
        /// uxActivityFactor is protected rather than private, so a form deriving from OptionsForm
        /// can reach it; as a TextBox it yields a string that must be parsed before any numeric
        /// use.
        /// </summary>
        protected System.Windows.Forms.TextBox uxActivityFactor;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel uxPanelFaktoren;
        private BelvaLor.Controls.ReportPrintCountControl uxReportBiaBericht;
        private System.Windows.Forms.RichTextBox uxComportTestHint;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label uxGewichtsreferenz;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.CheckBox uxCountBcm;
        private System.Windows.Forms.Panel uiBarsPanel;
        private System.Windows.Forms.Label uiBarsLabel;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton uiShowSmilie;
        private System.Windows.Forms.RadioButton uiShowCircle;
        private System.Windows.Forms.CheckBox uxWithBellylengthLt18;
        private System.Windows.Forms.TabPage uxPageExport;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button uxExportPathSelect;
        private System.Windows.Forms.TextBox uxAccessExportPath;
        private System.Windows.Forms.NumericUpDown uxAccessExportIntervall;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.CheckBox uxActivateAutomaticAccessExport;
        /// <summary>
        /// SaveFileDialog asks before overwriting an existing file by default because
        /// OverwritePrompt starts true, a check the open-file dialogs declared here do not make.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button uxImportPathSelect;
        private System.Windows.Forms.TextBox uxAutomaticImportPath;
        private System.Windows.Forms.NumericUpDown uxAutomaticImportIntervall;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox22;
        private System.Windows.Forms.CheckBox uxAutomaticImport;
        private System.Windows.Forms.OpenFileDialog openImportFile;
        private System.Windows.Forms.CheckBox uxAutomaticImportDoDelete;
        private System.Windows.Forms.TextBox uxAutomaticImportCategory;
        private System.Windows.Forms.Button uxImportCategory;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Button uxRestoreDeletedData;
        private System.Windows.Forms.Label uxDatebasefunctions;
        private System.Windows.Forms.GroupBox groupBox23;
        private System.Windows.Forms.CheckBox uxChksumRequired;
        private System.Windows.Forms.CheckBox uxEmailRequired;
        private System.Windows.Forms.Button uxImportResourcesDat;
        private System.Windows.Forms.OpenFileDialog openFileResourcesDat;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox24;
        private System.Windows.Forms.CheckBox uxShowBarCellshareLt18;
        private System.Windows.Forms.TabPage uxPageImports;
        private System.Windows.Forms.NumericUpDown uxImportCheckIntervall;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel uxPanelPruefintervall;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.GroupBox groupBox28;
        private System.Windows.Forms.Panel uxPanelGdt;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox25;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox uxGdtDoExportBilder;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button uxGdtSelectBildPath;
        private System.Windows.Forms.TextBox uxGdtId;
        private System.Windows.Forms.Button uxGdtSelectPath;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox uxGdtBildPath;
        private System.Windows.Forms.TextBox uxGdtDestId;
        private System.Windows.Forms.TextBox uxGdtPath;
        private System.Windows.Forms.Panel uxPanelAppImport;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.GroupBox groupBox27;
        private System.Windows.Forms.Button uxAppImportSelectPath;
        private System.Windows.Forms.TextBox uxAppImportPath;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox uxAppImportPwd;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.GroupBox groupBox32;
        private System.Windows.Forms.CheckBox uxShowBarAsmmGt60;
        private System.Windows.Forms.CheckBox uxShowBarFfmiGt60;
        private System.Windows.Forms.CheckBox uxShowBarCellshareGt60;
        private System.Windows.Forms.GroupBox groupBox31;
        private System.Windows.Forms.CheckBox uxShowBarFfmiGt30;
        private System.Windows.Forms.CheckBox uxShowBarCellshareGt30;
        /// <summary>
        /// The uxShowBar check boxes come in Gt18, Gt30 and Gt60 variants per measure, with
        /// separate Lt18 boxes for cellshare and belly length; each reports its state only through
        /// Checked, which is false until something sets it.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox30;
        private System.Windows.Forms.CheckBox uxShowBarFfmiGt18;
        private System.Windows.Forms.CheckBox uxShowBarCellshareGt18;
        private System.Windows.Forms.GroupBox groupBox29;
        private System.Windows.Forms.Panel uxPanelQrcode;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.GroupBox groupBox33;
        /// <summary>
        /// An ErrorProvider shows its icon beside a control once SetError is given error text and
        /// hides it when that text is cleared, so each control flagged during validation needs its
        /// error cleared again when its input becomes valid.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.CheckBox uxShowBarAsmmGt30;
        private System.Windows.Forms.CheckBox uxShowBarAsmmGt18;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox uxHospitalWard;
        private System.Windows.Forms.TextBox uxHospital;
        private System.Windows.Forms.TextBox uxAttendingDoctor;
        private System.Windows.Forms.TextBox uxMeterSerial;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Panel uxPanelHospitalInformations;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.GroupBox groupBox34;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox uxMeasuringPerson;
        private System.Windows.Forms.CheckBox uxPrintHospitalInformations;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.GroupBox groupBox35;
        private System.Windows.Forms.TextBox uxPdfPath;
        private System.Windows.Forms.Button uxSelectPdfPath;
        private System.Windows.Forms.CheckBox uxShowBarBellylengthGt60;
        private System.Windows.Forms.CheckBox uxShowBarBellylengthGt30;
        private System.Windows.Forms.CheckBox uxShowBarBellylengthGt18;
        private System.Windows.Forms.CheckBox uxMeterAutoSearch;
        private System.Windows.Forms.NumericUpDown uxMeasureTimeout;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel uxPanelHl7;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.GroupBox groupBox26;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button uxHl7SelectDocumentsPath;
        private System.Windows.Forms.Button uxHl7SelectPathExport;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button uxHl7SelectPathImport;
        private System.Windows.Forms.TextBox uxHl7SendingApplication;
        private System.Windows.Forms.TextBox uxHl7ReceivingApplication;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox uxHl7DocumentsPath;
        private System.Windows.Forms.TextBox uxHl7PathOut;
        private System.Windows.Forms.TextBox uxHl7SendingFacility;
        private System.Windows.Forms.Label uxHl7DocumentsPathLabel;
        private System.Windows.Forms.TextBox uxHl7PathIn;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox uxHl7ReceivingFacility;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Panel uxPanelPruefintervall2;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.NumericUpDown uxImportCheckIntervall2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Panel uxPanelXmlImExport;
        private System.Windows.Forms.Button uxXmlExportPathSelection;
        private System.Windows.Forms.TextBox uxXmlExportPath;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox uxPwdExport;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Button uxXmlImportPathSelection;
        private System.Windows.Forms.TextBox uxXmlImportPath;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.CheckBox uxDoAutoImport2;
        private System.Windows.Forms.CheckBox uxDoAutoImport;
        private System.Windows.Forms.CheckBox uxShowBarPaGt18;
        private System.Windows.Forms.CheckBox uxShowBarPaGt60;
        private System.Windows.Forms.CheckBox uxShowBarPaGt30;
        private System.Windows.Forms.CheckBox uxShowBarEcwGt18;
        private System.Windows.Forms.CheckBox uxShowBarFmGt18;
        private System.Windows.Forms.CheckBox uxShowBarEcwGt60;
        private System.Windows.Forms.CheckBox uxShowBarFmGt60;
        private System.Windows.Forms.CheckBox uxShowBarEcwGt30;
        private System.Windows.Forms.CheckBox uxShowBarFmGt30;
        private System.Windows.Forms.NumericUpDown uxHl7ClearInactive;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.RadioButton uxHl7Oru;
        private System.Windows.Forms.RadioButton uxHl7Mdm;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.GroupBox groupBox17;
        /// <summary>
        /// Each BMI percentile bound has a TrackBar and a NumericUpDown whose name ends in Label;
        /// TrackBar.Value is an int while NumericUpDown.Value is a decimal, so copying between them
        /// needs a conversion, and assigning either a value outside its Minimum to Maximum range
        /// throws.
        /// </summary>
        private System.Windows.Forms.TrackBar uxUpperBmiPercentileForWomen;
        private System.Windows.Forms.TrackBar uxLowerBmiPercentileForWomen;
        private System.Windows.Forms.NumericUpDown uxUpperBmiPercentileForWomenLabel;
        private System.Windows.Forms.NumericUpDown uxLowerBmiPercentileForWomenLabel;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.NumericUpDown uxUpperBmiPercentileForMenLabel;
        private System.Windows.Forms.NumericUpDown uxLowerBmiPercentileForMenLabel;
        private System.Windows.Forms.TrackBar uxUpperBmiPercentileForMen;
        private System.Windows.Forms.TrackBar uxLowerBmiPercentileForMen;
        private System.Windows.Forms.GroupBox groupBox36;
        private System.Windows.Forms.GroupBox groupBox37;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.GroupBox groupBox38;
        private System.Windows.Forms.Button uxResetManualWeightLimits;
        private System.Windows.Forms.CheckBox uxShowBarBmiGt60;
        private System.Windows.Forms.CheckBox uxShowBarBmiGt30;
        private System.Windows.Forms.CheckBox uxShowBarBmiGt18;
        private System.Windows.Forms.RadioButton uxHl7MdmExternalPdf;
        /// <summary>
        /// The import and export encoding choices are each a pair of radio buttons, and under the
        /// parent-container grouping rule they stay independent of each other only while the two
        /// pairs do not share one container.
        /// </summary>
        private System.Windows.Forms.RadioButton uxHl7ExportEndcodingUtf8;
        private System.Windows.Forms.RadioButton uxHl7ExportEndcodingAnsi;
        private System.Windows.Forms.RadioButton uxHl7ImportEndcodingUtf8;
        private System.Windows.Forms.RadioButton uxHl7ImportEndcodingAnsi;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// _isTranslated and the following _foundDevice flag are private, start false for each
        /// instance and have no accessor in this declaration.
        /// </summary>
        private bool _isTranslated = false;
        private bool _foundDevice = false;

        /// <summary>
        /// Exposes _isFormulaChanged read-only, so a caller can check once the form is finished
        /// whether the flag was raised, without being able to reset it.
        /// </summary>
        public bool IsFormulaChanged { get { return _isFormulaChanged; } }

        /// <summary>
        /// Only the form can set DoRestart, and it reads false until the form assigns it; the value
        /// is not sent anywhere, so a caller has to read it after the form has done its work.
        /// </summary>
        public bool DoRestart { get; private set; }

        /// <summary>
        /// _usedControls maps each OptionControls key to at most one Control: Add with a key
        /// already present throws ArgumentException while the indexer overwrites, and reading a
        /// missing key through the indexer throws KeyNotFoundException, so TryGetValue is the
        /// lookup that tolerates absent entries.
        /// </summary>
        Dictionary<OptionControls, Control> _usedControls = new Dictionary<OptionControls, Control>();

        /// <summary>
        /// talm is passed on unchanged to the BaseSimpleForm constructor, which runs before any
        /// line of this body.
        /// </summary>
        public OptionsForm(CTALManager talm)
            : base(talm)
        {
            // Must come first: it creates the controls held in the fields above, which are null
            // until then, so addMetersToForm and the KeyPress hookups below would throw
            // NullReferenceException if moved ahead of it.
            InitializeComponent();

            this.addMetersToForm();

            // The same static handler is attached to four text boxes, so changing
            // FormHelper.KeyFilter4AllWithoutComma changes typing behaviour in all four; KeyPress
            // sees only typed characters, so text pasted in or assigned through Text does not pass
            // through the filter.
            this.uxAttendingDoctor.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4AllWithoutComma);
            this.uxHospital.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4AllWithoutComma);
            this.uxHospitalWard.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4AllWithoutComma);
            this.uxMeasuringPerson.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4AllWithoutComma);
         }

        /// <summary>
        /// disposing is true when called through Dispose and false from the finalizer; managed
        /// objects such as the image and the component container are touched only in the true case,
        /// and base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Otherwise file stays locked, cannot be changed to bitmap
            if (disposing)
            {
                // Both null checks matter: pictureBox1 stays null if InitializeComponent did not
                // get as far as creating it, and Image is null when no picture was assigned.
                if (this.pictureBox1 != null && this.pictureBox1.Image != null)
                {
                    this.pictureBox1.Image.Dispose();
                    // Clearing the reference after disposing keeps the PictureBox from holding an
                    // already released Image during the base disposal that follows.
                    this.pictureBox1.Image = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Called last and outside the if, so the base form's own cleanup runs whether or not
            // the managed cleanup above executed.
            base.Dispose(disposing);
        }
    }
}
