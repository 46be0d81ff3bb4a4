namespace BelvaLor.Forms
{
    public partial class OptionsForm : BelvaLor.BaseForms.BaseSimpleForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.uiMessage = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.uiSave = new System.Windows.Forms.Button();
            this.uiCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.uiPageOwner = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.uxPanelHospitalInformations = new System.Windows.Forms.Panel();
            this.uxPrintHospitalInformations = new System.Windows.Forms.CheckBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.uxMeasuringPerson = new System.Windows.Forms.TextBox();
            this.uxHospitalWard = new System.Windows.Forms.TextBox();
            this.groupBox34 = new System.Windows.Forms.GroupBox();
            this.uxHospital = new System.Windows.Forms.TextBox();
            this.uxAttendingDoctor = new System.Windows.Forms.TextBox();
            this.uxPanelFaktoren = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.uxCarbsPercent = new System.Windows.Forms.NumericUpDown();
            this.uxActivityFactor = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.uxImportResourcesDat = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.uxLocation = new System.Windows.Forms.TextBox();
            this.uxWithoutLogo = new System.Windows.Forms.CheckBox();
            this.uiImageReset = new System.Windows.Forms.Button();
            this.uiCountry = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.uiRepresentation = new System.Windows.Forms.CheckBox();
            this.uiLocalizeLabel = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.uiOwnerInfos = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.uiLanguageLabel = new System.Windows.Forms.Label();
            this.uiLanguages = new System.Windows.Forms.ComboBox();
            this.uiAddressLabel = new System.Windows.Forms.Label();
            this.uiOwnerLogoLabel = new System.Windows.Forms.Label();
            this.uiImageLoad = new System.Windows.Forms.Button();
            this.uiOwnerLogo = new System.Windows.Forms.TextBox();
            this.uiOwner4 = new System.Windows.Forms.TextBox();
            this.uiOwner3 = new System.Windows.Forms.TextBox();
            this.uiOwner2 = new System.Windows.Forms.TextBox();
            this.uiOwner1 = new System.Windows.Forms.TextBox();
            this.uiPrintLanguageLabel = new System.Windows.Forms.Label();
            this.uiPatientLanguages = new System.Windows.Forms.ComboBox();
            this.uiPostcodeLabel = new System.Windows.Forms.Label();
            this.uiPageMisc = new System.Windows.Forms.TabPage();
            this.panel9 = new System.Windows.Forms.Panel();
            this.uxRestoreDeletedData = new System.Windows.Forms.Button();
            this.uxDatebasefunctions = new System.Windows.Forms.Label();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.uxWorkingPath = new System.Windows.Forms.TextBox();
            this.uxSetWorkingPath = new System.Windows.Forms.Button();
            this.uxResetWorkingPath = new System.Windows.Forms.Button();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.uxDefaultCategoryReset = new System.Windows.Forms.Button();
            this.uiPatientReminder = new System.Windows.Forms.CheckBox();
            this.uxChooseCategory = new System.Windows.Forms.Button();
            this.uxDefaultCategory = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.uiPatientReminderDays = new System.Windows.Forms.Label();
            this.uiPatientReminderSpanLabel = new System.Windows.Forms.Label();
            this.uiPatientReminderSpan = new System.Windows.Forms.NumericUpDown();
            this.uiPatientReminderLabel = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.uiReminderSpanLabel = new System.Windows.Forms.Label();
            this.uiReminderSpan = new System.Windows.Forms.NumericUpDown();
            this.uiReminderLabel = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.uiReminder = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.uxPatientdata = new System.Windows.Forms.Label();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.uxEmailRequired = new System.Windows.Forms.CheckBox();
            this.uxVersicherungsNrRequired = new System.Windows.Forms.CheckBox();
            this.uxPageMeasureGrid = new System.Windows.Forms.TabPage();
            this.uxMeasureGridDefaults = new System.Windows.Forms.Button();
            this.uxMeasureGridSelected = new System.Windows.Forms.Label();
            this.uxMeasureGridAvailable = new System.Windows.Forms.Label();
            this.uxMeasureGridFieldSelect = new System.Windows.Forms.Button();
            this.uxMeasureGridFields = new System.Windows.Forms.ListBox();
            this.uxMeasureGridFieldDeselect = new System.Windows.Forms.Button();
            this.uxMeasureGridFieldUp = new System.Windows.Forms.Button();
            this.uxMeasureGridFieldDown = new System.Windows.Forms.Button();
            this.uxMeasureGridFieldsSelected = new System.Windows.Forms.ListBox();
            this.uiPageMeter = new System.Windows.Forms.TabPage();
            this.uxMeasureTimeout = new System.Windows.Forms.NumericUpDown();
            this.uxMeterAutoSearch = new System.Windows.Forms.CheckBox();
            this.uxMeterSerial = new System.Windows.Forms.TextBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.uxChksumRequired = new System.Windows.Forms.CheckBox();
            this.uxComportTestHint = new System.Windows.Forms.RichTextBox();
            this.uxComport = new System.Windows.Forms.ComboBox();
            this.uiTestConnection = new System.Windows.Forms.Button();
            this.uiMeters = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.uiCommPort = new System.Windows.Forms.Label();
            this.uiMeterType = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.uiPageColorsPrint = new System.Windows.Forms.TabPage();
            this.uxPrintBellylengthHigh = new System.Windows.Forms.Button();
            this.uxPrintBellylengthNormal = new System.Windows.Forms.Button();
            this.uxPrintBellylengthLow = new System.Windows.Forms.Button();
            this.uxPrintBellylengthLabel = new System.Windows.Forms.Label();
            this.uiPrintTbwTo = new System.Windows.Forms.Button();
            this.uiPrintTbwFrom = new System.Windows.Forms.Button();
            this.uiPrintTbwLabel = new System.Windows.Forms.Label();
            this.uiPrintcolorsLabel = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.uiPrintNomogramLabel = new System.Windows.Forms.Label();
            this.uiPrintTcmLabel = new System.Windows.Forms.Label();
            this.uiPrintBIAColor3 = new System.Windows.Forms.Panel();
            this.uiPrintBIAColor2 = new System.Windows.Forms.Panel();
            this.uiPrintBIAColor1 = new System.Windows.Forms.Panel();
            this.uiPrintTCMColorFm = new System.Windows.Forms.Panel();
            this.uiPrintTCMColorFfm = new System.Windows.Forms.Panel();
            this.uiPrintTCMColorEcm = new System.Windows.Forms.Panel();
            this.uiPrintTCMColorBcm = new System.Windows.Forms.Panel();
            this.uiPrintEcwTo = new System.Windows.Forms.Button();
            this.uiPrintEcwFrom = new System.Windows.Forms.Button();
            this.uiPrintCellshareTo = new System.Windows.Forms.Button();
            this.uiPrintCellshareFrom = new System.Windows.Forms.Button();
            this.uiPrintPaTo = new System.Windows.Forms.Button();
            this.uiPrintPaFrom = new System.Windows.Forms.Button();
            this.uiPrintBcmTo = new System.Windows.Forms.Button();
            this.uiPrintBcmFrom = new System.Windows.Forms.Button();
            this.uiPrintFmTo = new System.Windows.Forms.Button();
            this.uiPrintFmFrom = new System.Windows.Forms.Button();
            this.uiPrintWeightColorTo = new System.Windows.Forms.Button();
            this.uiPrintWeightColorFrom = new System.Windows.Forms.Button();
            this.uiPrintEcwLabel = new System.Windows.Forms.Label();
            this.uiPrintCellshareLabel = new System.Windows.Forms.Label();
            this.uiPrintPaLabel = new System.Windows.Forms.Label();
            this.uiPrintBcmLabel = new System.Windows.Forms.Label();
            this.uiPrintFmLabel = new System.Windows.Forms.Label();
            this.uiPrintWeightLabel = new System.Windows.Forms.Label();
            this.uxPrintBellylengthBar = new ControlLibrary.StatBar(this.components);
            this.uiPrintTbwBar = new ControlLibrary.StatBar(this.components);
            this.uiPrintEcwBar = new ControlLibrary.StatBar(this.components);
            this.uiPrintCellshareBar = new ControlLibrary.StatBar(this.components);
            this.uiPrintPaBar = new ControlLibrary.StatBar(this.components);
            this.uiPrintBcmBar = new ControlLibrary.StatBar(this.components);
            this.uiPrintFmBar = new ControlLibrary.StatBar(this.components);
            this.uiPrintWeightBar = new ControlLibrary.StatBar(this.components);
            this.uiPageReportMeasures = new System.Windows.Forms.TabPage();
            this.uiResetReportML = new System.Windows.Forms.Button();
            this.uiFieldsSelected = new System.Windows.Forms.Label();
            this.uiFieldsAvailable = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.uiListReportMesasure = new System.Windows.Forms.ListBox();
            this.button2 = new System.Windows.Forms.Button();
            this.uiReportItemUp = new System.Windows.Forms.Button();
            this.uiReportItemDown = new System.Windows.Forms.Button();
            this.uiListReportMesasureSelected = new System.Windows.Forms.ListBox();
            this.uiPageColors = new System.Windows.Forms.TabPage();
            this.uxBellylengthLabel = new System.Windows.Forms.Label();
            this.uxBellylengthHigh = new System.Windows.Forms.Button();
            this.uxBellylengthNormal = new System.Windows.Forms.Button();
            this.uxBellylengthLow = new System.Windows.Forms.Button();
            this.uiColorsLabel = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.uiNomogramLabel = new System.Windows.Forms.Label();
            this.uiTcmLabel = new System.Windows.Forms.Label();
            this.uiBIAColor3 = new System.Windows.Forms.Panel();
            this.uiBIAColor2 = new System.Windows.Forms.Panel();
            this.uiBIAColor1 = new System.Windows.Forms.Panel();
            this.uiTCMColorFm = new System.Windows.Forms.Panel();
            this.uiTCMColorFfm = new System.Windows.Forms.Panel();
            this.uiTCMColorEcm = new System.Windows.Forms.Panel();
            this.uiTCMColorBcm = new System.Windows.Forms.Panel();
            this.uiEcwTo = new System.Windows.Forms.Button();
            this.uiEcwFrom = new System.Windows.Forms.Button();
            this.uiCellshareTo = new System.Windows.Forms.Button();
            this.uiCellshareFrom = new System.Windows.Forms.Button();
            this.uiPaTo = new System.Windows.Forms.Button();
            this.uiPaFrom = new System.Windows.Forms.Button();
            this.uiBcmTo = new System.Windows.Forms.Button();
            this.uiBcmFrom = new System.Windows.Forms.Button();
            this.uiFmTo = new System.Windows.Forms.Button();
            this.uiFmFrom = new System.Windows.Forms.Button();
            this.uiWeightColorTo = new System.Windows.Forms.Button();
            this.uiWeightColorFrom = new System.Windows.Forms.Button();
            this.uiEcwLabel = new System.Windows.Forms.Label();
            this.uiCellshareLabel = new System.Windows.Forms.Label();
            this.uiPaLabel = new System.Windows.Forms.Label();
            this.uiBcmLabel = new System.Windows.Forms.Label();
            this.uiFmLabel = new System.Windows.Forms.Label();
            this.uiWeightLabel = new System.Windows.Forms.Label();
            this.uxBellylengthBar = new ControlLibrary.StatBar(this.components);
            this.uiEcwBar = new ControlLibrary.StatBar(this.components);
            this.uiCellshareBar = new ControlLibrary.StatBar(this.components);
            this.uiPaBar = new ControlLibrary.StatBar(this.components);
            this.uiBcmBar = new ControlLibrary.StatBar(this.components);
            this.uiFmBar = new ControlLibrary.StatBar(this.components);
            this.uiWeightBar = new ControlLibrary.StatBar(this.components);
            this.uxPagePatientGrid = new System.Windows.Forms.TabPage();
            this.uxPatientGridDefaults = new System.Windows.Forms.Button();
            this.uxPatientGridSelected = new System.Windows.Forms.Label();
            this.uxPatientGridAvailable = new System.Windows.Forms.Label();
            this.uxPatientGridFieldSelect = new System.Windows.Forms.Button();
            this.uxPatientGridFields = new System.Windows.Forms.ListBox();
            this.uxPatientGridFieldDeselect = new System.Windows.Forms.Button();
            this.uxPatientGridFieldUp = new System.Windows.Forms.Button();
            this.uxPatientGridFieldDown = new System.Windows.Forms.Button();
            this.uxPatientGridFieldsSelected = new System.Windows.Forms.ListBox();
            this.uiPageReports = new System.Windows.Forms.TabPage();
            this.panel11 = new System.Windows.Forms.Panel();
            this.uiDefaultPrinterLabel = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.groupBox35 = new System.Windows.Forms.GroupBox();
            this.uxSelectPdfPath = new System.Windows.Forms.Button();
            this.uiPrinterList = new System.Windows.Forms.ComboBox();
            this.uxPdfPath = new System.Windows.Forms.TextBox();
            this.uxNomogramRange = new System.Windows.Forms.NumericUpDown();
            this.uxNomogramHint = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.uxBackgroundWhite = new System.Windows.Forms.RadioButton();
            this.uxBackgroundGray = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.uxReportTrend = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportMSProgress = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportMSFoodplan = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportMSFirst = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportLowCarb = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportRalbevanSteak = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportRalbevanClassic = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportRalbevanAT = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportFoodplan = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportDrinkTraining = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportBiaBericht = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportStatus = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportMeasureList = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportBalanceReport = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportBarProgress = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportProgress = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportData5Points = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportProgressDiagram = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportData = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportMeasure2 = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportMeasure = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportDialysis = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportPrdMeasure = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportGroupBarProgress = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportGroupData = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportGroupMeasure = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportFirstInfo = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportGeriatricProgress = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportGeriatricSummary = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportGeriatric = new BelvaLor.Controls.ReportPrintCountControl();
            this.uxReportSegmental = new BelvaLor.Controls.ReportPrintCountControl();
            this.uiFirstMeasure = new System.Windows.Forms.Label();
            this.uiReportsLabel = new System.Windows.Forms.Label();
            this.uiProgressMeasure = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.uxBar2D = new System.Windows.Forms.RadioButton();
            this.uxBar3D = new System.Windows.Forms.RadioButton();
            this.uxPageSegmentalOptions = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.uxSegmentalCalcWithSun = new System.Windows.Forms.CheckBox();
            this.uxSegmentalReports = new System.Windows.Forms.CheckBox();
            this.uxSegemtalCrossMeasure = new System.Windows.Forms.CheckBox();
            this.uxSegemtalValues = new System.Windows.Forms.CheckBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.uiBarsPanel = new System.Windows.Forms.Panel();
            this.uiBarsLabel = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.uiShowSmilie = new System.Windows.Forms.RadioButton();
            this.uiShowCircle = new System.Windows.Forms.RadioButton();
            this.panel10 = new System.Windows.Forms.Panel();
            this.groupBox32 = new System.Windows.Forms.GroupBox();
            this.uxShowBarBmiGt60 = new System.Windows.Forms.CheckBox();
            this.uxShowBarPaGt60 = new System.Windows.Forms.CheckBox();
            this.uxShowBarEcwGt60 = new System.Windows.Forms.CheckBox();
            this.uxShowBarFmGt60 = new System.Windows.Forms.CheckBox();
            this.uxShowBarAsmmGt60 = new System.Windows.Forms.CheckBox();
            this.uxShowBarBellylengthGt60 = new System.Windows.Forms.CheckBox();
            this.uxShowBarFfmiGt60 = new System.Windows.Forms.CheckBox();
            this.uxShowBarCellshareGt60 = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox31 = new System.Windows.Forms.GroupBox();
            this.uxShowBarBmiGt30 = new System.Windows.Forms.CheckBox();
            this.uxShowBarPaGt30 = new System.Windows.Forms.CheckBox();
            this.uxShowBarEcwGt30 = new System.Windows.Forms.CheckBox();
            this.uxShowBarFmGt30 = new System.Windows.Forms.CheckBox();
            this.uxShowBarAsmmGt30 = new System.Windows.Forms.CheckBox();
            this.uxShowBarFfmiGt30 = new System.Windows.Forms.CheckBox();
            this.uxShowBarBellylengthGt30 = new System.Windows.Forms.CheckBox();
            this.uxShowBarCellshareGt30 = new System.Windows.Forms.CheckBox();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.groupBox30 = new System.Windows.Forms.GroupBox();
            this.uxShowBarBmiGt18 = new System.Windows.Forms.CheckBox();
            this.uxShowBarPaGt18 = new System.Windows.Forms.CheckBox();
            this.uxShowBarEcwGt18 = new System.Windows.Forms.CheckBox();
            this.uxShowBarFmGt18 = new System.Windows.Forms.CheckBox();
            this.uxShowBarAsmmGt18 = new System.Windows.Forms.CheckBox();
            this.uxShowBarFfmiGt18 = new System.Windows.Forms.CheckBox();
            this.uxShowBarCellshareGt18 = new System.Windows.Forms.CheckBox();
            this.uxShowBarBellylengthGt18 = new System.Windows.Forms.CheckBox();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.uxShowBarCellshareLt18 = new System.Windows.Forms.CheckBox();
            this.uxWithBellylengthLt18 = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.uxResetManualWeightLimits = new System.Windows.Forms.Button();
            this.label60 = new System.Windows.Forms.Label();
            this.groupBox38 = new System.Windows.Forms.GroupBox();
            this.groupBox37 = new System.Windows.Forms.GroupBox();
            this.label59 = new System.Windows.Forms.Label();
            this.uxLowerBmiPercentileForMen = new System.Windows.Forms.TrackBar();
            this.label58 = new System.Windows.Forms.Label();
            this.uxUpperBmiPercentileForMen = new System.Windows.Forms.TrackBar();
            this.uxLowerBmiPercentileForMenLabel = new System.Windows.Forms.NumericUpDown();
            this.uxUpperBmiPercentileForMenLabel = new System.Windows.Forms.NumericUpDown();
            this.groupBox36 = new System.Windows.Forms.GroupBox();
            this.uxLowerBmiPercentileForWomen = new System.Windows.Forms.TrackBar();
            this.uxUpperBmiPercentileForWomen = new System.Windows.Forms.TrackBar();
            this.uxLowerBmiPercentileForWomenLabel = new System.Windows.Forms.NumericUpDown();
            this.uxUpperBmiPercentileForWomenLabel = new System.Windows.Forms.NumericUpDown();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.uxGewichtsreferenz = new System.Windows.Forms.Label();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.uxCountBcm = new System.Windows.Forms.CheckBox();
            this.uxPageExport = new System.Windows.Forms.TabPage();
            this.panel8 = new System.Windows.Forms.Panel();
            this.uxAutomaticImportDoDelete = new System.Windows.Forms.CheckBox();
            this.uxAutomaticImportCategory = new System.Windows.Forms.TextBox();
            this.uxImportCategory = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.uxImportPathSelect = new System.Windows.Forms.Button();
            this.uxAutomaticImportPath = new System.Windows.Forms.TextBox();
            this.uxAutomaticImportIntervall = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.uxAutomaticImport = new System.Windows.Forms.CheckBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.uxExportPathSelect = new System.Windows.Forms.Button();
            this.uxAccessExportPath = new System.Windows.Forms.TextBox();
            this.uxAccessExportIntervall = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.uxActivateAutomaticAccessExport = new System.Windows.Forms.CheckBox();
            this.uxPageImports = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.uxPanelPruefintervall = new System.Windows.Forms.Panel();
            this.uxDoAutoImport = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.groupBox28 = new System.Windows.Forms.GroupBox();
            this.label33 = new System.Windows.Forms.Label();
            this.uxImportCheckIntervall = new System.Windows.Forms.NumericUpDown();
            this.uxPanelAppImport = new System.Windows.Forms.Panel();
            this.label35 = new System.Windows.Forms.Label();
            this.groupBox27 = new System.Windows.Forms.GroupBox();
            this.uxAppImportSelectPath = new System.Windows.Forms.Button();
            this.uxAppImportPath = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.uxPanelQrcode = new System.Windows.Forms.Panel();
            this.label36 = new System.Windows.Forms.Label();
            this.groupBox33 = new System.Windows.Forms.GroupBox();
            this.uxAppImportPwd = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.uxPanelXmlImExport = new System.Windows.Forms.Panel();
            this.uxXmlImportPathSelection = new System.Windows.Forms.Button();
            this.uxXmlExportPathSelection = new System.Windows.Forms.Button();
            this.uxXmlImportPath = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.uxXmlExportPath = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.uxPwdExport = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.uxPanelPruefintervall2 = new System.Windows.Forms.Panel();
            this.uxDoAutoImport2 = new System.Windows.Forms.CheckBox();
            this.label47 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label49 = new System.Windows.Forms.Label();
            this.uxImportCheckIntervall2 = new System.Windows.Forms.NumericUpDown();
            this.uxPanelHl7 = new System.Windows.Forms.Panel();
            this.label63 = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.label62 = new System.Windows.Forms.Label();
            this.uxHl7ExportEndcodingUtf8 = new System.Windows.Forms.RadioButton();
            this.uxHl7ExportEndcodingAnsi = new System.Windows.Forms.RadioButton();
            this.panel12 = new System.Windows.Forms.Panel();
            this.label61 = new System.Windows.Forms.Label();
            this.uxHl7ImportEndcodingUtf8 = new System.Windows.Forms.RadioButton();
            this.uxHl7ImportEndcodingAnsi = new System.Windows.Forms.RadioButton();
            this.label55 = new System.Windows.Forms.Label();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.uxHl7Oru = new System.Windows.Forms.RadioButton();
            this.uxHl7MdmExternalPdf = new System.Windows.Forms.RadioButton();
            this.uxHl7Mdm = new System.Windows.Forms.RadioButton();
            this.uxHl7ClearInactive = new System.Windows.Forms.NumericUpDown();
            this.label29 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox26 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.uxHl7SelectDocumentsPath = new System.Windows.Forms.Button();
            this.uxHl7SelectPathExport = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.uxHl7SelectPathImport = new System.Windows.Forms.Button();
            this.uxHl7SendingApplication = new System.Windows.Forms.TextBox();
            this.uxHl7ReceivingApplication = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.uxHl7DocumentsPath = new System.Windows.Forms.TextBox();
            this.uxHl7PathOut = new System.Windows.Forms.TextBox();
            this.uxHl7SendingFacility = new System.Windows.Forms.TextBox();
            this.uxHl7DocumentsPathLabel = new System.Windows.Forms.Label();
            this.uxHl7PathIn = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.uxHl7ReceivingFacility = new System.Windows.Forms.TextBox();
            this.uxPanelGdt = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.uxGdtDoExportBilder = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.uxGdtSelectBildPath = new System.Windows.Forms.Button();
            this.uxGdtId = new System.Windows.Forms.TextBox();
            this.uxGdtSelectPath = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.uxGdtBildPath = new System.Windows.Forms.TextBox();
            this.uxGdtDestId = new System.Windows.Forms.TextBox();
            this.uxGdtPath = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openImportFile = new System.Windows.Forms.OpenFileDialog();
            this.openFileResourcesDat = new System.Windows.Forms.OpenFileDialog();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.uiPageOwner.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.uxPanelHospitalInformations.SuspendLayout();
            this.uxPanelFaktoren.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxCarbsPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.uiPageMisc.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPatientReminderSpan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiReminderSpan)).BeginInit();
            this.panel5.SuspendLayout();
            this.uxPageMeasureGrid.SuspendLayout();
            this.uiPageMeter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxMeasureTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.uiPageColorsPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxPrintBellylengthBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPrintTbwBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPrintEcwBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPrintCellshareBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPrintPaBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPrintBcmBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPrintFmBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPrintWeightBar)).BeginInit();
            this.uiPageReportMeasures.SuspendLayout();
            this.uiPageColors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxBellylengthBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiEcwBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCellshareBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPaBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiBcmBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiFmBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiWeightBar)).BeginInit();
            this.uxPagePatientGrid.SuspendLayout();
            this.uiPageReports.SuspendLayout();
            this.panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxNomogramRange)).BeginInit();
            this.groupBox10.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.uxPageSegmentalOptions.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.uiBarsPanel.SuspendLayout();
            this.panel10.SuspendLayout();
            this.groupBox32.SuspendLayout();
            this.groupBox31.SuspendLayout();
            this.groupBox30.SuspendLayout();
            this.groupBox29.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox37.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxLowerBmiPercentileForMen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxUpperBmiPercentileForMen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxLowerBmiPercentileForMenLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxUpperBmiPercentileForMenLabel)).BeginInit();
            this.groupBox36.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxLowerBmiPercentileForWomen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxUpperBmiPercentileForWomen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxLowerBmiPercentileForWomenLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxUpperBmiPercentileForWomenLabel)).BeginInit();
            this.panel6.SuspendLayout();
            this.uxPageExport.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxAutomaticImportIntervall)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxAccessExportIntervall)).BeginInit();
            this.uxPageImports.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.uxPanelPruefintervall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxImportCheckIntervall)).BeginInit();
            this.uxPanelAppImport.SuspendLayout();
            this.uxPanelQrcode.SuspendLayout();
            this.uxPanelXmlImExport.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.uxPanelPruefintervall2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxImportCheckIntervall2)).BeginInit();
            this.uxPanelHl7.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxHl7ClearInactive)).BeginInit();
            this.uxPanelGdt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.uiMessage);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Location = new System.Drawing.Point(0, -4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(537, 48);
            this.panel1.TabIndex = 0;
            // 
            // uiMessage
            // 
            this.uiMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiMessage.Location = new System.Drawing.Point(12, 12);
            this.uiMessage.Name = "uiMessage";
            this.uiMessage.Size = new System.Drawing.Size(384, 36);
            this.uiMessage.TabIndex = 9;
            this.uiMessage.Text = "[MESSAGE]";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(483, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 8;
            this.pictureBox2.TabStop = false;
            // 
            // uiSave
            // 
            this.uiSave.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.uiSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiSave.Location = new System.Drawing.Point(364, 617);
            this.uiSave.Name = "uiSave";
            this.uiSave.Size = new System.Drawing.Size(75, 23);
            this.uiSave.TabIndex = 1;
            this.uiSave.Text = "[SAVE]";
            this.uiSave.Click += new System.EventHandler(this.uiSave_Click);
            // 
            // uiCancel
            // 
            this.uiCancel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.uiCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.uiCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiCancel.Location = new System.Drawing.Point(448, 617);
            this.uiCancel.Name = "uiCancel";
            this.uiCancel.Size = new System.Drawing.Size(75, 23);
            this.uiCancel.TabIndex = 2;
            this.uiCancel.Text = "[CANCEL]";
            this.uiCancel.Click += new System.EventHandler(this.uiCancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.uiPageOwner);
            this.tabControl1.Controls.Add(this.uiPageMisc);
            this.tabControl1.Controls.Add(this.uxPageMeasureGrid);
            this.tabControl1.Controls.Add(this.uiPageMeter);
            this.tabControl1.Controls.Add(this.uiPageColorsPrint);
            this.tabControl1.Controls.Add(this.uiPageReportMeasures);
            this.tabControl1.Controls.Add(this.uiPageColors);
            this.tabControl1.Controls.Add(this.uxPagePatientGrid);
            this.tabControl1.Controls.Add(this.uiPageReports);
            this.tabControl1.Controls.Add(this.uxPageSegmentalOptions);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.uxPageExport);
            this.tabControl1.Controls.Add(this.uxPageImports);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(8, 60);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(519, 551);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabControl1.TabIndex = 5;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // uiPageOwner
            // 
            this.uiPageOwner.AutoScroll = true;
            this.uiPageOwner.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.uiPageOwner.Controls.Add(this.flowLayoutPanel2);
            this.uiPageOwner.Controls.Add(this.uxImportResourcesDat);
            this.uiPageOwner.Controls.Add(this.label3);
            this.uiPageOwner.Controls.Add(this.uxLocation);
            this.uiPageOwner.Controls.Add(this.uxWithoutLogo);
            this.uiPageOwner.Controls.Add(this.uiImageReset);
            this.uiPageOwner.Controls.Add(this.uiCountry);
            this.uiPageOwner.Controls.Add(this.pictureBox1);
            this.uiPageOwner.Controls.Add(this.uiRepresentation);
            this.uiPageOwner.Controls.Add(this.uiLocalizeLabel);
            this.uiPageOwner.Controls.Add(this.groupBox5);
            this.uiPageOwner.Controls.Add(this.uiOwnerInfos);
            this.uiPageOwner.Controls.Add(this.groupBox4);
            this.uiPageOwner.Controls.Add(this.uiLanguageLabel);
            this.uiPageOwner.Controls.Add(this.uiLanguages);
            this.uiPageOwner.Controls.Add(this.uiAddressLabel);
            this.uiPageOwner.Controls.Add(this.uiOwnerLogoLabel);
            this.uiPageOwner.Controls.Add(this.uiImageLoad);
            this.uiPageOwner.Controls.Add(this.uiOwnerLogo);
            this.uiPageOwner.Controls.Add(this.uiOwner4);
            this.uiPageOwner.Controls.Add(this.uiOwner3);
            this.uiPageOwner.Controls.Add(this.uiOwner2);
            this.uiPageOwner.Controls.Add(this.uiOwner1);
            this.uiPageOwner.Controls.Add(this.uiPrintLanguageLabel);
            this.uiPageOwner.Controls.Add(this.uiPatientLanguages);
            this.uiPageOwner.Controls.Add(this.uiPostcodeLabel);
            this.uiPageOwner.Location = new System.Drawing.Point(4, 58);
            this.uiPageOwner.Name = "uiPageOwner";
            this.uiPageOwner.Size = new System.Drawing.Size(511, 489);
            this.uiPageOwner.TabIndex = 0;
            this.uiPageOwner.Text = "[PAGE_ONE]";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.uxPanelHospitalInformations);
            this.flowLayoutPanel2.Controls.Add(this.uxPanelFaktoren);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 407);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(492, 280);
            this.flowLayoutPanel2.TabIndex = 113;
            // 
            // uxPanelHospitalInformations
            // 
            this.uxPanelHospitalInformations.Controls.Add(this.uxPrintHospitalInformations);
            this.uxPanelHospitalInformations.Controls.Add(this.label44);
            this.uxPanelHospitalInformations.Controls.Add(this.label42);
            this.uxPanelHospitalInformations.Controls.Add(this.label41);
            this.uxPanelHospitalInformations.Controls.Add(this.label40);
            this.uxPanelHospitalInformations.Controls.Add(this.label39);
            this.uxPanelHospitalInformations.Controls.Add(this.uxMeasuringPerson);
            this.uxPanelHospitalInformations.Controls.Add(this.uxHospitalWard);
            this.uxPanelHospitalInformations.Controls.Add(this.groupBox34);
            this.uxPanelHospitalInformations.Controls.Add(this.uxHospital);
            this.uxPanelHospitalInformations.Controls.Add(this.uxAttendingDoctor);
            this.uxPanelHospitalInformations.Location = new System.Drawing.Point(3, 3);
            this.uxPanelHospitalInformations.Name = "uxPanelHospitalInformations";
            this.uxPanelHospitalInformations.Size = new System.Drawing.Size(488, 166);
            this.uxPanelHospitalInformations.TabIndex = 110;
            // 
            // uxPrintHospitalInformations
            // 
            this.uxPrintHospitalInformations.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxPrintHospitalInformations.Location = new System.Drawing.Point(144, 134);
            this.uxPrintHospitalInformations.Name = "uxPrintHospitalInformations";
            this.uxPrintHospitalInformations.Size = new System.Drawing.Size(216, 24);
            this.uxPrintHospitalInformations.TabIndex = 241;
            this.uxPrintHospitalInformations.Text = "drucke \'Zusätzliche Informationen\'";
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(24, 111);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(120, 20);
            this.label44.TabIndex = 113;
            this.label44.Text = "Messperson";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(24, 85);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(120, 20);
            this.label42.TabIndex = 113;
            this.label42.Text = "Station";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(24, 59);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(120, 20);
            this.label41.TabIndex = 113;
            this.label41.Text = "Klinik";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(24, 33);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(120, 20);
            this.label40.TabIndex = 113;
            this.label40.Text = "Behandelnder Arzt";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.label39.Location = new System.Drawing.Point(8, 9);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(128, 13);
            this.label39.TabIndex = 40;
            this.label39.Text = "Zusätzliche Informationen";
            // 
            // uxMeasuringPerson
            // 
            this.uxMeasuringPerson.Location = new System.Drawing.Point(144, 112);
            this.uxMeasuringPerson.Name = "uxMeasuringPerson";
            this.uxMeasuringPerson.Size = new System.Drawing.Size(221, 20);
            this.uxMeasuringPerson.TabIndex = 240;
            // 
            // uxHospitalWard
            // 
            this.uxHospitalWard.Location = new System.Drawing.Point(144, 86);
            this.uxHospitalWard.Name = "uxHospitalWard";
            this.uxHospitalWard.Size = new System.Drawing.Size(221, 20);
            this.uxHospitalWard.TabIndex = 230;
            // 
            // groupBox34
            // 
            this.groupBox34.Location = new System.Drawing.Point(16, 9);
            this.groupBox34.Name = "groupBox34";
            this.groupBox34.Size = new System.Drawing.Size(464, 8);
            this.groupBox34.TabIndex = 41;
            this.groupBox34.TabStop = false;
            // 
            // uxHospital
            // 
            this.uxHospital.Location = new System.Drawing.Point(144, 60);
            this.uxHospital.Name = "uxHospital";
            this.uxHospital.Size = new System.Drawing.Size(221, 20);
            this.uxHospital.TabIndex = 220;
            // 
            // uxAttendingDoctor
            // 
            this.uxAttendingDoctor.Location = new System.Drawing.Point(144, 34);
            this.uxAttendingDoctor.Name = "uxAttendingDoctor";
            this.uxAttendingDoctor.Size = new System.Drawing.Size(221, 20);
            this.uxAttendingDoctor.TabIndex = 210;
            // 
            // uxPanelFaktoren
            // 
            this.uxPanelFaktoren.Controls.Add(this.label10);
            this.uxPanelFaktoren.Controls.Add(this.label20);
            this.uxPanelFaktoren.Controls.Add(this.groupBox19);
            this.uxPanelFaktoren.Controls.Add(this.uxCarbsPercent);
            this.uxPanelFaktoren.Controls.Add(this.uxActivityFactor);
            this.uxPanelFaktoren.Controls.Add(this.label19);
            this.uxPanelFaktoren.Location = new System.Drawing.Point(3, 175);
            this.uxPanelFaktoren.Name = "uxPanelFaktoren";
            this.uxPanelFaktoren.Size = new System.Drawing.Size(488, 100);
            this.uxPanelFaktoren.TabIndex = 110;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.label10.Location = new System.Drawing.Point(8, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(49, 13);
            this.label10.TabIndex = 40;
            this.label10.Text = "Faktoren";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(24, 33);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(120, 20);
            this.label20.TabIndex = 107;
            this.label20.Text = "Aktivitätsfaktor";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox19
            // 
            this.groupBox19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox19.Location = new System.Drawing.Point(16, 9);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(464, 8);
            this.groupBox19.TabIndex = 41;
            this.groupBox19.TabStop = false;
            // 
            // uxCarbsPercent
            // 
            this.uxCarbsPercent.Location = new System.Drawing.Point(144, 60);
            this.uxCarbsPercent.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.uxCarbsPercent.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.uxCarbsPercent.Name = "uxCarbsPercent";
            this.uxCarbsPercent.Size = new System.Drawing.Size(72, 20);
            this.uxCarbsPercent.TabIndex = 320;
            this.uxCarbsPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxCarbsPercent.Value = new decimal(new int[] {
            44,
            0,
            0,
            0});
            // 
            // uxActivityFactor
            // 
            this.uxActivityFactor.Location = new System.Drawing.Point(144, 34);
            this.uxActivityFactor.MaxLength = 4;
            this.uxActivityFactor.Name = "uxActivityFactor";
            this.uxActivityFactor.Size = new System.Drawing.Size(72, 20);
            this.uxActivityFactor.TabIndex = 310;
            this.uxActivityFactor.TabStop = false;
            this.uxActivityFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(24, 60);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(120, 20);
            this.label19.TabIndex = 106;
            this.label19.Text = "KH-Energie [%]";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uxImportResourcesDat
            // 
            this.uxImportResourcesDat.Location = new System.Drawing.Point(144, 364);
            this.uxImportResourcesDat.Name = "uxImportResourcesDat";
            this.uxImportResourcesDat.Size = new System.Drawing.Size(224, 23);
            this.uxImportResourcesDat.TabIndex = 111;
            this.uxImportResourcesDat.Text = "Sprachdaten laden";
            this.uxImportResourcesDat.UseVisualStyleBackColor = true;
            this.uxImportResourcesDat.Click += new System.EventHandler(this.uxImportResourcesDat_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 176);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 23);
            this.label3.TabIndex = 38;
            this.label3.Text = "Standort";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uxLocation
            // 
            this.uxLocation.Location = new System.Drawing.Point(144, 176);
            this.uxLocation.Name = "uxLocation";
            this.uxLocation.Size = new System.Drawing.Size(224, 20);
            this.uxLocation.TabIndex = 37;
            // 
            // uxWithoutLogo
            // 
            this.uxWithoutLogo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxWithoutLogo.Location = new System.Drawing.Point(152, 152);
            this.uxWithoutLogo.Name = "uxWithoutLogo";
            this.uxWithoutLogo.Size = new System.Drawing.Size(216, 24);
            this.uxWithoutLogo.TabIndex = 36;
            this.uxWithoutLogo.Text = "ohne Logo";
            // 
            // uiImageReset
            // 
            this.uiImageReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiImageReset.Location = new System.Drawing.Point(376, 152);
            this.uiImageReset.Name = "uiImageReset";
            this.uiImageReset.Size = new System.Drawing.Size(84, 23);
            this.uiImageReset.TabIndex = 32;
            this.uiImageReset.Text = "[IMAGE_Reset]";
            this.uiImageReset.Click += new System.EventHandler(this.uiImageReset_Click);
            // 
            // uiCountry
            // 
            this.uiCountry.Items.AddRange(new object[] {
            "-",
            "A",
            "CH",
            "D",
            "FR"});
            this.uiCountry.Location = new System.Drawing.Point(144, 332);
            this.uiCountry.Name = "uiCountry";
            this.uiCountry.Size = new System.Drawing.Size(56, 21);
            this.uiCountry.Sorted = true;
            this.uiCountry.TabIndex = 22;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(384, 72);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(96, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // uiRepresentation
            // 
            this.uiRepresentation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiRepresentation.Location = new System.Drawing.Point(376, 32);
            this.uiRepresentation.Name = "uiRepresentation";
            this.uiRepresentation.Size = new System.Drawing.Size(112, 20);
            this.uiRepresentation.TabIndex = 31;
            this.uiRepresentation.Text = "Representation";
            this.uiRepresentation.CheckedChanged += new System.EventHandler(this.uiRepresentation_CheckedChanged);
            // 
            // uiLocalizeLabel
            // 
            this.uiLocalizeLabel.AutoSize = true;
            this.uiLocalizeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.uiLocalizeLabel.Location = new System.Drawing.Point(8, 276);
            this.uiLocalizeLabel.Name = "uiLocalizeLabel";
            this.uiLocalizeLabel.Size = new System.Drawing.Size(64, 13);
            this.uiLocalizeLabel.TabIndex = 8;
            this.uiLocalizeLabel.Text = "[LOCALIZE]";
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new System.Drawing.Point(16, 276);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(464, 8);
            this.groupBox5.TabIndex = 9;
            this.groupBox5.TabStop = false;
            // 
            // uiOwnerInfos
            // 
            this.uiOwnerInfos.AutoSize = true;
            this.uiOwnerInfos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.uiOwnerInfos.Location = new System.Drawing.Point(8, 8);
            this.uiOwnerInfos.Name = "uiOwnerInfos";
            this.uiOwnerInfos.Size = new System.Drawing.Size(85, 13);
            this.uiOwnerInfos.TabIndex = 6;
            this.uiOwnerInfos.Text = "[OWER_INFOS]";
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(16, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(464, 8);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            // 
            // uiLanguageLabel
            // 
            this.uiLanguageLabel.Location = new System.Drawing.Point(208, 332);
            this.uiLanguageLabel.Name = "uiLanguageLabel";
            this.uiLanguageLabel.Size = new System.Drawing.Size(120, 23);
            this.uiLanguageLabel.TabIndex = 2;
            this.uiLanguageLabel.Text = "[DEFAULT_LANG]";
            this.uiLanguageLabel.Visible = false;
            // 
            // uiLanguages
            // 
            this.uiLanguages.Location = new System.Drawing.Point(328, 332);
            this.uiLanguages.Name = "uiLanguages";
            this.uiLanguages.Size = new System.Drawing.Size(160, 21);
            this.uiLanguages.Sorted = true;
            this.uiLanguages.TabIndex = 23;
            this.uiLanguages.Visible = false;
            // 
            // uiAddressLabel
            // 
            this.uiAddressLabel.Location = new System.Drawing.Point(24, 32);
            this.uiAddressLabel.Name = "uiAddressLabel";
            this.uiAddressLabel.Size = new System.Drawing.Size(112, 23);
            this.uiAddressLabel.TabIndex = 7;
            this.uiAddressLabel.Text = "[ADDRESS]";
            this.uiAddressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiOwnerLogoLabel
            // 
            this.uiOwnerLogoLabel.Location = new System.Drawing.Point(24, 128);
            this.uiOwnerLogoLabel.Name = "uiOwnerLogoLabel";
            this.uiOwnerLogoLabel.Size = new System.Drawing.Size(112, 23);
            this.uiOwnerLogoLabel.TabIndex = 6;
            this.uiOwnerLogoLabel.Text = "[OWNER_LOGO]";
            this.uiOwnerLogoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiImageLoad
            // 
            this.uiImageLoad.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiImageLoad.Location = new System.Drawing.Point(376, 128);
            this.uiImageLoad.Name = "uiImageLoad";
            this.uiImageLoad.Size = new System.Drawing.Size(84, 23);
            this.uiImageLoad.TabIndex = 16;
            this.uiImageLoad.Text = "[IMAGE_LOAD]";
            this.uiImageLoad.Click += new System.EventHandler(this.uiImageLoad_Click);
            // 
            // uiOwnerLogo
            // 
            this.uiOwnerLogo.Location = new System.Drawing.Point(144, 128);
            this.uiOwnerLogo.Name = "uiOwnerLogo";
            this.uiOwnerLogo.Size = new System.Drawing.Size(224, 20);
            this.uiOwnerLogo.TabIndex = 15;
            // 
            // uiOwner4
            // 
            this.uiOwner4.Location = new System.Drawing.Point(144, 104);
            this.uiOwner4.Name = "uiOwner4";
            this.uiOwner4.Size = new System.Drawing.Size(224, 20);
            this.uiOwner4.TabIndex = 14;
            // 
            // uiOwner3
            // 
            this.uiOwner3.Location = new System.Drawing.Point(144, 80);
            this.uiOwner3.Name = "uiOwner3";
            this.uiOwner3.Size = new System.Drawing.Size(224, 20);
            this.uiOwner3.TabIndex = 13;
            // 
            // uiOwner2
            // 
            this.uiOwner2.Location = new System.Drawing.Point(144, 56);
            this.uiOwner2.Name = "uiOwner2";
            this.uiOwner2.Size = new System.Drawing.Size(224, 20);
            this.uiOwner2.TabIndex = 12;
            // 
            // uiOwner1
            // 
            this.uiOwner1.Location = new System.Drawing.Point(144, 32);
            this.uiOwner1.Name = "uiOwner1";
            this.uiOwner1.Size = new System.Drawing.Size(224, 20);
            this.uiOwner1.TabIndex = 11;
            // 
            // uiPrintLanguageLabel
            // 
            this.uiPrintLanguageLabel.Location = new System.Drawing.Point(24, 300);
            this.uiPrintLanguageLabel.Name = "uiPrintLanguageLabel";
            this.uiPrintLanguageLabel.Size = new System.Drawing.Size(120, 23);
            this.uiPrintLanguageLabel.TabIndex = 2;
            this.uiPrintLanguageLabel.Text = "[DEFAULT_LANG]";
            // 
            // uiPatientLanguages
            // 
            this.uiPatientLanguages.Location = new System.Drawing.Point(144, 300);
            this.uiPatientLanguages.Name = "uiPatientLanguages";
            this.uiPatientLanguages.Size = new System.Drawing.Size(160, 21);
            this.uiPatientLanguages.Sorted = true;
            this.uiPatientLanguages.TabIndex = 21;
            // 
            // uiPostcodeLabel
            // 
            this.uiPostcodeLabel.Location = new System.Drawing.Point(24, 332);
            this.uiPostcodeLabel.Name = "uiPostcodeLabel";
            this.uiPostcodeLabel.Size = new System.Drawing.Size(120, 32);
            this.uiPostcodeLabel.TabIndex = 14;
            this.uiPostcodeLabel.Text = "[POSTCODE_COUNTRY]";
            // 
            // uiPageMisc
            // 
            this.uiPageMisc.AutoScroll = true;
            this.uiPageMisc.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.uiPageMisc.Controls.Add(this.panel9);
            this.uiPageMisc.Controls.Add(this.panel4);
            this.uiPageMisc.Controls.Add(this.uxDefaultCategoryReset);
            this.uiPageMisc.Controls.Add(this.uiPatientReminder);
            this.uiPageMisc.Controls.Add(this.uxChooseCategory);
            this.uiPageMisc.Controls.Add(this.uxDefaultCategory);
            this.uiPageMisc.Controls.Add(this.label9);
            this.uiPageMisc.Controls.Add(this.groupBox16);
            this.uiPageMisc.Controls.Add(this.uiPatientReminderDays);
            this.uiPageMisc.Controls.Add(this.uiPatientReminderSpanLabel);
            this.uiPageMisc.Controls.Add(this.uiPatientReminderSpan);
            this.uiPageMisc.Controls.Add(this.uiPatientReminderLabel);
            this.uiPageMisc.Controls.Add(this.groupBox11);
            this.uiPageMisc.Controls.Add(this.uiReminderSpanLabel);
            this.uiPageMisc.Controls.Add(this.uiReminderSpan);
            this.uiPageMisc.Controls.Add(this.uiReminderLabel);
            this.uiPageMisc.Controls.Add(this.groupBox9);
            this.uiPageMisc.Controls.Add(this.uiReminder);
            this.uiPageMisc.Controls.Add(this.panel5);
            this.uiPageMisc.Location = new System.Drawing.Point(4, 58);
            this.uiPageMisc.Name = "uiPageMisc";
            this.uiPageMisc.Size = new System.Drawing.Size(511, 489);
            this.uiPageMisc.TabIndex = 3;
            this.uiPageMisc.Text = "[MISC]";
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
