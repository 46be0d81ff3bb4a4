/*
 * A Windows Forms user control for entering a new measurement for a patient. It holds the form's
 * controls for the resistance pairs, body values, target weight, care factors and calculated
 * results, plus the state for the measurement being edited. The constructor stores the manager,
 * builds the controls, marks the edit state as New with no current measure and then calls Init.
 * Properties pass the patient, session and print flag out, and push weight and doctor values into
 * text boxes. The control raises events for OK and cancel. Dispose releases the icon image, the
 * meter form and the designer components.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.Forms;
using BelvaLor.Info;
using ControlLibrary;
using TALManager;

namespace BelvaLor.Controls.NewMeasureControls
{
    public partial class BaseNewMeasureControl : BaseSimpleControl, INewMeasureControl
    {
        /// <summary>
        /// Designer-created controls, built by InitializeComponent. The protected ones are
        /// reachable from derived measure controls so they can reuse or rearrange the groups and
        /// inputs.
        /// </summary>
        private Button uxCancel;
        private Button uxCheckMeter;
        private Button uxSave;
        private Label uxMessage;
        private Button uxPrintAndSave;
        private Label uiXcLabel;
        private Label uiRzLabel;
        private TextBox uxXc;
        private TextBox uxRz;
        private TextBox uxXcFootFoot;
        private TextBox uxRzFootFoot;
        private Label uiFootLabel;
        private Label uiHandLabel;
        private Label uiActualSessionLabel;
        private Label uiDateTimeLabel;
        private Label uiBMILabel;
        private Label uiSizeLabel;
        private Label uiWeightLabel;
        private IContainer components;
        protected DateTimePicker uxDateTime;
        protected TextBox uxBellyLength;
        protected TextBox uxWeight;
        private TextBox uxActualSession;
        protected TextBox uxHeight;
        private Label uxBellyLengthLabel;
        protected Button uxStartNewMeasureSession;
        protected Label uxBMI;
        protected GroupBox uxResistance;
        private GroupBox uxValues;
        protected GroupBox uxCorpus;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label7;
        private Label label1;
        private Label label5;
        private Label label6;
        private Label label8;
        private TextBox uxXcRARB;
        private TextBox uxRzRARB;
        private TextBox uxXcLBRB;
        private TextBox uxRzLBRB;
        private TextBox uxXcLARA;
        private TextBox uxRzLARA;
        private TextBox uxXcLALB;
        private TextBox uxRzLALB;
        protected Panel uxFootFootPanel;
        private PictureBox uxIcon;

        /// <summary>
        /// Measurement state shared with derived controls: the patient being measured, whether the
        /// measure is new or edited, and the measure currently shown (null when a new one is
        /// started).
        /// </summary>
        protected PatientInfo _patientInfo;
        protected EditState _editState;
        protected MeasureInfo _actualMeasure;
        /// <summary>
        /// Read from outside only through ActualSession, which has no setter.
        /// </summary>
        private int _actualSession;
        private bool _valueChanged;
        protected bool _doCalcFoodType;

        /// <summary>
        /// Owned by this control and disposed in Dispose when it is not null.
        /// </summary>
        private MeterForm _meterForm;
        protected GroupBox uxGroupPflege;
        private TextBox uxGeriatrieEnergiezuschlaege;
        private Label label9;
        private Label label10;
        private Label label11;
        private TextBox uxGeriatrieTrinkvolumenMl;
        private Label label12;
        private Label uxWarning;
        protected Label uxBmiRange;
        private TextBox uxTargetWeightFrom;
        private TrackBar uxTargetWeightScroll;
        private TextBox uxTargetWeightTo;
        protected GroupBox groupBox2;
        private Label label13;
        private Button uxRecalcTargetWeightRange;
        private Button uxRecalcTargetWeight;
        private TextBox uxTargetWeight;
        private StatBar2 uxWeightBar;
        private TextBox uxXcRALB;
        private TextBox uxRzRALB;
        private TextBox uxXcLARB;
        private TextBox uxRzLARB;
        private Label label15;
        private Label label14;
        private Button uxCheckSpectral;
        protected TabControl tabControl1;
        protected TabPage tabPage1;
        protected TabPage tabPage2;
        private TextBox uxNotiz;
        private PictureBox pictureBox2;
        private Panel panel2;
        private ComboBox uxPrinterList;
        private GroupBox groupBox3;
        private TextBox uxPaLARB;
        private TextBox uxPaRARB;
        private TextBox uxPaRALB;
        private TextBox uxPaLBRB;
        private TextBox uxPaLARA;
        private TextBox uxPaLALB;
        private Label label16;
        private TextBox uxChkLARB;
        private TextBox uxChkRARB;
        private TextBox uxChkRALB;
        private TextBox uxChkLBRB;
        private TextBox uxChkLARA;
        private TextBox uxChkLALB;
        private Label uxChkSum;
        private ErrorProvider errorProvider1;
        private Button uxCheckMultimessung;
        private TextBox uxTemp;
        private Label uxTempL;
        private TextBox uxSpO2;
        private Label uxSpo2L;
        private TextBox uxPulse;
        private Label uxPlusL;
        private TextBox uxBloodpressure2;
        private Label uxBlutdruckL;
        private TextBox uxBloodpressure1;
        private Label label27;
        private Label label26;
        private Label label25;
        private Label label24;
        private NumericUpDown uxTumorFaktor;
        private Label uxTumorL;
        private NumericUpDown uxSepsisFaktor;
        private Label uxSepsisL;
        private NumericUpDown uxDekubitusFaktor;
        private Label uxDekubitusL;
        private NumericUpDown uxFrakturFaktor;
        private Label uxFrakturL;
        private Label label34;
        private TextBox uxGeriatrieProteinzufuhr;
        private Label label35;
        private Label label37;
        private TextBox uxGeriatrieTrinkvolumenMlkg;
        private Label label38;
        private Label label39;
        private NumericUpDown uxPalFaktor;
        private Label uxBetaetigungL;
        private GroupBox uxBerechnungen;
        private Label uxBerechnungPZL;
        private Label uxBerechnungTUL;
        protected TextBox uxBerechnungBmr;
        private Label uxBerechnungFluessigkeitL;
        private Label uxBerechnungGUL;
        private Label uxBerechnungPalL;
        protected TextBox uxBerechnungPalFaktor;
        protected TextBox uxBerechnungFluessigkeit;
        protected TextBox uxBerechnungProteinzufuhr;
        protected TextBox uxBerechnungTagesumsatz;
        private Label label18;
        protected TextBox uxBerechnungEnergiezuschlaege;

        /// <summary>
        /// Starts false and is exposed read-only through PrintReports.
        /// </summary>
        private bool _printReports = false;
        /// <summary>
        /// One change flag for each text-box pair with the same suffix (RARB, LARA, LBRB, LALB,
        /// RALB, and LARB declared further down).
        /// </summary>
        private bool _isRARBChanged;
        private bool _isLARAChanged;
        private bool _isLBRBChanged;
        private bool _isLALBChanged;
        private bool _isRALBChanged;
        private PictureBox uxRARB;
        private PictureBox uxRBLA;
        private PictureBox uxRALB;
        private PictureBox uxLALB;
        private PictureBox uxRBLB;
        private PictureBox uxRALA;
        protected GroupBox uxGroupPflege2;
        private TextBox uxHospital;
        private Label uxDoctorWardLabel;
        private Label label17;
        private Label label19;
        private Label label21;
        private Label label20;
        private TextBox uxMeasuringPerson;
        private TextBox uxHospitalWardRoom;
        private TextBox uxAttendingDoctor;
        private Button uxHl7Save;
        private bool _isLARBChanged;
        /// <summary>
        /// Background worker thread and the two progress forms that can be shown while it runs.
        /// </summary>
        private Thread _thread;
        private WaitForm _waitForm;
        private SpectralProgressForm _spectralWaitForm;
        private bool _isMeasured;
        private Corpus4000Info _corpus4000Info;
        private SMeasureInfo _sMeasure;

        /// <summary>
        /// Read-only view of _printReports, which has no public setter.
        /// </summary>
        public bool PrintReports
        {
            get { return _printReports; }
        }

        public PatientInfo Patient
        {
            get { return _patientInfo; }
        }

        public int ActualSession
        {
            get { return _actualSession; }
        }

        /// <summary>
        /// Write-only: the value is formatted with "N2" in the current culture, so 72.456 shows as
        /// 72.46 with that culture's separators. Zero or negative values are ignored and the
        /// previous text stays.
        /// </summary>
        public double GewichtKg
        {
            set
            {
                if (0 < value)
                    uxWeight.Text = value.ToString("N2");
            }
        }

        /// <summary>
        /// Write-only; the value goes straight into the text box without checks.
        /// </summary>
        public string AttendingDoctor
        {
            set { uxAttendingDoctor.Text = value; }
        }

        /// <summary>
        /// Only this class can change it; outside code reads it.
        /// </summary>
        public bool DoExportHl7Measures { get; private set; }

        /// <summary>
        /// Raised for the OK and cancel actions; subscribers may be absent, so the raising code has
        /// to allow for null.
        /// </summary>
        public event EventHandler OkClickEvent;
        public event EventHandler OnCancelEvent;

        /// <summary>
        /// Protected so derived controls can tailor behavior by country and meter type. Both start
        /// empty rather than null.
        /// </summary>
        protected String _country = String.Empty;
        protected String _meterType = String.Empty;
        private String _messageAfterMeasure = String.Empty;
        /// <summary>
        /// Colour used for values that have not been entered by the user.
        /// </summary>
        private Color _defaultValueColor = Color.DarkGray;
        /// <summary>
        /// Separate flags for a target weight typed by hand and a target weight set manually.
        /// </summary>
        private bool _isTargetWeightChangedByHand;
        private bool _isManualTargetWeight;

        /// <summary>
        /// The order matters. The manager is stored before InitializeComponent, and both the
        /// manager and the controls are in place before Init runs. The edit state is set to New and
        /// the current measure cleared before Init.
        /// </summary>
        public BaseNewMeasureControl(CTALManager talm)
        {
            _talm = talm;
            InitializeComponent();
            _editState = EditState.New;
            _actualMeasure = null;
            Init();
        }

        /// <summary>
        /// Chains to the main constructor with a null manager, so _talm is null but all other setup
        /// runs the same way.
        /// </summary>
        public BaseNewMeasureControl() : this(null)
        {

        }

        private bool _isInitialized;

        /// <summary>
        /// Managed resources are released only when disposing is true, but base.Dispose is always
        /// called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The image is disposed and the reference cleared, so the picture box never holds
                // a disposed image.
                if (uxIcon != null && uxIcon.Image != null)
                {
                    uxIcon.Image.Dispose();
                    uxIcon.Image = null;
                }
                // The meter form is disposed here because this control owns it. The null check
                // covers the case where it was never created.
                if (_meterForm != null)
                {
                    _meterForm.Dispose();
                }
                // The designer container disposes the components registered with it.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
