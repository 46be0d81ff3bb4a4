/*
 * Builds the measurement and analysis panel of a patient screen, made of tab pages for measurement
 * values, nomograms, compartment views, several ellipse diagrams, trend, target weight and
 * comparison views. The constructor runs the designer setup first, then creates the child controls
 * that are built by hand and places them on their tab pages and containers. It also shows or hides
 * rows of values depending on the current license and subscribes to events from the nomogram and
 * the analysis control. Only after all of this does it mark the control as initialized, call
 * init() and select the measurement tab. The public properties pass through state held by the list
 * view, a toolbar button and the comparison control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.Info;
using BelvaLor.Info.Classes;
using BelvaLor.BaseForms;
using BelvaLor.Framework;
using BelvaLor.MVC.Usecases;
using System.Linq;
using ControlLibrary;

using TALManager;
using BelvaLor.Controls.Xrd; 

namespace BelvaLor.Controls
{
    public sealed partial class UserCalc : BaseControl
    {
        #region fields

        /// <summary>
        /// Ellipse diagram placed in the left panel of the PRD split container; it is created in
        /// the constructor with license-dependent arguments rather than by the designer.
        /// </summary>
        private RDControl uxPRDEllipses;

        private RDControl uxGRDEllipses;

        /// <summary>
        /// Detail diagrams hosted directly on their own tab pages, filling them; both are created
        /// in the constructor.
        /// </summary>
        private RDControl uxHFDetail;

        private RDControl uxFFDetail;

        private Splitter splitter1;
        private ColumnHeader columnHeader1;
        private ImageList imageList1;

        private IContainer components;
        private ListView viewMessung;
        private ToolTip toolTip1;
        private Nomogram nomogram2;
        private UcTCM ucTCM1;
        private UcTCM uiReferenceTCM;
        private TabPage uiPageTargetWeight;

        private TabPage uiPageNomogramm;
        private TabPage uiPageKompartiment;
        private Panel uiMeasurePanel;
        private TabPage uiPageMeasure;
        private Nomogram nomogram1;
        private Panel uiPanelBars;
        private Label uiPaLabel;
        private Label uiBmrLabel;
        private StatBar uiEcwBar;
        private StatBar uiFmBar;
        private StatBar uiBcmBar;
        private StatBar uiWeightBar;
        private Label uiTbwLabel;
        private Label uiHydrationFfmLabel;
        private Label uiEcwLabel;
        private Label uiBcmLabel;
        private Label uiFmLabel;
        private Label uiWeightLabel;
        private Label uiAgeLabel;
        private Panel uiPanelBia;
        private Label uiBmiLabel;
        private Label uxFfmFmText;
        private Label uiMeasureSessionLabel;
        private TextBox uiFfmText;
        private TextBox uiHydrationFfmText;
        private TextBox uiWeightText;
        private TextBox uiFmText;
        private TextBox uiBcmText;
        private TextBox uiPaText;
        private TextBox uiEcwText;
        private TextBox uxFfmFmValue;
        private TextBox uiTbwText;
        private TextBox uiBmrText;
        private Panel panel1;
        private Splitter splitter2;
        private Label uiBiaDesc;
        private Label uiNomogramLabel;
        private Panel panel2;
        private Panel uiBellylengthColors;
        public ComboBox uxSessions;
        private ContextMenu ctxMeasure;
        private ContextMenu ctxMeasureMenu;
        private MenuItem uiCtxUp;
        private MenuItem uiCtxDown;
        private bool _isInitialized = false;
        private StatBar uiFFMFMBar;
        private Label uiFFMFMLabel;
        private TextBox uiFFMFMText;
        private MenuItem uiCtxEdit;
        private MenuItem menuItem1;
        private Label uiFfmLabel;
        public ComboBox uiDialysisStatus;
        private Label uiDialyseLabel;
        private TabPage uxPageGRD;
        private TabPage uxPagePRD;
        private TabPage uxPageHFDetail;
        private TabPage uxPageFFDetail;
        private TabPage uxPageCRD;
        private Nomogram uxCRD;
        private Label uxCRDMeasureCount;
        private CrdAnalysisControl _crdAnalysisControl1;
        private TrackControl trackControl1;
        private TextBox uxRFactorText;
        private Label uxRFactorLabel;
        private StatBar uxRFactorBar;
        private Label uxCrdeCount;
        private Label uxCrdeMean;
        private Panel uxCrdeInfos2;
        private Label uxCrdeInfos;
        private Label uxReaktanzInvalid;
        private Label uxStdDev;
        private Label uxCRDMeanStdDev;
        private PropertyGrid propertyGrid1;
        private Label uxSex;
        private Label uxAge;
        private Label uxHeight;
        private Label uxBcm;
        private Label uxFm;
        private StatBar uxHydrFactorBar;
        private Label uxHydrFactorLabel;
        private TextBox uxHydrFactorText;
        private TabPage uxPageSegmental;
        private Label uxFmLabel;
        private Label uxStdDevLabel;
        private Label uxCrdeCountLabel;
        private Label uxCrdeMeanLabel;
        private Label uxSexLabel;
        private Label uxAgeLabel;
        private Label uxHeightLabel;
        private Label uxBcmLabel;
        private Label uxBmi;
        private Label uxBmiLabel;
        private TextBox uiBmiText;
        /// <summary>
        /// Starts as null; it is not assigned anywhere in the code shown here.
        /// </summary>
        private BelvaLor.Info.PatientInfo _patientInfo = null;
        private TabControl tabControl1;
        private TabPage uxPageBmiPercentile;
        private ControlLibrary.Chart.ChartControl2 uxBmiPercentile;
        private Label label6;
        private Label uxRXcGraph;
        private TabPage uxPageTrend;
        /// <summary>
        /// Index of the list item last selected in the measurement list; it starts at the first
        /// item.
        /// </summary>
        private int _lastSelectedViewItem = 0;
        /// <summary>
        /// Readonly but still replaced in the constructor with the localized description text,
        /// since readonly fields may be assigned there.
        /// </summary>
        private readonly string C_PICCOLLI_TEXT = string.Empty;
        private readonly string C_PICCOLLI_CHILD_TEXT = "Piccoli A, De Palo T, et al. Normal values of the bioelectrical\nimpedance vector in childhood and puperty. Nutrition 2000; 16: 417-424.";
        /// <summary>
        /// GRD and PRD each get their own controller instance, so state held by one cannot leak
        /// into the other.
        /// </summary>
        private BelvaLor.Controler.DialysisControler _grdControler = new BelvaLor.Controler.DialysisControler();
        private BelvaLor.Controler.DialysisControler _prdControler = new BelvaLor.Controler.DialysisControler();
        /// <summary>
        /// Last measure this control handled; it starts as null.
        /// </summary>
        BelvaLor.Info.MeasureInfo _lastMeasure = null;
        UsecaseLoadSegmental _ucSegmental = null;
        UsecaseLoadSegmentalEdema _ucSegmentalEdema = null;
        #endregion
        public MeasureInfo SelectedMeasure
        {
            get
            {
                // When nothing is selected the collection is empty and the getter falls through to
                // null.
                ListView.SelectedListViewItemCollection viewMeasures = viewMessung.SelectedItems;
                if (0 < viewMeasures.Count)
                {
                    // With several items selected only the first counts, and the as cast yields
                    // null when that item's Tag is not a MeasureInfo, so callers must handle null
                    // in either case.
                    return viewMeasures[0].Tag as MeasureInfo;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the checked state of the GRD toolbar toggle at the moment of the call; nothing is
        /// cached.
        /// </summary>
        public bool ShowPatientDataInGrd
        {
            get { return uxTbGrdShowMeasure.Checked; }
        }

        /// <summary>
        /// Passes through to the comparison control, which the constructor creates after
        /// InitializeComponent, so reading this during InitializeComponent would fail.
        /// </summary>
        public List<NomogramFileInfo> LoadedNomograms
        {
            get { return xrdComparsion1.LoadedNomograms; }
        }

        /// <summary>
        /// Returns the comparison control's own list, so changes made by a caller are seen by that
        /// control.
        /// </summary>
        public List<XrdFilterItemControl> FilterControls
        {
            get { return xrdComparsion1.FilterControls; }
        }

        private PictureBox uxMeasureStatus;

        /// <summary>
        /// Trend loader; it starts as null.
        /// </summary>
        private UsecaseLoadTrend _ucTrend = null;
        private ToolStrip toolStrip1;
        private ToolStripButton uxTbPrdLoad;
        private ToolStripButton uxTbPrdSave;
        private ToolStripButton uxTbPrdReset;
        private SplitContainer uxPrdContainer;
        private ToolStrip toolStrip2;
        private ToolStripButton uxTbGrdLoad;
        private ToolStripButton uxTbGrdSave;
        private ToolStripButton uxTbGrdReset;
        private ToolStripButton uxTbGrdShowPoints;
        private ToolStripComboBox uxTbGrdAnalysisGroups;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel1;
        private Panel uxGrdPanel;
        private ToolStrip toolStrip3;
        private ToolStripButton uxTbCrdLoad;
        private ToolStripButton uxTbCrdSave;
        private ToolStripButton uxTbCrdReset;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton uxTbCrdPreview;
        private SplitContainer uxCrdContainer;
        private TabPage uxPageXrdComparsion;
        private XrdComparsion xrdComparsion1;
        private ToolStripButton uxTbCrdShowMeasure;
        private ToolStripButton uxTbGrdShowMeasure;
        private TextBox uxNotiz;
        private Label uxNotizeLbl;
        private Label uxHintNormalRange;
        private TextBox uxVariableText;
        private StatBar uxVariableBar;
        private Label uxVariableLabel;
        private Label uiBiaInfo;
        private TextBox uxVariableText2;
        private StatBar uxVariableBar2;
        private Label uxVariableLabel2;
        private TabPage uiPageMultiMeasure;
        private UserMultiMeasure userMultiMeasure1;
        private TabPage uxPageQrCode;
        private PictureBox uxQrCode;
        private TrackBar trackBar1;
        private Label label1;
        private RangeBar rangeBar1;
        private RangeBar uxPaBar;
        TargetWeightControl _ucTargetWeightControl;
        /// <summary>
        /// Starts as false because bool fields default to false; it is not set in the constructor.
        /// </summary>
        private bool _isSmilieSettingLoaded;

        /// <summary>
        /// Current and previous analysis category; both start as null.
        /// </summary>
        private CategoryInfo _analysisCategory = null;
        private CategoryInfo _lastAnalysisCategory = null;
        private MeasureCollection _grdMeasures;
        private NomogramFileInfo _prdLoadedNomogram;
        private NomogramFileInfo _grdLoadedNomogram;
        NomogramFileInfo _crdLoadedNomogram = null;
        AnalysisMeasureCollection _crdAnalysisMeasures = null;
        private SubNomogram _crdSubNomogram;
        private bool _isTabControl1InUpdate;

        /// <summary>
        /// The same talm instance is passed to every child control built here, so all of them share
        /// one text and translation source.
        /// </summary>
        public UserCalc(TALManager.CTALManager talm)
        {
            _talm = talm;
            // Must run before the lines below, because they use designer-created pages, panels and
            // labels such as uiPageKompartiment and uiPanelBia.
            InitializeComponent();
            

            // Replaces the empty default with the text looked up under the BiaDescription key.
            C_PICCOLLI_TEXT = getText("BiaDescription");

            // The two compartment views are created here rather than by the designer and both go
            // onto the compartment tab; their positions and sizes are set further down.
            uiReferenceTCM = new UcTCM(_talm);
            ucTCM1 = new UcTCM(_talm);
            uiPageKompartiment.Controls.Add(uiReferenceTCM);
            uiPageKompartiment.Controls.Add(ucTCM1);

            // Fills the comparison tab through Dock.Fill, so the fixed location and size set next
            // only serve as starting values.
            xrdComparsion1 = new XrdComparsion(_talm);
            uxPageXrdComparsion.Controls.Add(xrdComparsion1);
            xrdComparsion1.Dock = DockStyle.Fill;
            xrdComparsion1.Location = new Point(3, 3);
            xrdComparsion1.Name = "xrdComparsion1";
            xrdComparsion1.Size = new Size(818, 424);
            xrdComparsion1.TabIndex = 0;
            
            // A stored BIA panel width of 0 means no width has been saved, and the panel then
            // takes 40 percent of the measurement page width. Example: a page 700 wide gives 700 ×
            // 0.4 = 280, and a page 701 wide gives 280.4, which the int cast truncates to 280.
            double biawidth = BelvaLor.Kernel.Settings.SettingsControler.Instance.Settings.BiaWidth;
            if (0 == biawidth)
            {
                biawidth = uiPageMeasure.Width;
                biawidth = (int)(biawidth * 0.4);
            }
            uiPanelBia.Width = (int)biawidth;
            // The measurement panel height comes straight from the settings, with no fallback for
            // zero.
            uiMeasurePanel.Height = Kernel.Settings.SettingsControler.Instance.Settings.MeasureHeight;
            // uiReferenceTCM
            this.uiReferenceTCM.BackColor = System.Drawing.SystemColors.Control;
            this.uiReferenceTCM.Bcm = 0D;
            this.uiReferenceTCM.Ecm = 0D;
            this.uiReferenceTCM.EcmDivBcm = 0D;
            this.uiReferenceTCM.Fm = 0D;
            this.uiReferenceTCM.Location = new System.Drawing.Point(296, 8);
            this.uiReferenceTCM.Name = "uiReferenceTCM";
            this.uiReferenceTCM.Size = new System.Drawing.Size(264, 352);
            this.uiReferenceTCM.TabIndex = 2;
            // ucTCM1
            this.ucTCM1.BackColor = System.Drawing.SystemColors.Control;
            this.ucTCM1.Bcm = 0D;
            this.ucTCM1.Ecm = 0D;
            this.ucTCM1.EcmDivBcm = 0D;
            this.ucTCM1.Fm = 0D;
            this.ucTCM1.Location = new Point(8, 8);
            this.ucTCM1.Name = "ucTCM1";
            this.ucTCM1.Size = new Size(280, 352);
            this.ucTCM1.TabIndex = 1;

            // FFM/FM
            if (Licensing.LicenseController.Licenser.IsVelsaNo)
            {
                uiFFMFMLabel.Visible = true;
                uiFFMFMText.Visible = true;
                uiFFMFMBar.Visible = true;
            }
            else
            {
                uiFFMFMLabel.Visible = false;
                uiFFMFMText.Visible = false;
                uiFFMFMBar.Visible = false;
            }

            // The R factor row appears for Calnevia, CalneviaDialyse, VelsaNo2 and Geriatric
            // licenses. The hydration factor row is hidden in both branches, so no license type
            // shows it from here.
            if (BelvaLor.Licensing.LicenseTypeEnum.Calnevia == Licensing.LicenseController.Licenser.LicenseData.LicenseType
                || BelvaLor.Licensing.LicenseTypeEnum.CalneviaDialyse == Licensing.LicenseController.Licenser.LicenseData.LicenseType
                || Licensing.LicenseController.Licenser.IsVelsaNo2
                || Licensing.LicenseController.Licenser.IsGeriatric)
            {
                // The chained assignment gives all three controls of a row the same Visible value
                // in one statement.
                uxRFactorLabel.Visible = uxRFactorText.Visible = uxRFactorBar.Visible = true;
                uxHydrFactorLabel.Visible = uxHydrFactorText.Visible = uxHydrFactorBar.Visible = false;
            }
            else
            {
                uxRFactorLabel.Visible = uxRFactorText.Visible = uxRFactorBar.Visible = false;
                uxHydrFactorLabel.Visible = uxHydrFactorText.Visible = uxHydrFactorBar.Visible = false;
            }

            // Clears the measurement list and sets up the bars, text boxes and reference header;
            // any failure in these steps is rethrown as a new exception.
            try
            {
                viewMessung.Clear();
                this.InitBars();
                this.initTextBoxes();
                uiReferenceTCM.HeaderText = getText("PatientCalc", "REFERENCE_VALUE");
            }
            catch (Exception e)
            {
                // The new exception carries the original only as text in its message, built from
                // the original's ToString, which includes the stack trace.
                throw new Exception("call initMesGrid() :" + e);
            }
            // Mouse movement over the second nomogram is sent to nomogram2_MouseMove.
            nomogram2.OnBiaMouseMoved += new BelvaLor.Kernel.BiaMouseEventHandler(nomogram2_MouseMove);
            //RD Diagramme
            uxPRDEllipses = new RDControl(_talm, Licensing.LicenseController.Licenser.IsCalneviaDialyse, false);            
            uxGRDEllipses = new RDControl(_talm);
            uxHFDetail = new RDControl(_talm);
            uxFFDetail = new RDControl(_talm, false, true);
            _crdAnalysisControl1 = new CrdAnalysisControl(_talm);
            // uxPRDEllipses
            this.uxPRDEllipses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxPRDEllipses.Location = new System.Drawing.Point(0, 0);
            this.uxPRDEllipses.Name = "uxPRDEllipses";
            this.uxPRDEllipses.Size = new System.Drawing.Size(496, 344);
            this.uxPRDEllipses.TabIndex = 0;
            // uxGRDEllipses
            this.uxGRDEllipses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxGRDEllipses.Location = new System.Drawing.Point(0, 0);
            this.uxGRDEllipses.Name = "uxGRDEllipses";
            this.uxGRDEllipses.Size = new System.Drawing.Size(496, 344);
            this.uxGRDEllipses.TabIndex = 0;
            // The GRD diagram is drawn without its own header and zoom controls.
            this.uxGRDEllipses.ShowHeader = false;
            this.uxGRDEllipses.ShowZoom = false;
            // uxHFDetail
            this.uxHFDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxHFDetail.Location = new System.Drawing.Point(0, 0);
            this.uxHFDetail.Name = "uxHFDetail";
            this.uxHFDetail.Size = new System.Drawing.Size(496, 344);
            this.uxHFDetail.TabIndex = 0;
            // uxFFDetail
            this.uxFFDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxFFDetail.Location = new System.Drawing.Point(0, 0);
            this.uxFFDetail.Name = "uxFFDetail";
            this.uxFFDetail.Size = new System.Drawing.Size(496, 344);
            this.uxFFDetail.TabIndex = 0;

            // The analysis control keeps a fixed size and is not docked, unlike the ellipse
            // diagrams.
            this._crdAnalysisControl1.Location = new System.Drawing.Point(0, 0);
            this._crdAnalysisControl1.Name = "_crdAnalysisControl1";
            this._crdAnalysisControl1.Size = new System.Drawing.Size(372, 372);
            this._crdAnalysisControl1.TabIndex = 2;
            
            // Each diagram is added to its host only after its properties are set, so it is laid
            // out once with its final dock and size.
            uxGrdPanel.Controls.Add(uxGRDEllipses);
            uxPrdContainer.Panel1.Controls.Add(uxPRDEllipses);
            uxPageHFDetail.Controls.Add(uxHFDetail);
            uxPageFFDetail.Controls.Add(uxFFDetail);
            uxCrdContainer.Panel2.Controls.Add(_crdAnalysisControl1);

            // The target weight view fills its tab page and shares the same talm instance.
            _ucTargetWeightControl = new TargetWeightControl(_talm);
            _ucTargetWeightControl.Dock = System.Windows.Forms.DockStyle.Fill;
            uiPageTargetWeight.Controls.Add(_ucTargetWeightControl);
            // Refresh, export and show-points clicks on the analysis control are handled by
            // methods of this class.
            _crdAnalysisControl1.OnRefreshClicked += new EventHandler(crdAnalysisControl1_OnRefreshClicked);
            _crdAnalysisControl1.OnExportClickedEvent += new EventHandler(crdAnanlysisControl1_OnExportClickedEvent);
            _crdAnalysisControl1.OnShowPointsClickedEvent += new EventHandler(_crdAnalysisControl1_OnShowPointsClickedEvent);
            // Set before init() is called, so anything reached from init that checks this flag
            // already sees the control as initialized.
            _isInitialized = true;
            init();
            // Selecting the measurement tab last makes it the page shown first, whatever tab the
            // designer left selected.
            tabControl1.SelectedTab = uiPageMeasure;
            // Calls the resize handler directly with empty arguments, so its layout logic runs
            // once during construction without waiting for a real resize event.
            uiPageMeasure_Resize(this, new EventArgs());
        }

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; components is null when the designer
            // added nothing to it, and the check avoids a null dereference.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always called, so the base control releases its own resources even when disposing is
            // false.
            base.Dispose(disposing);
        }

        #endregion
    }
}
