/*
 * Draws a horizontal bar whose scale from Min to Max is split into coloured bands by a list of
 * Range thresholds, with a marker at the current Position. Painting runs in a fixed order. First
 * the bar is filled white and the area from the last threshold to Max is painted in BarColor. Then
 * each band from the previous threshold, or from Min for the first band, to its own Value is
 * painted in that range's colour. Black vertical lines are drawn at each threshold, then the
 * marker, then the outer frame. The marker is a smilie bitmap chosen from the range containing
 * Position, or a circle when smilies are off. Ranges are used in the order they were added, so the
 * bands and the range lookup only line up when the Values ascend.
 */
namespace ControlLibrary
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Collections.Generic;

    /// <summary>
    /// Bargraph mit 2 Bereichen
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(StatBar), "Resources.STATBAR.BMP")]
    public class RangeBar : StatBarBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private Color _pointBorderColor = Color.Black;
        private Color _pointBackgroundColor = Color.LemonChiffon;
        private SmilieType _defaultSmilieType;
        /// <summary>
        /// The thresholds, kept in insertion order; nothing here sorts them.
        /// </summary>
        private List<Range> _ranges = new List<Range>();

        #region Enumerations
        /// <summary>
        /// Selects which face bitmap drawSmilie shows for a range.
        /// </summary>
        public enum SmilieType
        {
            Happy,
            Neutral,
            Sad,
        }
        #endregion

        [Category("Appearance"), Description("Randfarbe der Positionsmarkierung."), DefaultValue("LemonChiffon")]
        public Color PointBorderColor
        {
            get
            {
                return _pointBorderColor;
            }
            set
            {
                if (value != _pointBorderColor)
                {
                    _pointBorderColor = value;
                    Invalidate();
                }
            }
        }

        [Category("Appearance"), Description("Farbe der Positionsmarkierung."), DefaultValue("Black")]
        public Color PointBackgroundColor
        {
            get
            {
                return _pointBackgroundColor;
            }
            set
            {
                if (value != _pointBackgroundColor)
                {
                    _pointBackgroundColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Used when no range has a Value above Position, for example when Position is at or past
        /// the last threshold or no ranges exist.
        /// </summary>
        [Category("Appearance"), Description("Standard-Smilie"), DefaultValue("Neutral")]
        public SmilieType DefaultSmilieType
        {
            get
            {
                return _defaultSmilieType;
            }
            set
            {
                if (value != _defaultSmilieType)
                {
                    _defaultSmilieType = value;
                    Invalidate();
                }
            }
        }

        #region Constructors
        public RangeBar()
        {
            InitializeComponent();
            init();
        }

        /// <summary>
        /// The control is registered with the container before its components are created.
        /// </summary>
        public RangeBar(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            init();
        }
        #endregion

        /// <summary>
        /// Der Wertebereich
        /// </summary>
        public class Range
        {
            /// <summary>
            /// Upper bound of the band; the band starts at the previous range's Value, or at Min
            /// for the first range.
            /// </summary>
            public double Value { get; set; }
            public Color Color { get; set; }
            public SmilieType SmilieType { get; set; }
            public string Category { get; set; }

            public Range(double value, Color color, SmilieType smilieType, string category)
            {
                Value = value;
                Color = color;
                SmilieType = smilieType;
                Category = category;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #region BaseControl Overrides
        /// <summary>
        /// Each later step paints over the earlier ones, so the threshold lines and marker stay
        /// visible on top of the bands, and the frame is drawn last.
        /// </summary>
        protected override void paintGraphics(System.Drawing.Graphics g)
        {
            // Smoothing is turned off and grid-fitted text is used so band edges and lines land on
            // whole pixels.
            g.SmoothingMode = SmoothingMode.None;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;

            drawBackground(g);

            // The frame pen is created up front but only used for the final rectangle, after all
            // other drawing.
            using (System.Drawing.Pen pen = new System.Drawing.Pen(_borderColor, _borderWidth))
            {
                drawGradients(g);
                drawBorders(g);
                drawSuccessImage(g);

                g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
        #endregion

        public void Clear()
        {
            // Resets the limits, target and position to 0 and drops all ranges, so the next paint
            // shows only the white background and frame.
            this.LimitHigh = 0;
            this.LimitLow = 0;
            this.Target = 0;
            this.Position = 0;

            _ranges.Clear();
        }

        /// <summary>
        /// Appends the range without sorting or repainting, so callers must add ranges in ascending
        /// Value order and repaint themselves.
        /// </summary>
        public void AddRange(Range value)
        {
            _ranges.Add(value);
        }

        /// <summary>
        /// Returns the first range whose Value exceeds Position, or null if there is none.
        /// </summary>
        public Range GetRange()
        {
            return getRange();
        }

        #region Private Metods
        private void init()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

            this.Width = 300;
            this.Height = 20;

            // The default scale top is 50, so a 300-pixel-wide bar maps each unit to 6 pixels when
            // Min is 0.
            this.Max = 50;
        }

        private void drawBorders(System.Drawing.Graphics g)
        {
            // Every threshold gets a black line at the current border width, including the last
            // one, which separates the final band from the BarColor area.
            foreach (Range range in _ranges)
            {
                drawLine(g, range.Value, Color.Black);
            }
        }

        private void drawBackground(System.Drawing.Graphics g)
        {
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);

            using (Brush br = new SolidBrush(Color.White))
            {
                g.FillRectangle(br, rect);
            }

            // With no ranges only the white fill remains; otherwise the area from the last
            // threshold up to Max is painted in BarColor, and drawGradients then overlays the
            // coloured bands.
            if (_ranges.Count == 0)
                return;

            Range range = _ranges[_ranges.Count - 1];
            drawGradient(g, range.Value, _max, BarColor);
        }

        private void drawGradients(System.Drawing.Graphics g)
        {
            if (_ranges.Count == 0)
                return;

            for (int i = 0; i < _ranges.Count; i++)
            {
                Range currentRange = _ranges[i];
                // The first band gets a synthetic start at Min, so ranges 10 and 30 on a 0 to 50
                // scale yield bands 0 to 10 and 10 to 30.
                Range previousRange = (i > 0) ? _ranges[i - 1] : new Range(this.Min, currentRange.Color, SmilieType.Neutral, string.Empty);

                drawGradient(g, previousRange.Value, currentRange.Value, currentRange.Color);
            }
        }

        /// <summary>
        /// Converts both ends to pixels and fills that column span over the full height. For
        /// example, with Min 0, Max 50 and Width 300, a band from 10 to 30 covers x 60 to 180.
        /// </summary>
        private void drawGradient(System.Drawing.Graphics g, double posFrom, double posTo, System.Drawing.Color color)
        {
            int x = getPositionOnControl(posFrom);
            int x2 = getPositionOnControl(posTo);

            // A band starting left of the control (x below 0) is skipped entirely rather than
            // clipped. So is a band without width, and every band when the control has no height.
            if (0 > x || 0 >= x2 || x >= x2 || 0 >= this.Height)
                return;

            Rectangle rect = new Rectangle(x, 0, x2 - x, this.Height);

            // With gradient colours on, the band fades horizontally from the colour to a
            // lightness-corrected variant; otherwise it is filled flat with that corrected variant
            // alone.
            if (this._gradientColors)
            {
                Color newColor = ColorUtil.CreateColorWithCorrectedLightness(color, ColorUtil.BrightnessEnhancementFactor2);

                using (Brush myBrush = new LinearGradientBrush(rect,
                    color, newColor, LinearGradientMode.Horizontal))
                {
                    g.FillRectangle(myBrush, rect);
                }
            }
            else
            {
                using (Brush br = new SolidBrush(ColorUtil.CreateColorWithCorrectedLightness(color, ColorUtil.BrightnessEnhancementFactor2)))
                {
                    g.FillRectangle(br, rect);
                }
            }
        }

        private void drawLine(System.Drawing.Graphics g, double pos, System.Drawing.Color color)
        {
            drawLine(g, pos, color, false);
        }

        /// <summary>
        /// Draws a vertical line from the top row to Height - 1 at the pixel matching pos, using
        /// the border width as the pen width; dashed switches the pen to a dotted style.
        /// </summary>
        private void drawLine(System.Drawing.Graphics g, double pos, System.Drawing.Color color, bool dashed)
        {
            using (System.Drawing.Pen borderPen = new System.Drawing.Pen(color, _borderWidth))
            {
                int x = getPositionOnControl(pos);

                if (dashed)
                {
                    borderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                }

                g.DrawLine(borderPen, x, 0, x, this.Height - 1);
            }
        }

        /// <summary>
        /// The circle's diameter is half the control height, centred at the position with a
        /// one-pixel shift up and left. For example, with Height 20 the circle is 10 by 10 and its
        /// top edge is at 10 - 5 - 1 = 4.
        /// </summary>
        private void drawPoint(System.Drawing.Graphics g)
        {
            int Radius = (int)(this.Height * 0.5);

            using (System.Drawing.Pen borderPen = new System.Drawing.Pen(this._pointBorderColor, 2f))
            {
                using (Brush br = new SolidBrush(this._pointBackgroundColor))
                {
                    g.FillEllipse(br, getPositionOnControl(this._position) - (Radius / 2) - 1, (this.Height / 2) - (Radius / 2) - 1, Radius, Radius);
                    g.DrawEllipse(borderPen, getPositionOnControl(this._position) - (Radius / 2) - 1, (this.Height / 2) - (Radius / 2) - 1, Radius, Radius);
                }
            }
        }

        private void drawSuccessImage(System.Drawing.Graphics g)
        {
            double success = this._position;
            // A Position of 0 or below draws no marker at all.
            if (0 < success)
            {
                if (this._showSmilie)
                {
                    SmilieType smilieType = getSmilieType();
                    drawSmilie(g, smilieType);
                }
                else
                {
                    drawPoint(g);
                }
            }
        }

        private SmilieType getSmilieType()
        {
            // Falls back to DefaultSmilieType when the position lies beyond every threshold.
            Range range = getRange();

            if (range == null)
                return DefaultSmilieType;

            return range.SmilieType;
        }

        /// <summary>
        /// Returns the first range in list order whose Value is greater than Position. With
        /// thresholds 10, 30 and 50, a Position of 25 returns the range at 30, while a Position of
        /// 50 returns null, because the comparison is strict.
        /// </summary>
        private Range getRange()
        {
            foreach (Range range in _ranges)
            {
                if (_position < range.Value)
                    return range;
            }

            return null;
        }

        private void drawSmilie(System.Drawing.Graphics g, SmilieType smilieType)
        {
            switch (smilieType)
            {
                // Happy and any value not listed both show face1.bmp; Neutral shows face3.bmp and
                // Sad shows face2.bmp.
                case SmilieType.Happy: default: this.drawImage(g, "face1.bmp", this._position); break;
                case SmilieType.Neutral: this.drawImage(g, "face3.bmp", this._position); break;
                case SmilieType.Sad: this.drawImage(g, "face2.bmp", this._position); break;
            }
        }

        protected int getPositionOnControl(double pos)
        {
            // Maps a value linearly onto the client width: (pos - Min) * Width / |Max - Min|. With
            // Min 0, Max 50 and Width 300, a value of 25 maps to x 150. Values outside Min to Max
            // map outside the control, and values below Min map to negative x.
            return (int)((pos - _min) * ClientRectangle.Width / Math.Abs(_max - _min));
        }

        private void drawImage(System.Drawing.Graphics g, string fileName, double pos)
        {
            // The bitmap is loaded from the embedded resources next to StatBar on every paint and
            // disposed once drawn.
            Bitmap image = new Bitmap(typeof(StatBar), string.Format("Resources.{0}", fileName));
            int winWidth = ClientRectangle.Width;

            int picLeft = getPositionOnControl(pos);

            // Centres the image horizontally on the position, then shifts it one pixel right.
            picLeft -= image.Width / 2;
            picLeft++;

            //Pfeilspitze kommt über das Control hinaus
            if (winWidth < (picLeft + image.Width))
                picLeft = winWidth - image.Width - 5;

            // The left clamp runs after the right adjustment, so on a bar narrower than the image
            // the image starts at x 0.
            if (picLeft < 0)
                picLeft = 0;

            int x = picLeft;
            // The image is centred vertically in the client area.
            int y = ClientRectangle.Height / 2 - image.Height / 2;

            ControlLibrary.Drawing.Drawing2D.DrawImage(g, image, x, y, true);
            image.Dispose();
        }
        #endregion

        #region - unwanted properties -
        /// <summary>
        /// BackColor is hidden from the property grid as well, since drawBackground always fills
        /// the bar with white; the value still forwards to the base.
        /// </summary>
        [Browsable(false)]
        public new System.Drawing.Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }
        [Browsable(false)]
        public new System.Windows.Forms.BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }

            set
            {
                base.BorderStyle = value;
            }
        }
        [Browsable(false)]
        public new System.Drawing.Image Image
        {
            get
            {
                return base.Image;
            }

            set
            {
                base.Image = value;
            }
        }
        #endregion

    }

}
