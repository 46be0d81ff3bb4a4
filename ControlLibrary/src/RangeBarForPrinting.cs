/*
 * Draws a fixed-layout horizontal scale for printing. A band runs from x 10 to 10 pixels short of
 * the right edge, on rows 17 to 33, and is coloured by a list of ranges; a position marker sits
 * above it and value labels below. Callers fill the scale through Clear and AddRange, and
 * paintGraphics then paints the background, the range segments, the boundary lines with labels,
 * the outline and finally the marker, so later steps cover earlier ones. The marker is either a
 * white circle or a face image picked by the range that contains the position, plus a triangle
 * pointing down into the band. Every x coordinate comes from getPositionOnControl, which maps
 * values between _min and _max onto the band.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using BelvaLor.Kernel;


namespace ControlLibrary
{
    [ToolboxItem(true),
        ToolboxBitmap(typeof(StatBar), "Resources.STATBAR.BMP")]
	public class RangeBarForPrinting : StatBarBase
    {
        #region Variablen

        private Color _pointBorderColor = Color.Black;
        private Color _pointBackgroundColor = Color.LemonChiffon;
        /// <summary>
        /// Face shown when the position lies at or beyond the last range's Value, where getRange
        /// finds nothing.
        /// </summary>
        private RangeBar.SmilieType _defaultSmilieType = RangeBar.SmilieType.Neutral;

        /// <summary>
        /// Ranges are kept in the order they were added; getRange and drawGradients read them in
        /// that order, treating each Value as the upper end of its segment, so the list is expected
        /// to ascend by Value.
        /// </summary>
        private List<RangeBar.Range> _ranges = new List<RangeBar.Range>();

        private System.ComponentModel.Container components = null;

        #endregion

        #region Konstanten

        /// <summary>
        /// Band geometry in pixels: top row, height and left inset. The 20 subtracted from the
        /// width elsewhere is this inset taken on both sides.
        /// </summary>
        private const int BAR_TOP = 17;
        private const int BAR_HEIGHT = 16;
        private const int BAR_BORDER = 10;

        #endregion

        #region Properties

        [Category("Appearance")]
        [Description("Randfarbe der Positionsmarkierung.")]
        [DefaultValue("LemonChiffon")]
        public Color PointBorderColor
        {
            get { return _pointBorderColor; }

            set
            {
                // Repaints only when the colour actually changes.
                if (value != _pointBorderColor)
                {
                    _pointBorderColor = value;
                    Invalidate();
                }
            }
        }

        [Category("Appearance")]
        [Description("Farbe der Positionsmarkierung.")]
        [DefaultValue("Black")]
        public Color PointBackgroundColor
        {
            get { return _pointBackgroundColor; }

            set
            {
                if (value != _pointBackgroundColor)
                {
                    _pointBackgroundColor = value;
                    Invalidate();
                }
            }
        }

        [Category("Appearance")]
        [Description("Standard-Smilie")]
        [DefaultValue("Neutral")]
        public RangeBar.SmilieType DefaultSmilieType
        {
            get { return _defaultSmilieType; }

            set
            {
                // Repaints only on an actual change, because the face choice depends on this
                // value.
                if (value != _defaultSmilieType)
                {
                    _defaultSmilieType = value;
                    Invalidate();
                }
            }
        }

        #endregion

        #region Konstruktoren

        public RangeBarForPrinting()
        {
            InitializeComponent();

            init();
        }

        /// <summary>
        /// Registers the control with the given container before setup; a null container throws on
        /// the Add call.
        /// </summary>
        public RangeBarForPrinting(IContainer container)
        {
            container.Add(this);

            InitializeComponent();

            init();
        }

        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on explicit disposal, before the base
            // releases its own resources.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Komponenten-Designer generierter Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}


        #endregion

        #region Zeichenmethoden

        protected override void paintGraphics(Graphics g)
        {
            // Turns off antialiasing and uses one-bit, grid-fitted text, so lines and labels are
            // drawn without smoothing.
            g.SmoothingMode = SmoothingMode.None;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            g.InterpolationMode = InterpolationMode.Bilinear;

            drawBackground(g);

            // This pen is used only for the band outline; each helper creates its own pens and
            // brushes.
            using (Pen p = new Pen(_borderColor, _borderWidth))
            {
                // Segments are painted before the boundary lines and the outline so the lines stay
                // visible over the fills.
                drawGradients(g);
                drawBorders(g);

                // Linie
                g.DrawRectangle(p, BAR_BORDER, BAR_TOP, Width - 20 - 1, BAR_HEIGHT);

                // Zeiger
                drawPosition(g);
            }
        }

        #endregion

        #region Private Methoden

        private void init()
        {
            // User painting within WM_PAINT plus double buffering lets paintGraphics redraw
            // everything without flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            this.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            this.Width = 300;
            this.Height = 50;
            // Sets the scale's upper end to 50 by default; callers change Max for other scales.
            this.Max = 50;
        }


        /// <summary>
        /// Draws a black line across the band at each range's Value and writes that value
        /// underneath.
        /// </summary>
        private void drawBorders(Graphics g)
        {
            foreach (RangeBar.Range r in _ranges)
            {
                this.drawLine(g, r.Value, Color.Black);
                // The label's x uses the value truncated to an integer, while the text shows one
                // decimal; for example, 12.7 is labelled 12.7 at the x of 12.
                this.drawScalaItemText(g, (int)r.Value, r.Value);
            }
        }

        private void drawScalaItemText(Graphics g, int pos, double val)
        {
            int left = getPositionOnControl(pos);

            float fontSize = 8;

            // The font shrinks to 6 pt once _max exceeds 100.
            if (100 < _max)
            {
                fontSize = 6;
            }

            using (Font font = new Font("Arial", fontSize))
            {
                // Row 33 is the band's bottom edge (17 + 16), so labels start right below it.
                this.drawText(g, font, Color.Black, left, 33, val.ToString("N1"), true);
            }
        }

        /// <summary>
        /// Fills the whole band with a lightened BarColor. This is what shows wherever no range
        /// segment paints, such as beyond the last range's Value.
        /// </summary>
        private void drawBackground(Graphics g)
        {
            Rectangle rect = new Rectangle(BAR_BORDER, BAR_TOP, this.Width - 20 - 1, BAR_HEIGHT);

            using (Brush b = new SolidBrush(ColorUtil.CreateColorWithCorrectedLightness(BarColor, ColorUtil.BrightnessEnhancementFactor2)))
            {
                g.FillRectangle(b, rect);
            }
        }

        private void drawGradients(Graphics g)
        {
            // Without ranges nothing more is painted and the background band stays as it is.
            if (0 == _ranges.Count)
            {
                return;
            }

            for (int i = 0; i < _ranges.Count; i++)
            {
                RangeBar.Range r1 = _ranges[i];
                // The first segment starts at Min and later ones start at the previous range's
                // Value. For example, Min 0 with ranges at 10 and 25 gives segments 0 to 10 and 10
                // to 25, each in its own range's colour.
                RangeBar.Range r0 = (i > 0) ? _ranges[i - 1] : new RangeBar.Range(Min, r1.Color, RangeBar.SmilieType.Neutral, string.Empty);
                this.drawGradient(g, r0.Value, r1.Value, r1.Color);
            }
        }

        private void drawGradient(Graphics g, double posFrom, double posTo, Color color)
        {
            int from = getPositionOnControl(posFrom);
            int to = getPositionOnControl(posTo);

            // Skips a segment whose left end maps left of x 0 or whose right end maps to x 0 or
            // less.
            if (0 <= from && 0 < to && 0 < this.Height)
            {
                int top = BAR_TOP;
                int height = BAR_HEIGHT;

                Rectangle rect = new Rectangle(from, top, to - from, height);

                // With gradients on, the segment fades left to right from the range colour to its
                // lightened version; otherwise it is filled with the lightened colour alone.
                if (_gradientColors)
                {
                    Color toColor = ColorUtil.CreateColorWithCorrectedLightness(color, ColorUtil.BrightnessEnhancementFactor2);

                    using (Brush b = new LinearGradientBrush(rect, color, toColor, LinearGradientMode.Horizontal))
                    {
                        g.FillRectangle(b, rect);
                    }
                }
                else
                {
                    using (Brush b = new SolidBrush(ColorUtil.CreateColorWithCorrectedLightness(color, ColorUtil.BrightnessEnhancementFactor2)))
                    {
                        g.FillRectangle(b, rect);
                    }
                }
            }
        }

        private void drawLine(Graphics g, double pos, Color color)
        {
            drawLine(g, pos, color, false);
        }

        private void drawLine(Graphics g, double pos, Color color, bool dashed)
        {
            using (Pen p = new Pen(color, _borderWidth))
            {
                int left = getPositionOnControl(pos);

                if (dashed)
                {
                    p.DashStyle = DashStyle.Dot;
                }

                // The line spans the band from its top row down to row 33.
                g.DrawLine(p, left, BAR_TOP, left, 33);
            }
        }

        private void drawPoint(Graphics g)
        {
            // The circle's diameter is half the control height and it is centred vertically; with
            // the default height of 50 the diameter is 25.
            int d = (int)(this.Height * 0.5);

            using (Pen p = new Pen(_pointBorderColor, 2))
            {
                using (Brush b = new SolidBrush(_pointBackgroundColor))
                {
                    g.FillEllipse(b, getPositionOnControl(_position) - d / 2 - 1, (this.Height / 2) - (d / 2) - 1, d, d);
                    g.DrawEllipse(p, getPositionOnControl(_position) - d / 2 - 1, (this.Height / 2) - (d / 2) - 1, d, d);
                }
            }
        }

        private void drawPosition(Graphics g)
        {
            int size = 14;
            int x = 0;
            int y = 0;

            // x centres the 14-pixel marker on the position, and y = (17 - 14) / 2 = 1 places it
            // in the strip above the band.
            x = getPositionOnControl(_position) - (size / 2);
            y = (BAR_TOP - size) / 2;

            // With faces on, the triangle is drawn first so the face image covers its base.
            // Otherwise the white circle comes first and the triangle is drawn over it.
            if (_showSmilie)
            {
                drawPositionLine(g);
                drawSuccessImage(g);
            }
            else
            {
                using (Pen p = new Pen(_borderColor, 2))
                {
                    // Kreis
                    using (Brush b = new SolidBrush(Color.White))
                    {
                        g.FillEllipse(b, x, y, size, size);
                    }
                    g.DrawEllipse(p, x, y, size, size);
                }

                drawPositionLine(g);
            }
        }

        private void drawPositionLine(Graphics g)
        {
            int wd = 14;
            int ws = 2;
            int x = getPositionOnControl(_position);
            int y = (BAR_TOP - wd) / 2;

            // With y = 1, the base corners sit on row 13, four pixels either side of x, and the
            // tip sits on row 31 inside the band. The result is a narrow white triangle pointing
            // down from the marker to the position.
            x = getPositionOnControl(_position);
            y = (BAR_TOP - wd) / 2;

            // Linie mit Dreieck am oberen Ende
            Point fromP = new Point(x - ws * 2, y + wd - ws);
            Point toP = new Point(x + ws * 2, y + wd - ws);
            Point topP = new Point(x, 31);

            Point[] posPoints = { fromP, toP, topP };

            using (Brush b = new SolidBrush(Color.White))
            {
                g.FillPolygon(b, posPoints);
            }

            using (Pen p = new Pen(_borderColor, ws))
            {
                g.DrawLines(p, new Point[] { fromP, topP, toP });
            }
        }

        private void drawSuccessImage(Graphics g)
        {
            // Draws nothing while the position is 0 or below, leaving only the triangle.
            if (0 < _position)
            {
                if (_showSmilie)
                {
                    RangeBar.SmilieType smilieType = getSmilieType();

                    this.drawSmilie(g, smilieType);
                }
                else
                {
                    this.drawPoint(g);
                }
            }
        }

        private RangeBar.SmilieType getSmilieType()
        {
            RangeBar.Range r = getRange();

            // Falls back to DefaultSmilieType when no range lies above the position.
            if (null == r)
            {
                return DefaultSmilieType;
            }

            return r.SmilieType;
        }

        /// <summary>
        /// Returns the first range whose Value is greater than the position. For example, ranges
        /// 10, 20 and 30 with position 15 give the range at 20, while a position of 30 or more
        /// gives null.
        /// </summary>
        private RangeBar.Range getRange()
        {
            foreach (RangeBar.Range r in _ranges)
            {
                if (_position < r.Value)
                {
                    return r;
                }
            }

            return null;
        }

        private void drawSmilie(Graphics g, RangeBar.SmilieType smilieType)
        {
            // Maps each face type to an embedded bitmap; any type not listed falls through to the
            // happy image.
            switch (smilieType)
            {
                case RangeBar.SmilieType.Neutral:
                    drawImage(g, "face3.bmp", _position);
                    break;
                case RangeBar.SmilieType.Sad:
                    drawImage(g, "face2.bmp", _position);
                    break;
                case RangeBar.SmilieType.Happy:
                default:
                    drawImage(g, "face1.bmp", _position);
                    break;
            }
        }

        protected int getPositionOnControl(double pos)
        {
            // Maps a value linearly onto the band between x 10 and width - 10, truncating to an
            // integer. For example, with min 0, max 50 and client width 300, value 25 gives 25 *
            // 280 / 50 + 10 = 150.
            return (int)((pos - _min) * (ClientRectangle.Width - 20) / Math.Abs(_max - _min) + BAR_BORDER);
        }

        private void drawImage(Graphics g, string fileName, double pos)
        {
            // Loads the bitmap from resources embedded alongside StatBar and disposes it once it
            // is drawn.
            Bitmap face = new Bitmap(typeof(StatBar), string.Format("Resources.{0}", fileName));

            int width = ClientRectangle.Width;
            int x = getPositionOnControl(pos);

            // Centres the image on the position, shifted one pixel right. An image overrunning the
            // right edge is pulled back to end 5 pixels short of it, and a negative x is clamped
            // to 0.
            x -= face.Width / 2;
            x += 1;

            if (width < x + face.Width)
            {
                x = width - face.Width - 5;
            }

            if (x < 0)
            {
                x = 0;
            }


            // Places the image in the same 14-pixel slot at row 1 that the circle marker uses,
            // then outlines it with a 15-pixel circle.
            int size = 14;

            int y = (BAR_TOP - size) / 2;

            Drawing.Drawing2D.DrawImage(g, face, x, y, true);
            face.Dispose();

            // Kreis
            using (Pen p = new Pen(_borderColor, 1))
            {
                g.DrawEllipse(p, x, y, size + 1, size + 1);
            }
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Resets limits, target and position to 0 and drops all ranges; afterwards only the
        /// background band, outline and triangle remain.
        /// </summary>
        public void Clear()
        {
            this.LimitHigh = 0;
            this.LimitLow = 0;
            this.Target = 0;
            this.Position = 0;
            _ranges.Clear();
        }

        /// <summary>
        /// Appends without sorting, so callers add ranges in ascending Value order for getRange and
        /// drawGradients to work as intended.
        /// </summary>
        public void AddRange(RangeBar.Range value)
        {
            _ranges.Add(value);
        }

        /// <summary>
        /// Exposes the range the current position falls in, or null when the position is past the
        /// last range.
        /// </summary>
        public RangeBar.Range GetRange()
        {
            return getRange();
        }

        #endregion

        /// <summary>
        /// Hides the inherited appearance properties from the designer's property grid; they still
        /// pass straight through to the base.
        /// </summary>
        [Browsable(false)]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [Browsable(false)]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set { base.BorderStyle = value; }
        }

        [Browsable(false)]
        public new Image Image
        {
            get { return base.Image; }
            set { base.Image = value; }
        }
    }
}
