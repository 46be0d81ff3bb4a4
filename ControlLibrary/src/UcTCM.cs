/*
 * A composite control shows fat mass, extracellular mass, body cell mass and their ratio as a
 * header label, a pie chart and a legend. Each value and color property forwards what it is given
 * to both the pie and the legend, so the two always show the same figures and colors. The
 * constructor keeps the translation manager before building the child controls, because the legend
 * is created with it. The Resize handler keeps the control at a minimum size and fits the pie into
 * a centered square between the header and the legend.
 */
namespace ControlLibrary
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using BelvaLor.Info;
    using BelvaLor.Framework;
    using TALManager;

    public class UcTCM : System.Windows.Forms.UserControl
    {
        private TCMLegend uiTCMLegend;
        private TCMPie uiTCMPie;

        // Der Talm braucht wir für Localizierung und so
        private CTALManager _talm;

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        double _fm = 30;

        [Category("Appearance"),
        Description("Fettmasse"),
        Browsable(true)]
        public double Fm
        {
            get
            {
                return _fm;
            }
            set
            {
                // Each value goes to both legend and pie so they stay in step, and unchanged
                // values are skipped. The field starts at the value the designer gives the children,
                // so any first value that differs from it reaches them.
                if (value != _fm)
                {
                    _fm = value;
                    uiTCMLegend.Fm = _fm;
                    uiTCMPie.FmPercent = _fm;
                }
            }
        }
        /// <summary>
        /// Starts at 50, the same Ecm and EcmPercent the designer gives the children, so setting 50
        /// first forwards nothing.
        /// </summary>
        double _ecm = 50;

        [Category("Appearance"),
        Description("Extrazelluläre Masse"),
        Browsable(true)]
        public double Ecm
        {
            get
            {
                return _ecm;
            }
            set
            {
                // An exact double comparison, so only a value that differs from the stored one
                // reaches the children.
                if (value != _ecm)
                {
                    _ecm = value;
                    uiTCMLegend.Ecm = _ecm;
                    uiTCMPie.EcmPercent = _ecm;
                }
            }
        }
        /// <summary>
        /// Starts at 50, matching the designer's Bcm and BcmPercent.
        /// </summary>
        double _bcm = 50;

        [Category("Appearance"),
        Description("Extrazelluläre Masse"),
        Browsable(true)]
        public double Bcm
        {
            get
            {
                return _bcm;
            }
            set
            {
                if (value != _bcm)
                {
                    _bcm = value;
                    uiTCMLegend.Bcm = _bcm;
                    uiTCMPie.BcmPercent = _bcm;
                }
            }
        }
        /// <summary>
        /// Starts at 0, matching the designer's EcmDivBcm on both children.
        /// </summary>
        double _ecmDivBcm = 0;

        [Category("Appearance"),
        Description("Extrazelluläre Masse"),
        Browsable(true)]
        public double EcmDivBcm
        {
            get
            {
                return _ecmDivBcm;
            }
            set
            {
                if (value != _ecmDivBcm)
                {
                    _ecmDivBcm = value;
                    // The ratio is not computed from Ecm and Bcm here, so callers must set it
                    // themselves to keep it consistent.
                    uiTCMLegend.EcmDivBcm = _ecmDivBcm;
                    uiTCMPie.EcmDivBcm = _ecmDivBcm;
                }
            }
        }
        private Label uiHeaderText;
        /// <summary>
        /// Write-only; it replaces the designer's placeholder text "Test" and then repaints the
        /// control.
        /// </summary>
        public string HeaderText
        {
            set
            {
                uiHeaderText.Text = value;
                this.Invalidate();
            }
        }


        public UcTCM(CTALManager talm)
        {
            // This must run before InitializeComponent, which passes the manager to the new
            // legend; otherwise the legend would get null.
            _talm = talm;

            // Diese Aufrufe sind für den Windows.Forms-Designer erforderlich.
            InitializeComponent();
        }

        [Category("Appearance"),
        Description(""),
        Browsable(true)]
        public Color ColorEcm
        {
            set
            {
                // Write-only with no change check or backing field, so every assignment restyles
                // both children.
                uiTCMPie.ColorEcm = value;
                uiTCMLegend.ColorEcm = value;
            }
        }
        [Category("Appearance"),
        Description(""),
        Browsable(true)]
        public Color ColorFm
        {
            set
            {
                uiTCMPie.ColorFm = value;
                uiTCMLegend.ColorFm = value;
            }
        }

        [Category("Appearance"),
        Description(""),
        Browsable(true)]
        public Color ColorBcm
        {
            set
            {
                uiTCMPie.ColorBcm = value;
                uiTCMLegend.ColorBcm = value;
            }
        }
        [Category("Appearance"),
        Description(""),
        Browsable(true)]
        public Color ColorFfm
        {
            set
            {
                uiTCMPie.ColorFfm = value;
                uiTCMLegend.ColorFfm = value;
            }
        }

        /// <summary> 
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code
        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.uiTCMLegend = new TCMLegend(_talm);
            this.uiHeaderText = new Label();
            this.uiTCMPie = new TCMPie(this.components);
            this.SuspendLayout();
            // 
            // uiTCMLegend
            // 
            this.uiTCMLegend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiTCMLegend.BackColor = System.Drawing.Color.Transparent;
            this.uiTCMLegend.Bcm = 50;
            this.uiTCMLegend.ColorBcm = System.Drawing.Color.Tomato;
            this.uiTCMLegend.ColorEcm = System.Drawing.Color.Plum;
            this.uiTCMLegend.ColorFfm = System.Drawing.Color.DarkTurquoise;
            this.uiTCMLegend.ColorFm = System.Drawing.Color.Gold;
            this.uiTCMLegend.ColorItemHeight = 10;
            this.uiTCMLegend.ColorItemWidth = 10;
            this.uiTCMLegend.Ecm = 50;
            this.uiTCMLegend.EcmDivBcm = 0;
            this.uiTCMLegend.Ffm = 70;
            this.uiTCMLegend.Fm = 30;
            this.uiTCMLegend.LineIntend = 0.4;
            this.uiTCMLegend.Location = new System.Drawing.Point(4, 176);
            this.uiTCMLegend.Name = "uiTCMLegend";
            this.uiTCMLegend.Size = new System.Drawing.Size(244, 88);
            this.uiTCMLegend.TabIndex = 0;
            this.uiTCMLegend.TabStop = false;
            this.uiTCMLegend.UseLocalizer = true;
            // 
            // uiHeaderText
            // 
            this.uiHeaderText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiHeaderText.BackColor = System.Drawing.Color.Transparent;
            this.uiHeaderText.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.uiHeaderText.Location = new System.Drawing.Point(4, 4);
            this.uiHeaderText.Name = "uiHeaderText";
            this.uiHeaderText.Size = new System.Drawing.Size(244, 12);
            this.uiHeaderText.TabIndex = 1;
            this.uiHeaderText.Text = "Test";
            this.uiHeaderText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uiTCMPie
            // 
            this.uiTCMPie.BcmFrom = 0;
            this.uiTCMPie.BcmPercent = 50;
            this.uiTCMPie.BcmText = "Körperzellmasse";
            this.uiTCMPie.BcmTo = 0;
            this.uiTCMPie.ColorBcm = System.Drawing.Color.Tomato;
            this.uiTCMPie.ColorEcm = System.Drawing.Color.Plum;
            this.uiTCMPie.ColorFfm = System.Drawing.Color.DarkTurquoise;
            this.uiTCMPie.ColorFm = System.Drawing.Color.Gold;
            this.uiTCMPie.Depth = 10;
            this.uiTCMPie.EcmDivBcm = 0;
            this.uiTCMPie.EcmDivBcmText = "ECM / BCM-Verhältnis";
            this.uiTCMPie.EcmPercent = 50;
            this.uiTCMPie.EcmText = "Extracelluläre Masse";
            this.uiTCMPie.FmFrom = 0;
            this.uiTCMPie.FmPercent = 30;
            this.uiTCMPie.FmText = "Fettmasse";
            this.uiTCMPie.FmTo = 0;
            this.uiTCMPie.HeaderText = null;
            this.uiTCMPie.LineColor = System.Drawing.Color.Black;
            this.uiTCMPie.Location = new System.Drawing.Point(52, 20);
            this.uiTCMPie.Maximum = 100;
            this.uiTCMPie.Name = "uiTCMPie";
            this.uiTCMPie.Size = new System.Drawing.Size(148, 148);
            this.uiTCMPie.TabIndex = 2;
            this.uiTCMPie.TabStop = false;
            this.uiTCMPie.UseLocalizer = true;
            this.uiTCMPie.Value = 80;
            // 
            // UcTCM
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.uiHeaderText);
            this.Controls.Add(this.uiTCMLegend);
            this.Controls.Add(this.uiTCMPie);
            this.Name = "UcTCM";
            this.Size = new System.Drawing.Size(256, 268);
            this.Resize += new System.EventHandler(this.UserControl1_Resize);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Assigning Width or Height here raises Resize again, and that nested call then sees the
        /// enlarged size.
        /// </summary>
        private void UserControl1_Resize(object sender, EventArgs e)
        {
            if (260 > this.Width)
            {
                this.Width = 260;
            }
            if (270 > this.Height)
            {
                this.Height = 270;
            }
            int xintend = 5;
            int yintend = 5;

            int AvailableWidth = this.Width - (2*xintend);

            // Header liegt immer oben
            int piestarty = (2*yintend) + uiHeaderText.Height;
            // Example: height 270, legend 88, header 12 and four gaps of 5 give 150; width 260
            // gives AvailableWidth 250.
            int pieMaxHeight = Height - uiTCMLegend.Height - uiHeaderText.Height - (4 * yintend);

            // Header liegt immer oben
            uiTCMPie.Top = piestarty;
            
            // Capping at the width keeps the square pie from overflowing horizontally.
            if(pieMaxHeight > AvailableWidth)
                pieMaxHeight = AvailableWidth;

            // Only the pie is placed here; the header and legend follow their anchors. In the
            // example the pie becomes 150 by 150 at left (260 - 150) / 2 = 55 and top 22.
            uiTCMPie.Width = uiTCMPie.Height = pieMaxHeight;
            uiTCMPie.Left = (Width - pieMaxHeight) / 2;
        }
    }
}
