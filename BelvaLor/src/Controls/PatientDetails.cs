/*
 * Builds the patient detail view: a search strip with a hidden suggestion list, and a tab control
 * whose pages host the patient data, measurement, spectral and anamnesis child controls. The
 * constructor creates the suggestion box, runs InitializeComponent, then creates the child
 * controls with the shared TALManager instance and wires their data, selection, print and preview
 * events to handlers of this class. Tab pages and toolbar buttons are then removed or hidden
 * according to the configured meter type and the license flags. The order matters: designer fields
 * exist only after InitializeComponent, and the developer-build flag must be set before the title
 * colour is chosen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;

using BelvaLor.Controls;
using BelvaLor.Kernel;
using BelvaLor.Kernel.Settings;
using BelvaLor.Info;
using BelvaLor.Utils;
using BelvaLor.Devices;
using BelvaLor.Devices.Definitions;
using BelvaLor.BaseForms;
using BelvaLor.Licensing;
using BelvaLor.Framework;
using BelvaLor.DataAccess;
using BelvaLor.Definitions;



using BelvaLor.BusinessLogic;

using BelvaLor.Core;
using System.ComponentModel;
using System.Linq;


namespace BelvaLor.Controls
{
    /// <summary>
    /// Stellt die Userinformationen und die Messwerte eines Patienten dar.
    /// </summary>
    public partial class PatientDetails : BaseControl
    {
        /// <summary>
        /// Only this class can assign the patient, because the setter is private.
        /// </summary>
        public PatientInfo Patient { get; private set; }

        /// <summary>
        /// Set only by initDeveloperVersion, and read by getDefaultBackColorForTitle to colour the
        /// search strip.
        /// </summary>
        public bool IsDeveloperVersion { get; private set; }
        /// <summary>
        /// Public read-only view of _inExclusiveMode. Only this class can change it, through the
        /// private setter.
        /// </summary>
        public bool InExclusiveMode
        {
            get { return _inExclusiveMode; }
            private set { _inExclusiveMode = value; }
        }

        private bool _inExclusiveMode = false; //Anzeige im Exklusiv Modus
        /// <summary>
        /// Print-state fields start as false, empty text or null. Nothing in the constructor
        /// changes them.
        /// </summary>
        private bool _printMuliPageDocument = false;
        private bool _isMeasureActive = false;
        private string _multiPageDocumentName = "";
        private BelvaLor.Definitions.ReportTypeEnum _reportToPrint;
        private AnalysisMeasureCollection _analysisMeasureList;
        private AnalysisMeasureFilterInfo _analysisMeasureFilterInfo;
        private MeasureCollection _choosenMeasures;
        private CategoryCollection _selectedCategories;
		private UserInfo userInfo1;
        private UserCalc userCalc1;
        private UserSpectral userSpectralChannel;
        private UserAnamnese _ucAnamnese;
		private System.Windows.Forms.ToolTip uiToolTip;
        private System.Windows.Forms.ToolBar uiToolbar;
        private System.Windows.Forms.ToolBarButton uiTbNew;
        private System.Windows.Forms.ToolBarButton uiTbSave;
        private System.Windows.Forms.ToolBarButton uiTbCancel;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton uiTbNewMeasure;
        private System.Windows.Forms.ToolBarButton uiTbPrint;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList uiToolbarImages;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton uiTbTree;
        private System.Windows.Forms.ToolBarButton uiTbPreview;
        private System.Windows.Forms.ToolBarButton uiTbDelete;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        private System.Windows.Forms.MenuItem uiCtxMeasure;
        private System.Windows.Forms.MenuItem uiCtxData;
        private System.Windows.Forms.PictureBox pictureBox1;
        internal System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        internal System.Drawing.Printing.PrintDocument printDocument1;
        internal System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.ContextMenu ctxMenuPreview;
        private System.Windows.Forms.MenuItem uiCtxDrinkTraining;
        private System.Windows.Forms.MenuItem uiCtxFoodplan;
        private System.Windows.Forms.ContextMenu ctxMenuPrint;
        private System.Windows.Forms.MenuItem uiCtxMeasurePrint;
        private System.Windows.Forms.MenuItem uiCtxDataPrint;
        private System.Windows.Forms.MenuItem uiCtxStatusPrint;
        private System.Windows.Forms.MenuItem uiCtxDrinkTrainingPrint;
        private System.Windows.Forms.MenuItem uiCtxFoodplanPrint;
        private System.Windows.Forms.MenuItem uiCtxLowCarb;
        private System.Windows.Forms.MenuItem uiCtxLowCarbPrint;
        private System.Windows.Forms.MenuItem uiCtxSeperator;
        private System.Windows.Forms.MenuItem uiCtxRALBEVANClassic;
        private System.Windows.Forms.MenuItem uiCtxRALBEVANSteak;
        private System.Windows.Forms.MenuItem uiCtxRALBEVANClassicPrint;
        private System.Windows.Forms.MenuItem uiCtxRALBEVANSteakPrint;
        private System.Windows.Forms.MenuItem uiCtxPHCATPrint;
        private System.Windows.Forms.MenuItem uiCtxPHCAT;
        private System.Windows.Forms.MenuItem uiCtxData5Points;
        private System.Windows.Forms.MenuItem uiCtxProgress;
        private System.Windows.Forms.MenuItem uiCtxProgressPrint;
        private System.Windows.Forms.MenuItem uiCtxData5PointsPrint;
        private System.Windows.Forms.MenuItem uiCtxProgressDiagram;
        private System.Windows.Forms.MenuItem uiCtxProgressDiagramPrint;
        private bool _valuesChanged = false;
        private bool _useLastMeasure = false;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem uiCtxAllProtokolls;
        private System.Windows.Forms.MenuItem uiCtxIrMeasure;
        private System.Windows.Forms.MenuItem uiCtxIrMeasurePrint;
        private System.Windows.Forms.MenuItem uiCtxMeasureList;
        private System.Windows.Forms.MenuItem uiCtxMeasureListPrint;
        private MetabolicInfo _metabolicInfo = null;
		internal System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.MenuItem uiCtxMeasure2;
        private System.Windows.Forms.MenuItem uiCtxMeasurePrint2;
        private System.Windows.Forms.MenuItem uiCtxDialyse;
        private System.Windows.Forms.MenuItem uiCtxDialysePrint;
        private System.Windows.Forms.MenuItem uiCtxGroupMeasure;
        private System.Windows.Forms.MenuItem uiCtxGroupData;
        private System.Windows.Forms.MenuItem uiCtxGroupBarProgress;
        private System.Windows.Forms.MenuItem uiCtxGroupMeasurePrint;
        private System.Windows.Forms.MenuItem uiCtxGroupDataPrint;
        private System.Windows.Forms.MenuItem uiCtxGroupBarProgressPrint;
        private System.Windows.Forms.MenuItem uiCtxGroupSeperatorPrint;
        private System.Windows.Forms.MenuItem uiCtxGroupSeperator;
        private System.Windows.Forms.MenuItem uxCtxPrdMeasure;
        private System.Windows.Forms.MenuItem uxCtxPrdMeasurePrint;
        private System.Windows.Forms.MenuItem uiCtxPrdSeperator;
        private System.Windows.Forms.MenuItem uiCtxPrdSeperatorPrint;
        private CategoryInfo _currentCategory;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        /// <summary>
        /// The page counter starts at 1, not 0.
        /// </summary>
        private int _pageCount = 1;
        private bool _showPatientData = false;
        private System.Windows.Forms.ToolBarButton uxTbNewMeasure;
        private System.Windows.Forms.ContextMenu ctxNewMeasure;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.ToolBarButton uxTbAnamnese;
        private System.Windows.Forms.MenuItem uiCtxBalanceReport;
        private System.Windows.Forms.MenuItem uiCtxFirstInfo;
        private System.Windows.Forms.MenuItem uiCtxFirstInfoPrint;
        private System.Windows.Forms.MenuItem uiCtxResultReport;
        private System.Windows.Forms.MenuItem uiCtxResultReportPrint;
        private System.Windows.Forms.MenuItem uiCtxGeriatricSummaryReport;
        private System.Windows.Forms.MenuItem uiCtxGeriatricSummaryReportPrint;
        private System.Windows.Forms.MenuItem uiCtxGeriatricProgressReport;
        private System.Windows.Forms.MenuItem uiCtxGeriatricProgressReportPrint;
        private System.Windows.Forms.MenuItem uiCtxSegmentalReport;
        private System.Windows.Forms.MenuItem uiCtxSegmentalReportPrint;
        private System.Windows.Forms.MenuItem uiCtxStatus;
        private System.Windows.Forms.MenuItem uxCtxMsProgress;
        private System.Windows.Forms.MenuItem uiCtxBalanceReportPrint;
        private System.Windows.Forms.MenuItem uxCtxMsProgressPrint;
        private System.Windows.Forms.MenuItem uxCtxDiaMedalProgress;
        private System.Windows.Forms.MenuItem uiCtxSeperatorPrint;
        private System.Windows.Forms.MenuItem uxCtxDiaMedalProgressPrint;
        private System.Windows.Forms.MenuItem uxCtxDiaMedalOpenOrdersPrint;
        private System.Windows.Forms.MenuItem uxCtxDiaMedalAllOrdersPrint;
        private System.Windows.Forms.MenuItem uxCtxDiaMedalAllOrders;
        private System.Windows.Forms.MenuItem uxCtxDiaMedalOpenOrders;
        private System.Windows.Forms.MenuItem uxCtxEdemaCheck;
        private System.Windows.Forms.MenuItem uxCtxEdemaCheckPrint;
        private System.Windows.Forms.MenuItem uxCtxNomogramComparsion;
        private System.Windows.Forms.MenuItem uxCtxNomogramComparsionPrint;
        private System.Windows.Forms.ToolStrip toolStrip1;
         private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripTextBox searchBox;
        /// <summary>
        /// Not created by InitializeComponent: the constructor builds and configures this list box
        /// by hand and adds it to Controls first.
        /// </summary>
        private ExtendedListBox _suggestionsBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.TextBox uxSearchCount;
        private System.Windows.Forms.ToolStripButton uxtsFolder;
        private System.Windows.Forms.MenuItem uiCtxProgressDiagram2Print;
        private System.Windows.Forms.MenuItem uiCtxBarProgressPrint;
        private System.Windows.Forms.MenuItem uiCtxBarProgress2Print;
        private System.Windows.Forms.MenuItem uiCtxProgressDiagram2;
        private System.Windows.Forms.MenuItem uiCtxBarProgress;
        private System.Windows.Forms.MenuItem uiCtxBarProgress2;
        private System.Windows.Forms.MenuItem uxCtxBiaBerichtPrint;
        private System.Windows.Forms.MenuItem uxCtxBiaBericht;
        private System.Windows.Forms.MenuItem uxCtxPflege;
        private System.Windows.Forms.MenuItem uxCtxPflegePrint;
        private System.Windows.Forms.ToolBarButton uiTbGdtHl7;
        private System.Windows.Forms.ToolBarButton uiTbQrCode;
        private TabPage uxPageAnamnese;
        private TabPage uxPageSpectral;
        private TabPage uiMessurement;
        private TabPage uiPatientData;
        private TabControl tabControl1;
        private System.Windows.Forms.ToolBarButton uxTbGdtExport;
   

        /// <summary>
        /// Needs the TALManager instance, which it stores and passes to the suggestion box and to
        /// each of the four child controls it creates.
        /// </summary>
        public PatientDetails(TALManager.CTALManager talm)
		{
            // Stored before anything else because the ExtendedListBox and every child control
            // built below take it in their constructors.
            _talm = talm;

            // The suggestion list starts hidden, with owner-drawn fixed-height rows in alternating
            // AliceBlue. It is 600 by 454 pixels at (44, 37), so it covers most of the control
            // when it is shown.
            _suggestionsBox = new ExtendedListBox(_talm);
            _suggestionsBox.AlternatingColor = Color.AliceBlue;
            _suggestionsBox.DrawMode = DrawMode.OwnerDrawFixed;
            _suggestionsBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _suggestionsBox.FormattingEnabled = true;
            _suggestionsBox.ItemHeight = 18;
            _suggestionsBox.Location = new System.Drawing.Point(44, 37);
            _suggestionsBox.Name = "_suggestionsBox";
            _suggestionsBox.Size = new System.Drawing.Size(600, 454);
            _suggestionsBox.TabIndex = 0;
            _suggestionsBox.Visible = false;
            // Click, KeyDown and Leave give three ways to act on or close the suggestion list:
            // pick with the mouse, use the keyboard, or move focus away.
            _suggestionsBox.Click += new EventHandler(_suggestionsBox_Click);
            _suggestionsBox.KeyDown += new KeyEventHandler(this.suggestionsBox_KeyDown);
            this._suggestionsBox.Leave += new EventHandler(_suggestionsBox_Leave);

            // Adding it before InitializeComponent puts it at index 0 of Controls, the front of
            // the z-order. It therefore overlays the designer's controls when it becomes visible.
            this.Controls.Add(_suggestionsBox);

            // Must come after the suggestion box and before any use of toolStrip1, searchBox, the
            // tab pages or the image lists, all of which it creates.
            InitializeComponent();
            // Has to run before the next line, because getDefaultBackColorForTitle reads
            // IsDeveloperVersion.
            this.initDeveloperVersion();

            toolStrip1.BackColor = this.getDefaultBackColorForTitle();
            BelvaLor.BusinessLogic.Controller.CacheController.ReloadCache();
            // Focus events are hooked on the inner TextBox of the ToolStripTextBox, since that is
            // the control that actually receives keyboard focus.
            searchBox.TextBox.GotFocus += new EventHandler(TextBox_GotFocus);
            searchBox.TextBox.LostFocus += new EventHandler(TextBox_LostFocus);
            
			// Each child control gets the same TALManager instance. They are added to their tab
			// pages before their layout properties are set.
			userInfo1 = new UserInfo(_talm);
            userCalc1 = new UserCalc(_talm);
            userSpectralChannel = new UserSpectral(_talm);
            _ucAnamnese = new UserAnamnese(_talm);
            _ucAnamnese.Dock = System.Windows.Forms.DockStyle.Fill;
            uiPatientData.Controls.Add(userInfo1);
            uiMessurement.Controls.Add(userCalc1);
            uxPageSpectral.Controls.Add(userSpectralChannel);
            uxPageAnamnese.Controls.Add(_ucAnamnese);            
            userInfo1.BackColor = System.Drawing.SystemColors.Control;
            userInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            userInfo1.Location = new System.Drawing.Point(0, 0);
            userInfo1.Name = "userInfo1";
            userInfo1.Size = new System.Drawing.Size(544, 376);
            userInfo1.TabIndex = 0;
			// Both userInfo1 and userCalc1 route SelectTreeEvent to the same OnSelectTreeEvent
			// handler, so tree selection behaves the same from either page.
			userInfo1.SelectTreeEvent += new EventHandler(OnSelectTreeEvent);
            userInfo1.PatientSaveClickEvent += new PatientSavedEventHandler(userInfo1_PatientSaveClickEvent);
            userCalc1.BackColor = System.Drawing.SystemColors.ControlLight;
            userCalc1.Dock = System.Windows.Forms.DockStyle.Fill;
            userCalc1.Location = new System.Drawing.Point(0, 0);
            userCalc1.Name = "userCalc1";
            userCalc1.Size = new System.Drawing.Size(544, 376);
            userCalc1.TabIndex = 0;
			userCalc1.SelectTreeEvent += new EventHandler(OnSelectTreeEvent);
            userSpectralChannel.BackColor = System.Drawing.SystemColors.ControlLight;
            userSpectralChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            userSpectralChannel.Location = new System.Drawing.Point(0, 0);
            userSpectralChannel.Name = "userSpectralChannel";
            // userSpectralChannel gets colours, docking and a name here but no size or tab index.
            // Docking with Fill sizes it to its page.
            userCalc1.Visible = true;
            
            // Runs after the child controls are placed on their pages. A removed page takes its
            // hosted control with it, while the fields still refer to those controls.
            removeUnusedPages();
            userInfo1.OnDataChanged += new EventHandler(userInfo1_OnDataChanged);
            userInfo1.OnPatientPrimaryAttributesChangedEvent += new EventHandler(userInfo1_OnPatientPrimaryAttributesChangedEvent);
            userCalc1.OnMeasureChange += new MeasureEventHandler(userCalc1_OnMeasureChange);
            userCalc1.OnBia2MouseMoved += new BiaMouseEventHandler(userCalc1_OnBia2MouseMoved);
            // Bitmap(Type, string) loads the embedded resource from the namespace of MForm.
            // AddStrip cuts the strip into images of the list's ImageSize width, so the strip
            // height must match that ImageSize.
            imageList1.Images.AddStrip(new Bitmap(typeof(MForm), "Images.ImageList16.png"));

            // The measurement page raises print and preview requests for CRD output, and the
            // anamnesis page does the same for metabolic output. This control handles the actual
            // printing for all of them.
            userCalc1.OnPrintCrdEvent += new PrintCRDEventHandler(userCalc1_OnPrintCrdEvent);
            userCalc1.OnPreviewCrdEvent += new PrintCRDEventHandler(userCalc1_OnPreviewCrdEvent);
            userSpectralChannel.OnPreview += new BelvaLor.Definitions.SpectralEvent(userSpectralChannel_OnPreview);
            _ucAnamnese.OnPrintPreviewMetabolicEvent += new PrintMetabolicEventHandler(_ucAnamnese_OnPrintPreviewMetabolicEvent);
            _ucAnamnese.OnPrintMetabolicEvent += new PrintMetabolicEventHandler(_ucAnamnese_OnPrintMetabolicEvent);

            // The patient data page is shown first, whatever page the designer selected.
            tabControl1.SelectedTab = uiPatientData;

            // Prompt text with a leading space, built from two localised labels. For example,
            // labels "Name" and "Vorname" give " Name, Vorname".
            searchBox.Text = string.Format(" {0}, {1}", getText("Lastname"), getText("Firstname"));

            // Both GDT/HL7 buttons are hidden only when none of the three import licenses is
            // present. If any one of them is licensed, their visibility is left as
            // InitializeComponent set it.
            if (!LicenseController.Licenser.IsGdt && !LicenseController.Licenser.IsHL7 && !LicenseController.Licenser.IsAppImport)
            {
                uiTbGdtHl7.Visible = false;
                uxTbGdtExport.Visible = false;
            }

            // Unlike the GDT buttons, the QR code button is set in both directions, shown or
            // hidden, directly from the license flag.
            uiTbQrCode.Visible = LicenseController.Licenser.IsQrCode;

            // Called last, once every child control exists and all event handlers are attached.
            addMeasureRequest(0, 0);
        }

        private void initDeveloperVersion()
        {
            var versionInfo = Assembly.GetExecutingAssembly().GetName().Version;
            if (1 == versionInfo.Revision)
            {
                IsDeveloperVersion = true;
            }
        }

        /// <summary>
        /// Returns light blue (151, 197, 245) for normal builds and plain red for developer builds,
        /// so a developer build stands out at a glance in the search strip.
        /// </summary>
        private Color getDefaultBackColorForTitle()
        {
            var titleBackColor = Color.FromArgb(151, 197, 245);
            if (IsDeveloperVersion)
            {
                titleBackColor = Color.Red;
            }
            return titleBackColor;
        }

        /// <summary>
        /// Starts true. Nothing in the constructor changes it.
        /// </summary>
        private bool _resetChoosenMeasures = true;

        /// <summary>
        /// Collects the pages that are not supported and removes them in one call. Neither, one or
        /// both pages may go, and removeTabPages receives an empty array when both stay. The
        /// spectral page goes when the meter type in the settings, converted to DevicesEnum, cannot
        /// handle spectral data. The anamnesis page goes when the IsVelsaNo2 license flag is not
        /// set.
        /// </summary>
        private void removeUnusedPages() {
            List<TabPage> removeTabs = new List<TabPage>();
            if (!MeterController.CanHandleSpectral(SettingsControler.Instance.Settings.MeterType.ToEnum<DevicesEnum>()))
                removeTabs.Add(uxPageSpectral);

            if (!LicenseController.Licenser.IsVelsaNo2)
                removeTabs.Add(uxPageAnamnese);

            removeTabPages(removeTabs.ToArray());
        }
        

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose (disposing is true), not
			// from the finalizer path. base.Dispose runs in both cases.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
    }
}
