/*
 * A dialog in which the user checks between _minCount and _maxCount of one patient's measurements,
 * filtered by session, and sees each checked one plotted as a point on a nomogram. The constructor
 * picks the initial view, stores the bounds and styles the nomogram from the patient's sex and
 * age. Changing the view clears the nomogram and reloads the grid, and each check change replots
 * it. OnLoad then rebuilds the view entries and grid columns with localized text. uiNext_Click
 * enforces the bounds and sets DialogResult.OK, after which the caller reads GetChoosenMeasures.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.BusinessLogic;
using BelvaLor.BusinessLogic.Calculation;
using BelvaLor.Helpers;
using BelvaLor.Info;
using BelvaLor.Kernel;
using TALManager;
using System.ComponentModel;
namespace BelvaLor.Reports {
    /// <summary>
    /// Summary description for ChooseMeasuresForm.
    /// </summary>
    public class ChooseMeasuresForm : BaseForm {

        #region Parameter

        #region VIEW

        private ComboBox uiView;
        private Label uiMeasureSessionLabel;
        private ListView viewMessung;
        private ColumnHeader columnHeader1;
        private Label uiLine;

        #endregion
       
        /// <summary>
        /// Owns the nomogram, which is created with it, and is released in Dispose.
        /// </summary>
        IContainer components = null;
        private Button uiNext;
        private Button uiCancel;
        private PatientInfo _patientInfo;
        /// <summary>
        /// Lower bound on checked rows, enforced only in uiNext_Click.
        /// </summary>
        int _minCount;
        private CheckBox uiMarkLastItems;
        private ControlLibrary.Nomogram nomogram1;
        /// <summary>
        /// Upper bound on checked rows; also caps how many rows de_markItems checks and fills the
        /// checkbox caption in Translate.
        /// </summary>
        int _maxCount;

        #endregion
       
        #region Konstruktoren

        public ChooseMeasuresForm( CTALManager talm, int minCount, int maxCount, PatientInfo patientInfo, int selectedIndex )
            : base( talm )
        {
            _talm=talm;
            // Must be set before the SelectedIndex assignment below, because that raises
            // uiView_SelectedIndexChanged, which reads the patient id while loading the grid.
            _patientInfo=patientInfo;

            InitializeComponent();

            // A negative index such as -1 falls back to 0, the whole list. The index refers to the
            // designer's six entries, which initUiView later replaces.
            if( 0 <= selectedIndex )
            {
                uiView.SelectedIndex=selectedIndex;
            }
            else
            {
                uiView.SelectedIndex=0;
            }

            _minCount=minCount;
            _maxCount=maxCount;

            double nomMale, nomFemale, sigmaMale, sigmaFemale,
                slopeTissueG, interceptTissueG, sigmaG,
                slopeTissueK, interceptTissueK;

            // Gets reference values from sex and age through out parameters, which are passed
            // unchanged to the nomogram's style.
            Utils.GetBiaValues( _patientInfo.GESCHLECHT, _patientInfo.Age, out nomMale, out nomFemale, out sigmaMale, out sigmaFemale,
                                                                    out slopeTissueG, out interceptTissueG,
                                                                    out slopeTissueK, out interceptTissueK, out sigmaG );

            nomogram1.SetStyle( nomMale, nomFemale, sigmaMale, sigmaFemale,
                                                    slopeTissueG, interceptTissueG,
                                                    slopeTissueK, interceptTissueK, sigmaG
                );

            nomogram1.Clear();
        }

        #endregion
       
        #region Dispose

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion
       
        #region Designer generated code

        /// <summary>
        /// Designer layout. The view entries and the single "No" column here are placeholders that
        /// initUiView and initMesGrid replace when the form loads.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container( );
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof(ChooseMeasuresForm) );
            this.uiView = new System.Windows.Forms.ComboBox( );
            this.uiMeasureSessionLabel = new System.Windows.Forms.Label( );
            this.viewMessung = new System.Windows.Forms.ListView( );
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader( );
            this.uiLine = new System.Windows.Forms.Label( );
            this.uiNext = new System.Windows.Forms.Button( );
            this.uiCancel = new System.Windows.Forms.Button( );
            this.uiMarkLastItems = new System.Windows.Forms.CheckBox( );
            this.nomogram1 = new ControlLibrary.Nomogram( components );
            this.SuspendLayout();
            // 
            // uiView
            // 
            this.uiView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiView.Items.AddRange(new object[] {
            "Alle",
            "Aktuelle",
            "-",
            "Reihe 1",
            "Reihe 2",
            "Reihe 3"});
            this.uiView.Location = new System.Drawing.Point( 88, 13 );
            this.uiView.Name = "uiView";
            this.uiView.Size = new System.Drawing.Size( 136, 21 );
            this.uiView.TabIndex = 196;
            this.uiView.SelectedIndexChanged += new System.EventHandler( this.uiView_SelectedIndexChanged );
            // 
            // uiMeasureSessionLabel
            // 
            this.uiMeasureSessionLabel.Location = new System.Drawing.Point( 16, 16 );
            this.uiMeasureSessionLabel.Name = "uiMeasureSessionLabel";
            this.uiMeasureSessionLabel.Size = new System.Drawing.Size( 64, 16 );
            this.uiMeasureSessionLabel.TabIndex = 195;
            this.uiMeasureSessionLabel.Text = "[VIEW]";
            // 
            // viewMessung
            // 
            this.viewMessung.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.viewMessung.CheckBoxes = true;
            this.viewMessung.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.viewMessung.FullRowSelect = true;
            this.viewMessung.HideSelection = false;
            this.viewMessung.Location = new System.Drawing.Point( 8, 48 );
            this.viewMessung.MultiSelect = false;
            this.viewMessung.Name = "viewMessung";
            this.viewMessung.Size = new System.Drawing.Size( 408, 272 );
            this.viewMessung.TabIndex = 194;
            this.viewMessung.View = System.Windows.Forms.View.Details;
            this.viewMessung.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler( this.viewMessung_ColumnClick );
            this.viewMessung.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler( this.viewMessung_ItemCheck );
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "No";
            // 
            // uiLine
            // 
            this.uiLine.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) );
            this.uiLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.uiLine.Location = new System.Drawing.Point( 8, 336 );
            this.uiLine.Name = "uiLine";
            this.uiLine.Size = new System.Drawing.Size( 584, 2 );
            this.uiLine.TabIndex = 197;
            // 
            // uiNext
            // 
            this.uiNext.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.uiNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiNext.Location = new System.Drawing.Point( 512, 352 );
            this.uiNext.Name = "uiNext";
            this.uiNext.TabIndex = 198;
            this.uiNext.Text = "Weiter";
            this.uiNext.Click += new System.EventHandler( this.uiNext_Click );
            // 
            // uiCancel
            // 
            this.uiCancel.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.uiCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.uiCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiCancel.Location = new System.Drawing.Point( 432, 352 );
            this.uiCancel.Name = "uiCancel";
            this.uiCancel.TabIndex = 198;
            this.uiCancel.Text = "Abbruch";
            this.uiCancel.Click += new System.EventHandler( this.uiCancel_Click );
            // 
            // uiMarkLastItems
            // 
            this.uiMarkLastItems.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.uiMarkLastItems.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiMarkLastItems.Location = new System.Drawing.Point( 8, 352 );
            this.uiMarkLastItems.Name = "uiMarkLastItems";
            this.uiMarkLastItems.Size = new System.Drawing.Size( 216, 24 );
            this.uiMarkLastItems.TabIndex = 199;
            this.uiMarkLastItems.Text = "checkBox1";
            this.uiMarkLastItems.CheckedChanged += new System.EventHandler( this.uiMarkLastItems_CheckedChanged );
            // 
            // nomogram1
            // 
            this.nomogram1.A1 = 0;
            this.nomogram1.A2 = 0;
            this.nomogram1.A3 = 0;
            this.nomogram1.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.nomogram1.Angle = 0;
            this.nomogram1.B1 = 0;
            this.nomogram1.B2 = 0;
            this.nomogram1.B3 = 0;
            this.nomogram1.Location = new System.Drawing.Point( 424, 48 );
            this.nomogram1.Name = "nomogram1";
            this.nomogram1.Ox = 0;
            this.nomogram1.Oy = 0;
            this.nomogram1.Size = new System.Drawing.Size( 176, 184 );
            this.nomogram1.TabIndex = 200;
            this.nomogram1.TabStop = false;
            this.nomogram1.UseLocalizer = true;
            // 
            // ChooseMeasuresForm
            // 
            this.AcceptButton = this.uiNext;
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.CancelButton = this.uiCancel;
            this.ClientSize = new System.Drawing.Size( 600, 387 );
            this.Controls.Add( this.nomogram1 );
            this.Controls.Add( this.uiMarkLastItems );
            this.Controls.Add( this.uiNext );
            this.Controls.Add( this.uiLine );
            this.Controls.Add( this.uiView );
            this.Controls.Add( this.uiMeasureSessionLabel );
            this.Controls.Add( this.viewMessung );
            this.Controls.Add( this.uiCancel );
            this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseMeasuresForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "ChooseMeasures";
            this.ResumeLayout( false );

        }
        #endregion

        #region Events

        protected override void OnLoad( object sender, EventArgs e )
        {
            base.OnLoad (sender, e);

            // Runs before initMesGrid. Items.Clear inside leaves no selection, so restoring the
            // index raises the change handler again and reloads the grid.
            initUiView( );
            initMesGrid( );
        }

        #endregion

        /// <summary>
        /// Übersetzung
        /// </summary>
        public override void Translate( )
        {
            base.Translate();

            Text = getText("ChooseMeasures","Title");

            uiMeasureSessionLabel.Text = getText( "PatientCalc","View" );

            uiNext.Text = getText("Next");
            uiCancel.Text = getText("Cancel");

            // _maxCount is inserted at the {0} placeholder of the localized caption.
            uiMarkLastItems.Text = String.Format( getText("ChooseMeasures","CheckLastMeasures"),
                    _maxCount
                );
        }

        /// <summary>
        /// Liste der Messungen besorgen
        /// </summary>
        public MeasureCollection GetChoosenMeasures( )
        {
            // Empty when nothing is checked. Rows whose Tag is not a MeasureInfo are skipped.
            MeasureCollection mC = new MeasureCollection();

            foreach( ListViewItem lvi in viewMessung.CheckedItems )
            {
                MeasureInfo m = lvi.Tag as MeasureInfo;

                if( m != null )
                {
                    mC.Add( m );
                }
            }

            // Order comes from MeasureCollection's own Sort, not from the grid's row order.
            mC.Sort();

            return mC;
        }

        #region View-Funktionen

        /// <summary>
        /// Init UI-Views
        /// </summary>
        private void initUiView( )
        {
            // Without a patient the combo keeps its designer entries.
            if( null != _patientInfo )
            {
                Measure m = new Measure();

                // Kept so the same position can be reselected after the rebuild.
                int oldIndex = uiView.SelectedIndex;

                uiView.Items.Clear();

                uiView.Items.Add( getText( "PatientCalc","All" ) );
                uiView.Items.Add( getText( "PatientCalc","Actual" ) );

                // Each session number becomes a "Row N" entry that carries the number as its
                // value. Index 0 is then all, 1 is current, and 2 onward are sessions.
                foreach( int x in m.GetSessions( _patientInfo.PATIENT_ID ))
                {
                    ComboObject co = new ComboObject( 
                        String.Format( "{0} {1}", getText( "PatientCalc", "Row" ),
                            x
                        ), 
                            x
                        );

                    uiView.Items.Add( co );
                }

                // If the old index is out of range, it falls back to 0. For example, index 5 with
                // a single session (3 entries) becomes 0.
                uiView.SelectedIndex = oldIndex < uiView.Items.Count ? oldIndex : 0;
            }
        }

        #endregion

        /// <summary>
        /// Mess-Grid initialisieren
        /// </summary>
        private void initMesGrid( )
        {
            // Processes pending window messages before the columns are rebuilt.
            Application.DoEvents();
            SuspendLayout();

            // The eight columns must match the order of the subitems added in
            // loadMeasurementsIntoGrid.
            viewMessung.Columns.Clear();
            viewMessung.Columns.Add( getText("PatientCalc","Row"), 45, HorizontalAlignment.Center);
            viewMessung.Columns.Add( getText("PatientCalc","TH_NUMBER"), 40, HorizontalAlignment.Center);
            viewMessung.Columns.Add( getText("PatientCalc","TH_DATE"), 120, HorizontalAlignment.Left);
            viewMessung.Columns.Add( getText("PatientCalc","TH_SIZE"), 45, HorizontalAlignment.Right );
            viewMessung.Columns.Add( getText("PatientCalc","TH_WEIGHT"), 60, HorizontalAlignment.Right);
            viewMessung.Columns.Add( getText("PatientCalc","TH_RZ"), 30, HorizontalAlignment.Right);
            viewMessung.Columns.Add( getText("PatientCalc","TH_XC"), 30, HorizontalAlignment.Right);
            viewMessung.Columns.Add( getText("PatientCalc","TH_PA"), 30, HorizontalAlignment.Right);
      
            ResumeLayout();
        }

        /// <summary>
        /// Messungen in Grid laden
        /// </summary>
        private void loadMeasurementsIntoGrid( )
        {
            // ohne whole list und ohne measure-session wird nichts geladen!
            int _index = uiView.SelectedIndex;

            // -1 means no selection, for example while initUiView clears the entries.
            if( 0 > _index )
            {
                return;
            }

            SuspendLayout();

            viewMessung.Items.Clear();

            int color = 0;

            BelvaLor.BusinessLogic.Measure m = new Measure();
            // Starts empty, so any branch that finds no session leaves the grid empty.
            ArrayList measArr = new ArrayList();

            if( 0 == _index )
            {
                // Alle
                measArr = m.GetMeasurements( _patientInfo.PATIENT_ID );
            }
            else if( 1 == _index )
            {
                // letzte Messung
                int s = 0;
                // "Current" means the session of the last measurement. If there is none, or its
                // session number is 0, nothing loads.
                MeasureInfo mi = MeasureManager.GetLastMeasurement( _patientInfo.PATIENT_ID );
                
                if( null != mi )
                {
                    s = mi.Sitzung_Nr;
                }

                if( 0 < s )
                {
                    measArr = m.GetMeasurements( _patientInfo.PATIENT_ID, s );
                }
            }
            else
            {
                // Only entries built by initUiView are ComboObjects. Designer strings such as
                // "Reihe 1" give null here, so nothing loads for them.
                ComboObject co = uiView.SelectedItem as ComboObject;

                if( null != co )
                {
                    int session = (int) co.Value;

                    if( 0 < session )
                    {
                        measArr = m.GetMeasurements( _patientInfo.PATIENT_ID, session );
                    }
                }
            }

            // Numbers rows in descending order. With three measurements the rows get 3, 2, 1.
            int _count = measArr.Count;

            foreach( MeasureInfo mif in measArr )
            {
                ListViewItem lvi = new ListViewItem( mif.Sitzung_Nr.ToString( "N0" ) );

                // Post-decrement: the current count is shown first, then it is lowered.
                lvi.SubItems.Add( _count-- .ToString("N0") );

                lvi.SubItems.Add( mif.Datum.ToString() );
              
                lvi.SubItems.Add( mif.Groesse.ToString( "N0" ) );
                lvi.SubItems.Add( mif.Gewicht.ToString( "N1" ) );
               
                lvi.SubItems.Add( mif.RzRARB.ToString( "N0"  ) );
                lvi.SubItems.Add( mif.XcRARB.ToString( "N0"  ) );
                lvi.SubItems.Add( mif.PaRARB.ToString( "N1")  );

                lvi.Tag=mif;
                // The counter is incremented before the test, so the first row is white, the
                // second LemonChiffon, and so on.
                lvi.BackColor = 0 == (++color) % 2 ? Color.LemonChiffon : Color.White;

                viewMessung.Items.Add(lvi);
            }

            // Selects, but does not check, the first row.
            if( 0 < viewMessung.Items.Count )
            {
                viewMessung.Items[0].Selected=true;
            }

            ResumeLayout();
        }

        #region Eventhandler

        private void uiView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloading drops all checked items, so the plotted points are discarded to match.
            nomogram1.Clear( );
            nomogram1.Invalidate( );

            loadMeasurementsIntoGrid( );
        }

        /// <summary>
        /// Dialog abbrechen
        /// </summary>
        private void uiCancel_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is Cancel, so a modal caller sees Cancel.
            this.Close();
        }

        /// <summary>
        /// Weiter
        /// </summary>
        private void uiNext_Click(object sender, EventArgs e)
        {
            // With min 2 and max 4: 1 checked warns MinCheck, 5 checked warns MaxCheck, and 3
            // checked proceeds.
            int _count = viewMessung.CheckedItems.Count;

            if( _minCount> _count )
            {
                FormHelper.ShowWarning(
                    String.Format( getText("ChooseMeasures","MinCheck"), _minCount )
                );

                return;
            }
            else if( _maxCount < _count )
            {
                FormHelper.ShowWarning(
                    String.Format( getText("ChooseMeasures","MaxCheck"), _maxCount )
                );

                return;
            }

            // Setting DialogResult closes the form when it is shown modally.
            DialogResult = DialogResult.OK;
        }
        
        /// <summary>
        /// Unchecks every row, then sets the first min(_maxCount, row count) rows to the checkbox
        /// state. For example, max 3 with 5 rows affects rows 0–2. Each change raises ItemCheck, so
        /// the nomogram is replotted row by row.
        /// </summary>
        private void de_markItems( )
        {
            // erst mal alle unchecken
            foreach(ListViewItem lvi in viewMessung.Items)
            {
                lvi.Checked=false;
            }

            // dann markieren
            if( 0 < viewMessung.Items.Count )
            {
                bool nextValue = uiMarkLastItems.Checked;

                int bis = _maxCount;

                if( viewMessung.Items.Count < bis )
                {
                    bis=viewMessung.Items.Count;
                }

                for( int i = 0; i < bis; ++i )
                {
                    viewMessung.Items[i].Checked=nextValue;
                }
            }
        }

        #endregion

        private void viewMessung_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Only a click on the first column's header triggers the re-marking.
            if( 0 == e.Column )
            {
                de_markItems();
            }
        }

        private void uiMarkLastItems_CheckedChanged(object sender, EventArgs e)
        {
            de_markItems();
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so CheckedItems still holds the old set. The
        /// changing row is therefore skipped in the loop and is added afterwards only if its new
        /// value is Checked.
        /// </summary>
        private void viewMessung_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            nomogram1.Clear();

            foreach( object o in viewMessung.CheckedItems )
            {
                if( ( o as ListViewItem ).Index == e.Index )
                {
                    continue;
                }

                MeasureInfo m = ( o as ListViewItem ).Tag as MeasureInfo;

                if( null != m )
                {
                    // Punkt setzen
                    double lh = m.Groesse / 100d;
                    // Both values are divided by Groesse/100. For example, Groesse 180 and Rz 500
                    // give lh 1.8 and rz ≈ 277.8.
                    double rz = (double)m.RzRARB/lh;
                    double xc = (double)m.XcRARB/lh;

                    nomogram1.SetPoint( rz, xc);
                }
            }

            // An item being unchecked is simply left out, which removes its point.
            if( CheckState.Checked == e.NewValue )
            {
                MeasureInfo m = viewMessung.Items[e.Index].Tag as MeasureInfo;

                if( null != m )
                {
                    // Punkt setzen
                    double lh = m.Groesse / 100d;
                    double rz = (double)m.RzRARB/lh;
                    double xc = (double)m.XcRARB/lh;

                    nomogram1.SetPoint( rz, xc);
                }
            }

            // Repaints after the points have been rebuilt from scratch.
            nomogram1.Invalidate();
        }
    }
}
