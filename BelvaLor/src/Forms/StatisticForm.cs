/*
 * Shows a window that lists patient, measurement and per-user statistics as fixed-width text lines
 * in a list box, and can print or preview that list. On construction, initUI uses the license
 * flags to decide whether the year selector is shown, then getStatistics builds the general
 * section and copies it into _publicStatistics. getEnhancedStatistics rebuilds the list from that
 * copy. When one of three license flags is set, it also appends a section for the chosen year and
 * one for all years through addStatisticsToForm, both read from the shared _stat. Printing walks
 * the list box items page by page and keeps its place in _actualLine between PrintPage calls.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.BusinessLogic;
using BelvaLor.Definitions;
using BelvaLor.Info;
using BelvaLor.Licensing;
using TALManager;

#endregion

namespace BelvaLor.Forms {
    /// <summary>
    /// Zentrale Ansicht für Benutzerinformationen und Statistiken, wie z.B.
    /// die Analyseanzahl pro Benutzer. Die Informationen in dieser Ansicht
    /// variieren, je nach dem, welche Lizenz 
    /// aktiv ist.
    /// </summary>
    public class StatisticForm : BaseForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Panel panel1;
        private Panel panel2;
        /// <summary>
        /// Width that labels are padded to, so the colons line up in the monospaced list font;
        /// PadLeft and PadRight never cut a longer label, which just pushes its colon further
        /// right.
        /// </summary>
        private readonly int PAD = 21;
        private Label uxSeperator;

        private Button uxCancel;
        private ListBox uxStatistics;
        /// <summary>
        /// Snapshot of the general statistics lines, filled once in getStatistics and replayed by
        /// getEnhancedStatistics each time the list is rebuilt.
        /// </summary>
        private ArrayList _publicStatistics = new ArrayList();
        private readonly IContainer components = null;
        private PrintDocument printDocument1;
        private PrintDialog printDialog1;
        private PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.Button uxPrintPreview;
        private System.Windows.Forms.Button uxPrint;

        /// <summary>
        /// Category handed to the Statistics object; it must be set before initUI runs, because
        /// initUI already builds the statistics.
        /// </summary>
        private readonly CategoryInfo _categoryInfo;
        private NumericUpDown uxYear;
        private System.Windows.Forms.Button uxReanalyse;
        private Label label1;
        private Panel uxYearPanel;
        /// <summary>
        /// Index of the next list box item to print; it is reset in BeginPrint and carried across
        /// PrintPage calls so each page continues where the last one stopped.
        /// </summary>
        private int _actualLine;

        /// <summary>
        /// Shared Statistics instance; the general section reads it directly, and the year sections
        /// reload it through GetStatisticsForYear before each addStatisticsToForm call.
        /// </summary>
        private Statistics _stat;

        /// <summary>
        /// InitializeComponent must run first because initUI touches the controls, and
        /// _categoryInfo must be assigned before initUI because getStatistics reads it.
        /// </summary>
        public StatisticForm(CTALManager talm, CategoryInfo categoryInfo) : base(talm) {
            InitializeComponent();
            _categoryInfo = categoryInfo;
            initUI();
        }

        /// <summary>
        /// Standard dispose pattern: the designer container is released only on an explicit
        /// Dispose, not from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout: the statistics list fills the white upper panel, and the print,
        /// preview and close buttons sit in a bottom panel under a 3D separator line. The year
        /// spinner's range set here is widened at runtime by initUI.
        /// </summary>
        private void InitializeComponent() {
            var resources = new ResourceManager(typeof(StatisticForm));
            panel1 = new Panel();
            uxYearPanel = new Panel();
            label1 = new Label();
            uxReanalyse = new System.Windows.Forms.Button();
            uxYear = new NumericUpDown();
            uxStatistics = new ListBox();
            panel2 = new Panel();
            uxCancel = new System.Windows.Forms.Button();
            uxPrintPreview = new System.Windows.Forms.Button();
            uxPrint = new System.Windows.Forms.Button();
            uxSeperator = new Label();
            printDocument1 = new PrintDocument();
            printDialog1 = new PrintDialog();
            printPreviewDialog1 = new PrintPreviewDialog();
            panel1.SuspendLayout();
            uxYearPanel.SuspendLayout();
            ((ISupportInitialize)(uxYear)).BeginInit();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.AutoScroll = true;
            panel1.BackColor = Color.White;
            panel1.Controls.Add(uxYearPanel);
            panel1.Controls.Add(uxStatistics);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(734, 514);
            panel1.TabIndex = 0;
            // 
            // uxYearPanel
            // 
            uxYearPanel.Controls.Add(label1);
            uxYearPanel.Controls.Add(uxReanalyse);
            uxYearPanel.Controls.Add(uxYear);
            uxYearPanel.Location = new Point(24, 16);
            uxYearPanel.Name = "uxYearPanel";
            uxYearPanel.Size = new Size(296, 24);
            uxYearPanel.TabIndex = 7;
            // 
            // label1
            // 
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(100, 20);
            label1.TabIndex = 6;
            label1.Text = "Analysejahr";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // uxReanalyse
            // 
            uxReanalyse.FlatStyle = FlatStyle.System;
            uxReanalyse.Location = new Point(200, 0);
            uxReanalyse.Name = "uxReanalyse";
            uxReanalyse.Size = new Size(80, 20);
            uxReanalyse.TabIndex = 5;
            uxReanalyse.Text = "Aktualisieren";
            uxReanalyse.Click += uxReanalyse_Click;
            // 
            // uxYear
            // 
            uxYear.Location = new Point(104, 0);
            uxYear.Maximum = new decimal(new[] {
                2020,
                0,
                0,
                0
            });
            uxYear.Minimum = new decimal(new[] {
                1970,
                0,
                0,
                0
            });
            uxYear.Name = "uxYear";
            uxYear.Size = new Size(88, 20);
            uxYear.TabIndex = 4;
            uxYear.Value = new decimal(new[] {
                1970,
                0,
                0,
                0
            });
            // 
            // uxStatistics
            // 
            uxStatistics.Anchor = (AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom) |
                                                    AnchorStyles.Left) |
                                                   AnchorStyles.Right));
            uxStatistics.BackColor = Color.White;
            uxStatistics.BorderStyle = BorderStyle.None;
            uxStatistics.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            uxStatistics.ItemHeight = 16;
            uxStatistics.Location = new Point(24, 48);
            uxStatistics.Name = "uxStatistics";
            uxStatistics.Size = new Size(688, 368);
            uxStatistics.TabIndex = 3;
            // 
            // panel2
            // 
            panel2.Controls.Add(uxCancel);
            panel2.Controls.Add(uxPrintPreview);
            panel2.Controls.Add(uxPrint);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(0, 458);
            panel2.Name = "panel2";
            panel2.Size = new Size(734, 56);
            panel2.TabIndex = 1;
            // 
            // uxCancel
            // 
            uxCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            uxCancel.DialogResult = DialogResult.Cancel;
            uxCancel.FlatStyle = FlatStyle.System;
            uxCancel.Location = new Point(640, 16);
            uxCancel.Name = "uxCancel";
            uxCancel.TabIndex = 0;
            uxCancel.Text = "Schließen";
            // 
            // uxPrintPreview
            // 
            uxPrintPreview.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            uxPrintPreview.FlatStyle = FlatStyle.System;
            uxPrintPreview.Location = new Point(480, 16);
            uxPrintPreview.Name = "uxPrintPreview";
            uxPrintPreview.TabIndex = 0;
            uxPrintPreview.Text = "Vorschau";
            uxPrintPreview.Click += uxPrintPreview_Click;
            // 
            // uxPrint
            // 
            uxPrint.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            uxPrint.FlatStyle = FlatStyle.System;
            uxPrint.Location = new Point(560, 16);
            uxPrint.Name = "uxPrint";
            uxPrint.TabIndex = 0;
            uxPrint.Text = "Drucken";
            uxPrint.Click += uxPrint_Click;
            // 
            // uxSeperator
            // 
            uxSeperator.BorderStyle = BorderStyle.Fixed3D;
            uxSeperator.Dock = DockStyle.Bottom;
            uxSeperator.Location = new Point(0, 456);
            uxSeperator.Name = "uxSeperator";
            uxSeperator.Size = new Size(734, 2);
            uxSeperator.TabIndex = 2;
            // 
            // printDocument1
            // 
            printDocument1.BeginPrint += printDocument1_BeginPrint;
            printDocument1.PrintPage += PrintDocument1_PrintPage;
            // 
            // printPreviewDialog1
            // 
            printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            printPreviewDialog1.ClientSize = new Size(400, 300);
            printPreviewDialog1.Document = printDocument1;
            printPreviewDialog1.Enabled = true;
            printPreviewDialog1.Icon = ((Icon) (resources.GetObject("printPreviewDialog1.Icon")));
            printPreviewDialog1.Location = new Point(277, 17);
            printPreviewDialog1.MinimumSize = new Size(375, 250);
            printPreviewDialog1.Name = "printPreviewDialog1";
            printPreviewDialog1.TransparencyKey = Color.Empty;
            printPreviewDialog1.Visible = false;
            // 
            // StatisticForm
            // 
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(734, 514);
            Controls.Add(uxSeperator);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Icon = ((Icon) (resources.GetObject("$this.Icon")));
            MinimumSize = new Size(750, 550);
            Name = "StatisticForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Statistiken";
            panel1.ResumeLayout(false);
            uxYearPanel.ResumeLayout(false);
            ((ISupportInitialize)(uxYear)).EndInit();
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Replaces the designer's German captions with localized texts looked up through getText.
        /// </summary>
        public override void Translate() {
            base.Translate();
            Text = getText("LicenseInfo.Statistics");
            label1.Text = getText("Analysejahr");
            uxReanalyse.Text = getText("Aktualisieren");
            uxPrintPreview.Text = getText("Preview");
            uxPrint.Text = getText("Print");
            uxCancel.Text = getText("Close");
        }

        #endregion

        /// <summary>
        /// Shows the year panel only when one of the three license flags is set; in all other cases
        /// the year sections are skipped later as well.
        /// </summary>
        private void initUI() {
            if (LicenseController.Licenser.IsVelsaNo ||
                LicenseController.Licenser.IsVelsaNo2 ||
                LicenseController.Licenser.IsMyLine) {
                uxYearPanel.Visible = true;
                // Maximum must be raised before Value is set, because a NumericUpDown throws when
                // Value leaves its range. For example, with the designer maximum of 2020 and a
                // current year of 2024, setting Value first would fail.
                uxYear.Maximum = DateTime.Now.Year;
                uxYear.Value = DateTime.Now.Year;
            }
            else {
                uxYearPanel.Visible = false;
            }

            // Fills the list once at construction; later refreshes go through the Aktualisieren
            // button and only redo the enhanced part.
            getStatistics();
        }

        /// <summary>
        /// Builds the general statistics text line by line, snapshots it, and then hands over to
        /// getEnhancedStatistics, which clears and rebuilds the list from that snapshot.
        /// </summary>
        private void getStatistics() {
            lockControls(true);
            uxStatistics.Items.Clear();
            uxStatistics.BeginUpdate();
            try {
                // A new Statistics object is computed for the category here; the year sections
                // reuse it afterwards.
                _stat = new Statistics(_categoryInfo);
                uxStatistics.Items.Add(getText("Gesamtanzahl"));
                uxStatistics.Items.Add("-----------------------------------------------------------------------------");
                // Main totals use PadRight so the label starts at the left edge, while the
                // sub-rows below use PadLeft to appear indented under it. For example, a
                // 10-character label becomes 11 spaces plus the text.
                uxStatistics.Items.Add($"{getText("AnzahlDerPatienten").PadRight(PAD)}: {_stat.Patients}");
                uxStatistics.Items.Add($"{getText("AnzahlderMänner").PadLeft(PAD)}: {_stat.Men}");
                uxStatistics.Items.Add($"{getText("AnzahlderFrauen").PadLeft(PAD)}: {_stat.Women}");
                uxStatistics.Items.Add("");
                uxStatistics.Items.Add($"{getText("AnzahlderMessungen").PadRight(PAD)}: {_stat.Measures}");
                uxStatistics.Items.Add($"{getText("AnzahlderMänner").PadLeft(PAD)}: {_stat.MeasuresMen}");
                uxStatistics.Items.Add($"{getText("AnzahlderFrauen").PadLeft(PAD)}: {_stat.MeasuresWomen}");

                uxStatistics.Items.Add("");
                uxStatistics.Items.Add("");
                uxStatistics.Items.Add(getText("AuswertungDerBenutzer"));
                uxStatistics.Items.Add("-----------------------------------------------------------------------------");
                // One line per user, showing the measurement count that IssuerManager returns for
                // that user.
                var issuerMg = new IssuerManager();
                foreach (IssuerInfo issuerInfo in issuerMg.List()) {
                    string counter = issuerMg.GetMeasureCount(issuerInfo).ToString();
                    string res = $"{issuerInfo.Username.PadLeft(PAD)}: {counter}";
                    uxStatistics.Items.Add(res);
                }

                uxStatistics.Items.Add("");
                uxStatistics.Items.Add("");
                uxStatistics.Items.Add(getText("durchschnAnzahlDerMessungenProPatient"));
                uxStatistics.Items.Add("-----------------------------------------------------------------------------");
                uxStatistics.Items.Add($"{getText("Gesamt").PadLeft(PAD)}: {_stat.MeasuresMean:N2}");
                uxStatistics.Items.Add($"{getText("Maenner").PadLeft(PAD)}: {_stat.MeasuresMeanMen:N2}");
                uxStatistics.Items.Add($"{getText("Frauen").PadLeft(PAD)}: {_stat.MeasuresMeanWomen:N2}");
                uxStatistics.Items.Add("");
                uxStatistics.Items.Add("");
                uxStatistics.Items.Add(getText("AnzahlDerMessungenProJahr"));
                uxStatistics.Items.Add("-----------------------------------------------------------------------------");

                // Each entry must be a string array with at least 13 elements, the year followed
                // by twelve monthly counts; the foreach cast throws InvalidCastException for any
                // other element type.
                ArrayList list = _stat.ListByYear;
                string[] month = {
                    getText("Year"),
                    getText("JAN"),
                    getText("FEB"),
                    getText("MÄR"),
                    getText("APR"),
                    getText("MAI"),
                    getText("JUN"),
                    getText("JUL"),
                    getText("AUG"),
                    getText("SEP"),
                    getText("OKT"),
                    getText("NOV"),
                    getText("DEZ")
                };
                // Header row: the year label, two spaces, then twelve month names, each
                // right-aligned in 5 characters plus a space, so the columns match the value rows
                // below.
                string line = month[0] + "  ";
                for (int i = 1; i <= 12; i++) {
                    line += $"{month[i].PadLeft(5)} ";
                }

                uxStatistics.Items.Add(line);

                foreach (string[] yearValues in list) {
                    line = yearValues[0] + "  ";
                    for (int i = 1; i <= 12; i++) {
                        string value = yearValues[i];
                        line += $"{value.PadLeft(5)} ";
                    }

                    uxStatistics.Items.Add(line);
                }

                uxStatistics.Items.Add("");
                uxStatistics.Items.Add("");

                // Copies every string item into the snapshot; non-string items are skipped by the
                // as cast.
                for (int i = 0;
                     i < uxStatistics.Items.Count;
                     i++) {
                    string s = uxStatistics.Items[i] as string;
                    if (s != null) {
                        _publicStatistics.Add(s);
                    }
                }

                // Called inside the try, so its own BeginUpdate and lockControls calls are nested
                // within the outer ones.
                getEnhancedStatistics();
            }
            finally {
                uxStatistics.EndUpdate();
                lockControls(false);
            }
        }

        /// <summary>
        /// Appends one block of sections for a year, or for all years when year is 0 or less; a
        /// null statistics object adds nothing. Missing counter or mean values print as 0, and
        /// missing maximum-decrease entries print as a dash.
        /// </summary>
        private void addStatisticsToForm(Statistics statistics, int year) {
            if (statistics == null) {
                return;
            }

            string headline = string.Empty;
            // Every section below picks its headline the same way: a positive year gets the
            // per-year text followed by the year number, and any other value gets the overall
            // text.
            if (0 < year) {
                headline = getText("AnzahlDerGemessenenPatientenImJahr") + $" {year}";
            }
            else {
                headline = getText("AnzahlDerGemessenenPatientenInsgesamt");
            }

            uxStatistics.Items.Add(headline);
            uxStatistics.Items.Add("=============================================================================");
            // N0 formats the count with group separators and no decimals, so 1234 shows as 1,234
            // or 1.234 depending on culture.
            uxStatistics.Items.Add(
                $"{getText("Gesamt").PadLeft(PAD)}: {statistics.Counter?.Both ?? 0:N0}");
            uxStatistics.Items.Add(
                $"{getText("Maenner").PadLeft(PAD)}: {statistics.Counter?.Men ?? 0:N0}");
            uxStatistics.Items.Add(
                $"{getText("Frauen").PadLeft(PAD)}: {statistics.Counter?.Women ?? 0:N0}");
            uxStatistics.Items.Add("");
            uxStatistics.Items.Add("");


            if (0 < year) {
                headline = getText("GewichtsentwicklungÜberAllePatientenImJahr") + $" {year}";
            }
            else {
                headline = getText("GewichtsentwicklungÜberAllePatientenImJahrInsgesam");
            }

            uxStatistics.Items.Add(headline);
            uxStatistics.Items.Add("-----------------------------------------------------------------------------");
            // Each mean is printed with one decimal in kg, followed by its percentage in brackets,
            // as in "72,4 kg (3,1 %)" under a German culture.
            uxStatistics.Items.Add(
                $"{getText("Gesamt").PadLeft(PAD)}: {statistics.MeanWeight?.Both.Value ?? 0:N1} kg ({statistics.MeanWeight?.Both.ValuePercent ?? 0:N1} %)");
            uxStatistics.Items.Add(
                $"{getText("Maenner").PadLeft(PAD)}: {statistics.MeanWeight?.Male.Value ?? 0:N1} kg ({statistics.MeanWeight?.Male.ValuePercent ?? 0:N1} %)");
            uxStatistics.Items.Add(
                $"{getText("Frauen").PadLeft(PAD)}: {statistics.MeanWeight?.Female.Value ?? 0:N1} kg ({statistics.MeanWeight?.Female.ValuePercent ?? 0:N1} %)");
            uxStatistics.Items.Add("");
            uxStatistics.Items.Add("");

            if (0 < year) {
                headline = getText("EntwicklungKörperfettImJahr") + $" {year}";
            }
            else {
                headline = getText("EntwicklungKörperfettInsgesamt");
            }

            uxStatistics.Items.Add(headline);
            uxStatistics.Items.Add("-----------------------------------------------------------------------------");
            uxStatistics.Items.Add(
                $"{getText("Gesamt").PadLeft(PAD)}: {statistics.MeanFm?.Both.Value ?? 0:N1} kg ({statistics.MeanFm?.Both.ValuePercent ?? 0:N1} %)");
            uxStatistics.Items.Add(
                $"{getText("Maenner").PadLeft(PAD)}: {statistics.MeanFm?.Male.Value ?? 0:N1} kg ({statistics.MeanFm?.Male.ValuePercent ?? 0:N1} %)");
            uxStatistics.Items.Add(
                $"{getText("Frauen").PadLeft(PAD)}: {statistics.MeanFm?.Female.Value ?? 0:N1} kg ({statistics.MeanFm?.Female.ValuePercent ?? 0:N1} %)");
            uxStatistics.Items.Add("");
            uxStatistics.Items.Add($"{getText("gesamterFettabbau").PadLeft(PAD)}: {statistics.SumFatReduction:N1} kg");
            uxStatistics.Items.Add("");
            uxStatistics.Items.Add("");

            if (0 < year) {
                headline = getText("EntwicklungKörperzellmasseImJahr") + $" {year}";
            }
            else {
                headline = getText("EntwicklungKörperzellmasseInsgesamt");
            }

            uxStatistics.Items.Add(headline);
            uxStatistics.Items.Add("-----------------------------------------------------------------------------");
            uxStatistics.Items.Add(
                $"{getText("Gesamt").PadLeft(PAD)}: {statistics.MeanBcm?.Both.Value ?? 0:N1} kg ({statistics.MeanBcm?.Both.ValuePercent ?? 0:N1} %)");
            uxStatistics.Items.Add(
                $"{getText("Maenner").PadLeft(PAD)}: {statistics.MeanBcm?.Male.Value ?? 0:N1} kg ({statistics.MeanBcm?.Male.ValuePercent ?? 0:N1} %)");
            uxStatistics.Items.Add(
                $"{getText("Frauen").PadLeft(PAD)}: {statistics.MeanBcm?.Female.Value ?? 0:N1} kg ({statistics.MeanBcm?.Female.ValuePercent ?? 0:N1} %)");
            uxStatistics.Items.Add("");
            uxStatistics.Items.Add("");

            if (0 < year) {
                headline = getText("EntwicklungKörperwasserImJahr") + $" {year}";
            }
            else {
                headline = getText("EntwicklungKörperwasserInsgesamt");
            }

            uxStatistics.Items.Add(headline);
            uxStatistics.Items.Add("-----------------------------------------------------------------------------");
            uxStatistics.Items.Add(
                $"{getText("Gesamt").PadLeft(PAD)}: {statistics.MeanTbw?.Both.Value ?? 0:N1} kg ({statistics.MeanTbw?.Both.ValuePercent ?? 0:N1} %)");
            uxStatistics.Items.Add(
                $"{getText("Maenner").PadLeft(PAD)}: {statistics.MeanTbw?.Male.Value ?? 0:N1} kg ({statistics.MeanTbw?.Male.ValuePercent ?? 0:N1} %)");
            uxStatistics.Items.Add(
                $"{getText("Frauen").PadLeft(PAD)}: {statistics.MeanTbw?.Female.Value ?? 0:N1} kg ({statistics.MeanTbw?.Female.ValuePercent ?? 0:N1} %)");
            uxStatistics.Items.Add("");
            uxStatistics.Items.Add("");

            if (0 < year) {
                headline = getText("MaximaleGewichtsabnahmeImJahr") + $" {year}";
            }
            else {
                headline = getText("MaximaleGewichtsabnahmeInsgesamt");
            }

            uxStatistics.Items.Add(headline);
            uxStatistics.Items.Add("-----------------------------------------------------------------------------");
            // The name and amount of the largest weight decrease for men; when no such entry
            // exists, a dash is printed instead.
            if (statistics.MaxAbnahmeWeightMale != null) {
                uxStatistics.Items.Add(
                    $"{getText("Maenner").PadLeft(PAD)}: {statistics.MaxAbnahmeWeightMale.Name} {getText("mit")} {statistics.MaxAbnahmeWeightMale.Value:N1} kg");
            }
            else {
                uxStatistics.Items.Add($"{getText("Maenner").PadLeft(PAD)}: -");
            }

            if (statistics.MaxAbnahmeWeightFemale != null) {
                uxStatistics.Items.Add(
                    $"{getText("Frauen").PadLeft(PAD)}: {statistics.MaxAbnahmeWeightFemale.Name} {getText("mit")} {statistics.MaxAbnahmeWeightFemale.Value:N1} kg");
            }
            else {
                uxStatistics.Items.Add($"{getText("Frauen").PadLeft(PAD)}: -");
            }

            uxStatistics.Items.Add("");
            uxStatistics.Items.Add("");

            if (0 < year) {
                headline = getText("Maximale Körperfettreduktion im Jahr") + $" {year}";
            }
            else {
                headline = getText("MaximaleKörperfettreduktionInsgesamt");
            }

            uxStatistics.Items.Add(headline);
            uxStatistics.Items.Add("-----------------------------------------------------------------------------");
            if (statistics.MaxAbnahmeFmMale != null) {
                uxStatistics.Items.Add(
                    $"{getText("Maenner").PadLeft(PAD)}: {statistics.MaxAbnahmeFmMale.Name} {getText("mit")} {statistics.MaxAbnahmeFmMale.Value:N1} kg");
            }
            else {
                uxStatistics.Items.Add($"{getText("Maenner").PadLeft(PAD)}: -");
            }

            if (statistics.MaxAbnahmeFmFemale != null) {
                uxStatistics.Items.Add(
                    $"{getText("Frauen").PadLeft(PAD)}: {statistics.MaxAbnahmeFmFemale.Name} {getText("mit")} {statistics.MaxAbnahmeFmFemale.Value:N1} kg");
            }
            else {
                uxStatistics.Items.Add($"{getText("Frauen").PadLeft(PAD)}: -");
            }

            uxStatistics.Items.Add("");
            uxStatistics.Items.Add("");
        }

        /// <summary>
        /// Rebuilds the list from the snapshot and then appends the year-based sections. It runs at
        /// construction and on each refresh, so the general section is never recomputed here.
        /// </summary>
        private void getEnhancedStatistics() {
            lockControls(true);
            uxStatistics.BeginUpdate();
            // The list must be cleared first because the snapshot already holds the general lines;
            // without the clear they would appear twice.
            uxStatistics.Items.Clear();
            try {
                for (int i = 0;
                     i < _publicStatistics.Count;
                     i++) {
                    string s = _publicStatistics[i] as string;
                    if (s != null) {
                        uxStatistics.Items.Add(s);
                    }
                }

                //Statistiken nach Jahr
                if (LicenseController.Licenser.IsVelsaNo ||
                    LicenseController.Licenser.IsVelsaNo2 ||
                    LicenseController.Licenser.IsMyLine) {
                    // Loads the selected year into the shared _stat and renders it at once,
                    // because the next call overwrites the same object.
                    _stat.GetStatisticsForYear((int) uxYear.Value);
                    addStatisticsToForm(_stat, (int) uxYear.Value);
                    // Year 0 loads the all-years figures, which addStatisticsToForm labels with
                    // its overall headlines.
                    _stat.GetStatisticsForYear(0);
                    addStatisticsToForm(_stat, 0);
                }
            }
            finally {
                uxStatistics.EndUpdate();
                lockControls(false);
            }
        }

        /// <summary>
        /// Previews through the application's PreviewForm bound to printDocument1, so the same
        /// PrintPage handler that prints also produces the preview pages.
        /// </summary>
        private void uxPrintPreview_Click(object sender, EventArgs e) {
            using (var dlg = new PreviewForm(_talm, null, null, PrintTarget.Printer)) {
                dlg.printPreviewControl1.Document = printDocument1;
                dlg.WindowState = FormWindowState.Maximized;
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Prints directly without a printer dialog, then sets DialogResult, which closes the form
        /// when it was opened with ShowDialog.
        /// </summary>
        private void uxPrint_Click(object sender, EventArgs e) {
            printDocument1.Print();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Starts every print or preview run at the first item, because PrintPage resumes from
        /// _actualLine.
        /// </summary>
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e) {
            _actualLine = 0;
        }

        /// <summary>
        /// Draws as many list lines as fit inside the page margins and asks for another page while
        /// items remain. For example, with a margin height of 900 and a line height of 15,
        /// linesPerPage is 60, so 130 items print as pages of 60, 60 and 10.
        /// </summary>
        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e) {
            using (Graphics g = e.Graphics) {
                Rectangle rect = e.MarginBounds;
                Font printFont = uxStatistics.Font;
                float x = rect.X;
                float y = rect.Y;
                float lineHeight = g.MeasureString("X", printFont).Height;
                var sFormat = new StringFormat(StringFormatFlags.NoWrap);
                // linesPerPage is a float, so a value such as 60.5 still lets count reach 60 and
                // draws 61 lines.
                float linesPerPage = rect.Height / printFont.GetHeight(g);
                int count = 0;
                // y is recomputed from count for each line, so the lineHeight added after drawing
                // does not affect where the next line goes.
                while (count < linesPerPage) {
                    if (_actualLine < uxStatistics.Items.Count) {
                        y = rect.Top + count * printFont.GetHeight(g);
                        string line = $"{uxStatistics.Items[_actualLine]}";
                        g.DrawString(line,
                            printFont,
                            Brushes.Black,
                            x,
                            y,
                            sFormat);
                        y += lineHeight;
                        _actualLine++;
                        count++;
                    }
                    else {
                        // Once the items run out, count is pushed past linesPerPage to end the
                        // loop.
                        count = (int) linesPerPage + 1;
                    }
                }

                // Requests another page only while undrawn items remain; when the last item lands
                // on this page, diff is 0 and printing stops.
                int diff = uxStatistics.Items.Count - _actualLine;
                if (0 < diff) {
                    e.HasMorePages = true;
                }
                else {
                    e.HasMorePages = false;
                }
            }
        }


        /// <summary>
        /// Rebuilds the list for the year currently chosen in the spinner, without recomputing the
        /// general statistics.
        /// </summary>
        private void uxReanalyse_Click(object sender, EventArgs e) {
            getEnhancedStatistics();
        }
    }
}
