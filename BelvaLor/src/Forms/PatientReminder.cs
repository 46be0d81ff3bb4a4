/*
 * A Windows Forms dialog that lists patients returned by Patient.GetRenegadesList for a date
 * range, shows their last measurement date, phone and address, and prints that list. On
 * construction, initUI sets the start date, builds the list columns and runs the first query. A
 * bar in uiProgressPanel advances on each Patient.OnRenegadeChecked event. Refresh reruns the
 * query with the current date pickers. Print walks the list rows across pages, using _actualLine
 * as a cursor that is kept between PrintPage calls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BelvaLor.Kernel.Settings;
using BelvaLor.BusinessLogic;
using BelvaLor.Info;
using BelvaLor.DataAccess;
using TALManager;
using System.Drawing.Printing;

namespace BelvaLor.Forms
{
    /// <summary>
    /// Zusammenfassung für PatientenReminder.
    /// </summary>
    public class PatientReminder : BelvaLor.BaseForms.BaseForm
    {
        private System.Windows.Forms.ListView viewPatient;
        private System.Windows.Forms.ColumnHeader uiColName;
        private System.Windows.Forms.ColumnHeader uiColFirstname;
        private System.Windows.Forms.ColumnHeader uiColBirthday;
        private System.Windows.Forms.Button uiClose;
        private System.Windows.Forms.Button uiPrint;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.Button uiRefresh;
        private System.Windows.Forms.CheckBox uiRemind;
        private System.Windows.Forms.DateTimePicker uiTo;
        private System.Windows.Forms.DateTimePicker uiFrom;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Label uiMessage;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label uiFromLabel;
        private System.Windows.Forms.Label uiToLabel;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Only exists while initUI runs; initViewPatient steps it, so calling initViewPatient
        /// after initUI has disposed it would use a disposed form.
        /// </summary>
        private ProgressInfoForm _progressForm;
        private System.Windows.Forms.Label uiWaitLabel;
        private System.Windows.Forms.ProgressBar uiProgressBar;
        private System.Windows.Forms.Panel uiProgressPanel;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components;

        #region Constructors
        public PatientReminder(TALManager.CTALManager talm) : base(talm)
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung.
            //
            InitializeComponent();

            // Must run after InitializeComponent, because it reads the date pickers and rebuilds
            // the list columns that the designer created.
            initUI();

            // The event is static, so the subscription outlives this form unless Dispose removes
            // it; checkRenegades sets the bar's Maximum before the events start to arrive.
            Patient.OnRenegadeChecked += new EventHandler(patient_OnRenegadeChecked);
        }
        #endregion

        private void patient_OnRenegadeChecked(object sender, EventArgs e)
        {
            // The bar's Step is 1, so each checked patient moves it one unit toward the count from
            // GetRenegadesCount; DoEvents lets the bar repaint while the query is still running on
            // the UI thread.
            this.uiProgressBar.PerformStep();
            Application.DoEvents();
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate for the same target and method compares equal to the one added in
                // the constructor, so this removes that subscription.
                Patient.OnRenegadeChecked -= new EventHandler(patient_OnRenegadeChecked);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf mit dem Code-Editor nicht geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PatientReminder));
            this.viewPatient = new System.Windows.Forms.ListView();
            this.uiColName = new System.Windows.Forms.ColumnHeader();
            this.uiColFirstname = new System.Windows.Forms.ColumnHeader();
            this.uiColBirthday = new System.Windows.Forms.ColumnHeader();
            this.uiClose = new System.Windows.Forms.Button();
            this.uiPrint = new System.Windows.Forms.Button();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.uiTo = new System.Windows.Forms.DateTimePicker();
            this.uiRefresh = new System.Windows.Forms.Button();
            this.uiRemind = new System.Windows.Forms.CheckBox();
            this.uiFrom = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.uiMessage = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.uiFromLabel = new System.Windows.Forms.Label();
            this.uiToLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uiProgressPanel = new System.Windows.Forms.Panel();
            this.uiWaitLabel = new System.Windows.Forms.Label();
            this.uiProgressBar = new System.Windows.Forms.ProgressBar();
            this.panel1.SuspendLayout();
            this.uiProgressPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // viewPatient
            // 
            this.viewPatient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.viewPatient.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.uiColName,
            this.uiColFirstname,
            this.uiColBirthday});
            this.viewPatient.FullRowSelect = true;
            this.viewPatient.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.viewPatient.HideSelection = false;
            this.viewPatient.Location = new System.Drawing.Point(8, 120);
            this.viewPatient.MultiSelect = false;
            this.viewPatient.Name = "viewPatient";
            this.viewPatient.Size = new System.Drawing.Size(596, 216);
            this.viewPatient.TabIndex = 20;
            this.viewPatient.View = System.Windows.Forms.View.Details;
            // 
            // uiColName
            // 
            this.uiColName.Text = "[Name]";
            this.uiColName.Width = 150;
            // 
            // uiColFirstname
            // 
            this.uiColFirstname.Text = "[Vorname]";
            this.uiColFirstname.Width = 150;
            // 
            // uiColBirthday
            // 
            this.uiColBirthday.Text = "[Geb-Datum]";
            this.uiColBirthday.Width = 80;
            // 
            // uiClose
            // 
            this.uiClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiClose.Location = new System.Drawing.Point(528, 352);
            this.uiClose.Name = "uiClose";
            this.uiClose.TabIndex = 1;
            this.uiClose.Text = "Close";
            this.uiClose.Click += new System.EventHandler(this.uiClose_Click);
            // 
            // uiPrint
            // 
            this.uiPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrint.Location = new System.Drawing.Point(448, 352);
            this.uiPrint.Name = "uiPrint";
            this.uiPrint.TabIndex = 31;
            this.uiPrint.Text = "Print";
            this.uiPrint.Click += new System.EventHandler(this.uiPrint_Click);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Location = new System.Drawing.Point(260, 17);
            this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
            this.printPreviewDialog1.Visible = false;
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            // 
            // uiTo
            // 
            this.uiTo.Location = new System.Drawing.Point(216, 80);
            this.uiTo.Name = "uiTo";
            this.uiTo.TabIndex = 12;
            // 
            // uiRefresh
            // 
            this.uiRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uiRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiRefresh.Location = new System.Drawing.Point(472, 80);
            this.uiRefresh.Name = "uiRefresh";
            this.uiRefresh.Size = new System.Drawing.Size(128, 23);
            this.uiRefresh.TabIndex = 13;
            this.uiRefresh.Text = "Refresh";
            this.uiRefresh.Click += new System.EventHandler(this.uiRefresh_Click);
            // 
            // uiRemind
            // 
            this.uiRemind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiRemind.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiRemind.Location = new System.Drawing.Point(8, 352);
            this.uiRemind.Name = "uiRemind";
            this.uiRemind.Size = new System.Drawing.Size(112, 24);
            this.uiRemind.TabIndex = 40;
            this.uiRemind.Text = "remind";
            this.uiRemind.Visible = false;
            this.uiRemind.CheckedChanged += new System.EventHandler(this.uiRemind_CheckedChanged);
            // 
            // uiFrom
            // 
            this.uiFrom.Location = new System.Drawing.Point(8, 80);
            this.uiFrom.Name = "uiFrom";
            this.uiFrom.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(8, 344);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(592, 2);
            this.label3.TabIndex = 42;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.uiMessage);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(616, 48);
            this.panel1.TabIndex = 41;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(24, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 24);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // uiMessage
            // 
            this.uiMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.uiMessage.Location = new System.Drawing.Point(64, 8);
            this.uiMessage.Name = "uiMessage";
            this.uiMessage.Size = new System.Drawing.Size(544, 40);
            this.uiMessage.TabIndex = 0;
            this.uiMessage.Text = "[MESSAGE]";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Location = new System.Drawing.Point(0, 48);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(632, 4);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            // 
            // uiFromLabel
            // 
            this.uiFromLabel.Location = new System.Drawing.Point(8, 56);
            this.uiFromLabel.Name = "uiFromLabel";
            this.uiFromLabel.Size = new System.Drawing.Size(200, 23);
            this.uiFromLabel.TabIndex = 43;
            this.uiFromLabel.Text = "von";
            // 
            // uiToLabel
            // 
            this.uiToLabel.Location = new System.Drawing.Point(216, 56);
            this.uiToLabel.Name = "uiToLabel";
            this.uiToLabel.Size = new System.Drawing.Size(200, 23);
            this.uiToLabel.TabIndex = 43;
            this.uiToLabel.Text = "bis";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(0, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(632, 2);
            this.label1.TabIndex = 44;
            // 
            // uiProgressPanel
            // 
            this.uiProgressPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiProgressPanel.Controls.Add(this.uiWaitLabel);
            this.uiProgressPanel.Controls.Add(this.uiProgressBar);
            this.uiProgressPanel.Location = new System.Drawing.Point(104, 176);
            this.uiProgressPanel.Name = "uiProgressPanel";
            this.uiProgressPanel.Size = new System.Drawing.Size(416, 100);
            this.uiProgressPanel.TabIndex = 45;
            // 
            // uiWaitLabel
            // 
            this.uiWaitLabel.Location = new System.Drawing.Point(16, 8);
            this.uiWaitLabel.Name = "uiWaitLabel";
            this.uiWaitLabel.TabIndex = 1;
            this.uiWaitLabel.Text = "label2";
            // 
            // uiProgressBar
            // 
            this.uiProgressBar.Location = new System.Drawing.Point(16, 40);
            this.uiProgressBar.Name = "uiProgressBar";
            this.uiProgressBar.Size = new System.Drawing.Size(384, 23);
            this.uiProgressBar.TabIndex = 0;
            // 
            // PatientReminder
            // 
            this.AcceptButton = this.uiClose;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(616, 384);
            this.ControlBox = false;
            this.Controls.Add(this.uiProgressPanel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiFromLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.uiFrom);
            this.Controls.Add(this.uiRemind);
            this.Controls.Add(this.uiRefresh);
            this.Controls.Add(this.uiTo);
            this.Controls.Add(this.uiPrint);
            this.Controls.Add(this.uiClose);
            this.Controls.Add(this.viewPatient);
            this.Controls.Add(this.uiToLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(576, 392);
            this.Name = "PatientReminder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Terminkontrolle";
            this.panel1.ResumeLayout(false);
            this.uiProgressPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Public functions
        public override void Translate()
        {
            base.Translate ();

            this.Text = getText("PatientReminder", "Title");

            string message = getText("PatientReminder", "Hint") +
                getText("PatientReminder", "Hint2");
            // The concatenated Hint texts are used as a format string, and RenegadeRemindingDays
            // fills its {0} placeholder.
            uiMessage.Text = string.Format(message, 
                SettingsControler.Instance.Settings.RenegadeRemindingDays);

            this.uiFromLabel.Text = getText("PatientReminder", "From");
            this.uiToLabel.Text = getText("PatientReminder", "To");

            this.uiRefresh.Text = getText("PatientReminder", "Refresh");
            this.uiClose.Text = getText("Close");
            this.uiPrint.Text = getText("Print");
            this.uiRemind.Text = getText("PatientReminder", "Remind");

            uiWaitLabel.Text = getText("ProgressInfoForm", "PleaseWait");
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad (sender, e);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed (e);

            // The OleDb helper is a shared instance, so closing the form also closes the
            // connection used by the rest of the application.
            OleDbHelper odb = OleDbStaticHelper.GetInstance();
            odb.CloseConnection();
        }

        public int GetPatientCount()
        {
            return viewPatient.Items.Count;
        }
        #endregion

        private void initUI()
        {
            lockControls(true);

            _progressForm = new ProgressInfoForm(_talm);
            // Only one step is counted here and one in initViewPatient before FinishSteps, so the
            // value 10 just sets the scale of the bar.
            _progressForm.MaxValue = 10;
            _progressForm.Show();

            int days = 42;
            // The start date is today minus 42 days, at the current time of day; the end picker
            // keeps its default value.
            this.uiFrom.Value = System.DateTime.Now.Subtract(new TimeSpan(days, 0, 0, 0, 0));
            _progressForm.PerformStep();

            initViewPatient();

            // Setting Checked raises CheckedChanged when the value changes, which writes the same
            // value back to the settings.
            uiRemind.Checked = SettingsControler.Instance.Settings.RemindRenegades;
            _progressForm.FinishSteps();
            _progressForm.Close();
            _progressForm.Dispose();
            
            lockControls(false);
        }

        private void initViewPatient()
        {
            lockControls(true);
            Application.DoEvents();

            SuspendLayout();

            // Replaces the three designer columns with five columns, and printDocument1_PrintPage
            // reads SubItems 1 to 4 in this order.
            viewPatient.Columns.Clear();
            viewPatient.Columns.Add(getText("LASTNAME"), 100, HorizontalAlignment.Left);
            viewPatient.Columns.Add(getText("FIRSTNAME"), 100, HorizontalAlignment.Left);
            viewPatient.Columns.Add(getText("PatientReminder", "LastMeasure"), 95, HorizontalAlignment.Right);
            viewPatient.Columns.Add(getText("Phone"), 100, HorizontalAlignment.Left);
            viewPatient.Columns.Add(getText("Address"), 200, HorizontalAlignment.Left);
            
            checkRenegades();

            _progressForm.PerformStep();
            ResumeLayout();
            lockControls(false);
        }

        private void checkRenegades()
        {
            lockControls(true);

            bool enablePrint = true;
            try
            {
                viewPatient.Items.Clear();

                int curRow = 0;
                DateTime from = uiFrom.Value;
                DateTime to = uiTo.Value;

                // The expected count becomes the bar's Maximum before the query starts, so the bar
                // can fill as OnRenegadeChecked events arrive.
                uiProgressBar.Maximum =
                    Patient.GetRenegadesCount(from, to);
                
                uiProgressBar.Value = 0;
                uiProgressBar.Step = 1;
                uiProgressPanel.Visible = true;
                uiPrint.Enabled = false;
                // Close stays disabled while the query runs, so the user cannot close the form
                // during DoEvents in the progress handler; the finally block enables it again.
                uiClose.Enabled = false;
                PatientsCollection list =
                    Patient.GetRenegadesList(from, to, SettingsControler.Instance.Settings.RenegadeRemindingDays);
                
                SuspendLayout();

                OleDbHelper odb = OleDbStaticHelper.GetInstance();
                odb.CloseConnection();

                if (list.Count == 0)
                {
                    // On an empty result, the return still runs the finally block, which leaves
                    // Print disabled and hides the progress panel.
                    enablePrint = false;
                    return;
                }

                list.Sort(PatientsCollection.PatientFields.Name, true);
                foreach(PatientInfo p in list)
                {
                    ListViewItem item = new ListViewItem(p.NAME);
                    item.SubItems.Add(p.VORNAME);
                    item.SubItems.Add(p.LAST_INV.ToShortDateString());
                    item.SubItems.Add(p.TELEFON);

                    string address = string.Empty;
                    // The address is built only when a street is set, in the form "street,
                    // postcode town"; otherwise the column stays empty.
                    if (0 < p.ANSCHRIFT.Length)
                    {
                        address = string.Format("{0}, {1} {2}",
                            p.ANSCHRIFT, p.PLZ, p.ORT);
                    }
                    item.SubItems.Add(address);

                    // curRow is incremented before the test, so row 1 is white, row 2 is
                    // LemonChiffon, and so on.
                    if ((++curRow % 2) == 0)
                        item.BackColor = System.Drawing.Color.LemonChiffon;
                    else
                        item.BackColor = System.Drawing.Color.White;

                    viewPatient.Items.Add(item);
                }            
            }
            finally
            {
                // Runs on success, on an empty result and on an exception, so the buttons, the
                // panel and the layout are always restored.
                uiPrint.Enabled = enablePrint;
                uiClose.Enabled = true;
                uiProgressPanel.Visible = false;
                ResumeLayout();

                lockControls(false);
            }
        }

        private void changeReminderStatus()
        {
            SettingsControler.Instance.Settings.RemindRenegades = uiRemind.Checked;
        }

        #region delegates
        private void uiClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        /// <summary>
        /// Index of the next list row to print; it persists across PrintPage calls so each page
        /// continues where the last one stopped.
        /// </summary>
        int _actualLine = 0;

        private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Resetting the cursor at the start of each print job makes a second print start again
            // from the first row.
            _actualLine = 0;
        }

        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = e.MarginBounds;
            
            Font printFont = viewPatient.Font;
            float lineXPos = r.X;
            float lineYPos = r.Y;
            float lineHeight = g.MeasureString("X", printFont).Height;
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);

            RectangleF drawRect = new RectangleF(lineXPos, lineYPos, r.Width,
                lineHeight);

            // The number of lines per page is the margin height divided by the font's line height,
            // for example 900 / 15 = 60 rows; a fractional result lets the loop run one more time.
            float numberOfLinesPerPage = r.Height / printFont.GetHeight(g);
            
            for (int line = 0 ; line < numberOfLinesPerPage; line++)
            {
                if (_actualLine < this.viewPatient.Items.Count)
                {
                    // Rows are placed from the top margin at the font's line height, so the
                    // lineYPos += lineHeight below has no effect on where rows go.
                    lineYPos = r.Top + (line * printFont.GetHeight(g));

                    string printData = string.Format("{0}, {1} ({2}) - {3} - {4}",
                        this.viewPatient.Items[_actualLine].Text,
                        this.viewPatient.Items[_actualLine].SubItems[1].Text,
                        this.viewPatient.Items[_actualLine].SubItems[2].Text,
                        this.viewPatient.Items[_actualLine].SubItems[3].Text,
                        this.viewPatient.Items[_actualLine].SubItems[4].Text);

                    g.DrawString(printData, printFont, Brushes.Black, lineXPos,
                        lineYPos, format);
                    lineYPos += lineHeight;
                    ++_actualLine;
                }
                else
                {
                    // Moving the counter past the limit ends the loop once all rows are printed.
                    line = (int)numberOfLinesPerPage + 1;
                }
            }

            // The document asks for another page only while unprinted rows remain after this page.
            int leftLines = viewPatient.Items.Count - _actualLine;
            if (0 < leftLines)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
        }

        private void uiPrint_Click(object sender, System.EventArgs e)
        {
            this.printPreviewDialog1.WindowState = FormWindowState.Maximized;
            // Prints straight to the document's printer without showing the print or preview
            // dialogs, then closes this form.
            printDocument1.Print();

            this.Close();
        }

        private void uiRefresh_Click(object sender, System.EventArgs e)
        {
            // Reruns the query with the dates currently set in the two pickers; the items and the
            // bar are reset inside checkRenegades.
            checkRenegades();
        }

        private void uiRemind_CheckedChanged(object sender, System.EventArgs e)
        {
            // The checkbox is hidden by the designer, but its state is still copied into
            // RemindRenegades whenever it changes.
            changeReminderStatus();
        }
    }
}
