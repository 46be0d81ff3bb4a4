/*
 * Draws a horizontal measurement bar that maps numeric values onto a fixed-margin strip, shades
 * the regions outside the limits, marks limits or quantile-derived bands with vertical lines,
 * labels the scale or limits, and puts a marker or face image at the current position.
 * paintGraphics runs the drawing helpers in a fixed back-to-front order, and they all convert
 * values to pixels through getPositionOnControl. Range, limits, colours, flags and position are
 * fields inherited from the base class. AddRadiuses and AddQuantiles supply optional statistics
 * that switch several helpers into a different mode, and Clear removes them again. Every helper
 * reads the same shared state on each paint.
 */
namespace ControlLibrary
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The StatBar control.
    /// </summary>
    [ToolboxBitmap(typeof(StatBar2), "Resources.STATBAR.BMP")]
    [ToolboxItem(true)]
    public class StatBar2 : StatBarBase
    {
        #region Enums

        /// <summary>
        /// Chooses which face image drawSmilie loads; the order Happy, Neutral, Sad carries no
        /// meaning in the code.
        /// </summary>
        private enum SmilieType { Happy, Neutral, Sad };

        /// <summary>
        /// Tells the single-label drawLimitText overload which value to anchor the text to and
        /// which side of it the text goes.
        /// </summary>
        private enum AlignmentTypeEnum { Left, Center, Right };

        #endregion Enums

        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose(bool); nothing else is added to
        /// it here.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds three radii in the order 95, 75, 50 once AddRadiuses runs; null means radius mode
        /// is off for drawBorders and drawGradients.
        /// </summary>
        private double[] _radiuses;

        /// <summary>
        /// Holds five quantiles in the order 05, 25, 50, 75, 95 once AddQuantiles runs. Several
        /// helpers test for exactly five entries to switch to quantile mode, and in that mode the
        /// numeric scale is not drawn.
        /// </summary>
        private double[] _quantiles;

        /// <summary>
        /// Top edge of the bar in pixels. The space above it holds the limit labels and the
        /// position marker.
        /// </summary>
        private const int BAR_TOP = 17;  /// links obere Ecke des Balkens

        /// <summary>
        /// Bar height in pixels, so the bar's bottom edge is at BAR_TOP + BAR_HEIGHT = 33, where
        /// the scale text begins.
        /// </summary>
        private const int BAR_HEIGHT = 16;  /// Hoehe des Balkens

        /// <summary>
        /// Left and right margin of the bar in pixels. It matches the +10 offset and the Width - 20
        /// span used in getPositionOnControl.
        /// </summary>
        private const int BAR_BORDER = 10;

        /// <summary>
        /// The background color for the control. This is a shadow property of 
        /// <see cref="Control.BackColor" />.
        /// </summary>
        [Browsable(false)]
        public new Color BackColor
        {
            // Hidden from the property grid only; reads and writes pass straight to the base
            // control.
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// Specifies the border style for the control. This is a shadow property of
        /// the base class' BorderStyle.
        /// </summary>
        [Browsable(false)]
        public new BorderStyle BorderStyle
        {
            // Passes straight through to the base class and is hidden from the designer.
            get { return base.BorderStyle; }
            set { base.BorderStyle = value; }
        }

        /// <summary>
        /// The background image for the control. This is a shadow property of
        /// the base class' Image.
        /// </summary>
        [Browsable(false)]
        public new Image Image
        {
            // Passes straight through to the base class and is hidden from the designer.
            get { return base.Image; }
            set { base.Image = value; }
        }

        /// <summary>
        /// Thresholds for the first face-image rule in drawSuccessImage, read by index 0 to 2. It
        /// starts empty, so that rule is skipped until AddQuantiles is called with drawWbSmilies
        /// set.
        /// </summary>
        private List<double> _limitsForWB = new List<double>();

        #region CTor

        /// <summary>
        /// Initializes a new instance of the <see cref="StatBar2" /> class.
        /// </summary>
        public StatBar2()
        {
            // init runs after InitializeComponent so the styles and default size are applied to a
            // fully created component.
            InitializeComponent();
            init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StatBar2" /> class, adding it to a container.
        /// </summary>
        /// <param name="container"></param>
        public StatBar2(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            // The container now holds this control and disposes it together with its other
            // components.
            InitializeComponent();
            init();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not when called from a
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

        #endregion CTor

        #region Designer-unterstuetzter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion Designer-unterstuetzter Code

        /// <summary>
        /// Renders the Statbar
        /// </summary>
        protected override void paintGraphics(Graphics g)
        {
            // Layers are painted back to front: bar fill, shaded limit regions, scale, limit
            // lines, labels, border, and the position marker last so it stays on top.
            drawBar(g);
            drawLimitBackgrounds(g);

            // The numeric scale and its labels are drawn only outside quantile mode, because there
            // the lines are relative to the target rather than scale values.
            if ((_quantiles == null) || (_quantiles.Length != 5))
            {
                drawScala(g);
                drawScalaText(g);
            }

            drawLimits(g);
            drawLimitText(g);

            // The border is drawn again after the fills and lines so the bar's outline stays
            // visible over them.
            using (Pen borderPen = new Pen(_borderColor, _borderWidth))
            {
                // Width - 21 keeps the bar 10 pixels from each side. For a 300-pixel control this
                // gives a rectangle from x = 10 with width 279.
                int w = Width - 20 - 1;
                g.DrawRectangle(borderPen, BAR_BORDER, BAR_TOP, w, BAR_HEIGHT);
            }

            drawPosition(g);
        }

        /// <summary>
        /// Removes all information about a previous measurement
        /// </summary>
        public void Clear()
        {
            // The limits, target and position are reset through the base class properties rather
            // than its fields.
            LimitHigh = 0;
            LimitLow = 0;
            Target = 0;
            Position = 0;

            // Nulling both arrays sends every helper back to plain limit mode. _limitsForWB is
            // left as it is.
            _radiuses = null;
            _quantiles = null;
        }

        /// <summary>
        /// Add different info about standard deviation to the Statbar
        /// </summary>
        /// <param name="r95"></param>
        /// <param name="r75"></param>
        /// <param name="r50"></param>
        public void AddRadiuses(double r95, double r75, double r50)
        {
            // A new array is created on every call, so earlier radii are replaced rather than
            // merged.
            _radiuses = new double[3];
            _radiuses[0] = r95;
            _radiuses[1] = r75;
            _radiuses[2] = r50;
        }

        /// <summary>
        /// Add quantile info to the Statbar
        /// </summary>
        /// <param name="q05"></param>
        /// <param name="q25"></param>
        /// <param name="q50"></param>
        /// <param name="q75"></param>
        /// <param name="q95"></param>
        /// <param name="drawWbSmilies"></param>
        public void AddQuantiles(double q05, double q25, double q50, double q75, double q95, bool drawWbSmilies)
        {
            // The face-image thresholds are replaced only when the flag is set. Otherwise whatever
            // list was there before, possibly empty, stays in use.
            if (drawWbSmilies)
            {
                // Fixed thresholds: a position from lower1 to middle is shown as Happy and one
                // from middle to middle1 as Neutral (see drawSuccessImage).
                double lower1 = 200.0;
                double middle = 320.0;
                double middle1 = 350.0;

                _limitsForWB = new System.Collections.Generic.List<double>();
                _limitsForWB.Add(lower1);
                _limitsForWB.Add(middle);
                _limitsForWB.Add(middle1);
            }

            // The quantiles are stored in ascending-percentile order; every reader takes them by
            // these exact indices.
            _quantiles = new double[5];
            _quantiles[0] = q05;
            _quantiles[1] = q25;
            _quantiles[2] = q50;
            _quantiles[3] = q75;
            _quantiles[4] = q95;
        }

        /// <summary>
        /// Sets styles and default values
        /// </summary>
        private void init()
        {
            // UserPaint with AllPaintingInWmPaint and DoubleBuffer makes all drawing happen in one
            // buffered paint pass, which avoids flicker when the many layers are drawn.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            // Anchoring left and right makes the bar stretch with its parent. Every pixel position
            // is recomputed from the current width on each paint.
            this.Anchor = ((AnchorStyles.Top | AnchorStyles.Left)
                           | AnchorStyles.Right);

            this.BackColor = Color.Transparent;
            this.BarColor2 = Color.White;
            // The default 300 by 50 size leaves 280 pixels of scale and room above and below the
            // bar for the marker and the text.
            this.Width = 300;
            this.Height = 50;
        }

        /// <summary>
        /// Draw the bar
        /// </summary>
        /// <param name="g"></param>
        private void drawBar(Graphics g)
        {
            // In IsGradientV2 mode the bar's base fill uses the third bar colour instead of the
            // second.
            Color barColor2 = _barColor2;
            if (this.IsGradientV2)
            {
                barColor2 = _barColor3;
            }

            using (Brush barBrush = new SolidBrush(barColor2))
            {
                // The same geometry as the border in paintGraphics, so the fill and the outline
                // line up exactly.
                int w = Width - 20 - 1;
                g.FillRectangle(barBrush, BAR_BORDER, BAR_TOP, w, BAR_HEIGHT);
            }

            // This border is drawn first here and again later in paintGraphics once all layers are
            // done.
            using (Pen borderPen = new Pen(_borderColor, _borderWidth))
            {
                int w = Width - 20 - 1;
                g.DrawRectangle(borderPen, BAR_BORDER, BAR_TOP, w, BAR_HEIGHT);
            }
        }

        /// <summary>
        /// Draws a limit text
        /// </summary>
        /// <param name="g"></param>
        private void drawLimitText(Graphics g, AlignmentTypeEnum alignmentType, float y, string text)
        {
            // The text is measured with the same font it is drawn in, so the alignment offsets fit
            // the rendered width.
            using (Font smallFont = new Font("Arial", 7))
            {
                SizeF size = g.MeasureString(text, smallFont);
                float x = 0;
                switch (alignmentType)
                {
                    // Left puts the text's right edge on the low limit. Center centres the text on
                    // the target. Right starts the text at the high limit. The three labels
                    // therefore spread outward from their values.
                    case AlignmentTypeEnum.Left:
                        x = getPositionOnControl(_limitLow) - size.Width;
                        break;
                    case AlignmentTypeEnum.Center:
                        x = getPositionOnControl(_target) - (size.Width / 2.0f);
                        break;
                    case AlignmentTypeEnum.Right:
                        x = getPositionOnControl(_limitHigh);
                        break;
                }

                using (Brush textBrush = new SolidBrush(Color.Black))
                {
                    g.DrawString(text, smallFont, textBrush, x, y);
                }
            }
        }

        /// <summary>
        /// Draw all limits
        /// </summary>
        /// <param name="g"></param>
        private void drawLimitText(Graphics g)
        {
            // Draws the limit labels above the bar. Depending on which values are positive and on
            // _factor, it draws separate labels at their values or one combined string.
            using (Font smallFont = new Font("Arial", 7))
            {
                // Measuring "X" gives the line height, so yPos places the text just above the
                // bar's top edge.
                SizeF size = g.MeasureString("X", smallFont);
                float xPos = getPositionOnControl(_position);
                float yPos = BAR_TOP - size.Height;

                string resText = string.Empty;
                // Case one: both limits are positive, plus a positive target or median. The target
                // is preferred over the median whenever it is positive.
                if ((0 < _limitLow) && (0 < _limitHigh) && ((0 < _target) || (0 < _median)))
                {
                    // With a factor above 1, all values are divided by it and shown with two
                    // decimals in one combined string.
                    if (1 < _factor)
                    {
                        if (0 < _target)
                            resText = string.Format("{0:N2} - {1:N2} - {2:N2}", ((_limitLow / _factor)), (_target / _factor), (_limitHigh / _factor));
                        else
                            resText = string.Format("{0:N2} - {1:N2} - {2:N2}", ((_limitLow / _factor)), (_median / _factor), (_limitHigh / _factor));
                    }
                    else
                    {
                        if (0 < _target)
                        {
                            string limitLowText = string.Format("{0:N1}", _limitLow);
                            string targetText = string.Format("{0:N1}", _target);
                            string limitHighText = string.Format("{0:N1}", _limitHigh);

                            // Without scaling, each value gets its own label at its own position.
                            // The target label is skipped when it equals the low limit so the two
                            // don't overprint.
                            drawLimitText(g, AlignmentTypeEnum.Left, yPos, limitLowText);
                            if (_limitLow != _target)
                            {
                                drawLimitText(g, AlignmentTypeEnum.Center, yPos, targetText);
                            }
                            drawLimitText(g, AlignmentTypeEnum.Right, yPos, limitHighText);

                            // Returns early because the labels are already placed; the
                            // combined-string placement below would draw a second copy.
                            return;
                        }
                        else
                            resText = string.Format("{0:N1} - {1:N1} - {2:N1}", _limitLow, _median, _limitHigh);
                    }
                }
                else
                {
                    // Case two: only the limits are set, with target and median both zero. If
                    // neither case applies, resText stays empty and an empty string is drawn.
                    if ((0 < _limitLow) && (0 < _limitHigh) && (0 == _target) && (0 == _median))
                    {
                        if (1 < _factor)
                        {
                            resText = string.Format("{0:N2} - {1:N2}", ((_limitLow / _factor)), (_limitHigh / _factor));
                        }
                        else
                        {
                            string limitLowText = string.Format("{0:N1}", _limitLow);
                            string limitHighText = string.Format("{0:N1}", _limitHigh);

                            // A high limit equal to the scale maximum gets no label, since it
                            // coincides with the right end of the bar.
                            if (_limitHigh == _max) limitHighText = "";

                            drawLimitText(g, AlignmentTypeEnum.Left, yPos, limitLowText);
                            drawLimitText(g, AlignmentTypeEnum.Right, yPos, limitHighText);

                            return;
                        }
                    }
                }

                // The combined string goes on the half away from the position marker. With Width
                // 300 and the marker at x = 100 (less than 150), the text is right-aligned to end
                // at x = 290. Otherwise it starts at x = 10.
                if (xPos < this.Width / 2)
                {
                    SizeF sizeF = g.MeasureString(resText, smallFont);
                    xPos = this.Width - BAR_BORDER - sizeF.Width;
                }
                else
                {
                    xPos = BAR_BORDER;
                }

                using (Brush textBrush = new SolidBrush(Color.Black))
                {
                    g.DrawString(resText, smallFont, textBrush, xPos, yPos);
                }

            }
        }

        /// <summary>
        /// Draw all limits
        /// </summary>
        /// <param name="g"></param>
        private void drawLimits(Graphics g)
        {
            // Quantile mode draws five black lines relative to the target. Otherwise up to four
            // lines are drawn at the limits, the target and the median.
            if ((_quantiles != null) && (_quantiles.Length == 5))
            {
                double q05 = _quantiles[0];
                double q25 = _quantiles[1];
                double q50 = _quantiles[2];
                double q75 = _quantiles[3];
                double q95 = _quantiles[4];

                if (0 < q95)
                {
                    // Spreads are rescaled so that the 5–50 and 50–95 quantile distances each map
                    // to 100 units around the target. Example: q05 = 10, q25 = 30, q50 = 40, q75 =
                    // 50, q95 = 80 gives bottomQuartile = 10*100/40 = 25 and topQuartile =
                    // 10*100/30 ≈ 33.3. With target 100 the lines fall at 200, 125, 100, 66.7 and
                    // 0.
                    double bottomQuartile = (q75 - q50) * 100 / (q95 - q50);
                    double lowerQuartile = 0;
                    double topQuartile = (q50 - q25) * 100 / (q50 - q05);

                    // drawLine drops any line not strictly inside (_min, _max), so the outer lines
                    // may not appear on a narrow scale.
                    drawLine(g, _target + 100, Color.Black);
                    drawLine(g, _target + bottomQuartile, Color.Black);
                    drawLine(g, _target + lowerQuartile, Color.Black);
                    drawLine(g, _target - topQuartile, Color.Black);
                    drawLine(g, (_target - 100), Color.Black);
                }
            }
            else
            {
                // Each value is drawn only when above _min. The target and median lines are
                // dashed, and the target line is skipped when it equals the low limit.
                if (_min < _limitLow) drawLine(g, _limitLow, _borderColor);
                if (_min < _limitHigh) drawLine(g, _limitHigh, _borderColor);
                if ((_min < _target) && (_limitLow != _target)) drawLine(g, _target, _borderColor, true);
                if (_min < _median) drawLine(g, _median, _borderColor, true);
            }
        }

        /// <summary>
        /// Draw all limits
        /// </summary>
        /// <param name="g"></param>
        private void drawLimitBackgrounds(Graphics g)
        {
            // The left shaded region ends at the target when the target is positive, and at the
            // low limit otherwise.
            double limitLowOrTarget = _limitLow;
            if (0 < _target)
                limitLowOrTarget = _target;

            // The rectangle is inset by the border width on top and bottom so the fill stays
            // inside the border line.
            int y = BAR_TOP + _borderWidth;
            int height = BAR_HEIGHT - (2 * _borderWidth);

            int xLowLimit = getPositionOnControl(limitLowOrTarget);

            // The left region is painted only when its end value lies strictly inside the scale;
            // at either end it would be empty or cover the whole bar.
            if ((_min < limitLowOrTarget) && (_max > limitLowOrTarget))
            {
                Rectangle rect = new Rectangle(BAR_BORDER + _borderWidth, y, xLowLimit - BAR_BORDER - (2 * _borderWidth), height);

                // Gradient mode grows the inset rectangle back out by the border width. The width
                // check is needed because LinearGradientBrush rejects a rectangle with zero width.
                if (_gradientColors)
                {
                    rect = new Rectangle(rect.X - _borderWidth, rect.Y - _borderWidth, rect.Width + (2 * _borderWidth), rect.Height + (2 * _borderWidth));
                    if (rect.Width > 0)
                    {
                        using (Brush gradBrush = new LinearGradientBrush(rect, _barColor, _barColor2, LinearGradientMode.Horizontal))
                        {
                            g.FillRectangle(gradBrush, rect);
                        }
                    }
                }
                else
                {
                    // Without gradients, quantile mode paints six translucent bands across the
                    // whole scale instead of one solid block. The band edges use the same rescaled
                    // spreads as drawLimits.
                    if ((_quantiles != null) && (_quantiles.Length == 5))
                    {
                        double q05 = _quantiles[0];
                        double q25 = _quantiles[1];
                        double q50 = _quantiles[2];
                        double q75 = _quantiles[3];
                        double q95 = _quantiles[4];

                        if (0 < q95)
                        {
                            double bottomQuartile = (q75 - q50) * 100.0 / (q95 - q50);
                            double lowerQuartile = 0;
                            double topQuartile = (q50 - q25) * 100.0 / (q50 - q05);

                            // Bands use alpha 85, 60 or 35, so the bar colour underneath shows
                            // through. The central green bands use the lowest alpha.
                            int alphaBlend = 85;
                            Color colorFrom = Color.FromArgb(alphaBlend, Color.Red);
                            Color colorTo = Color.FromArgb(alphaBlend - 25, Color.Yellow);

                            drawGradientRadius(g, _min, (_target - 100), colorFrom, colorTo);

                            colorFrom = Color.FromArgb(alphaBlend, Color.Yellow);
                            colorTo = Color.FromArgb(alphaBlend - 25, Color.Yellow);
                            drawGradientRadius(g, (_target - 100), (_target - topQuartile), colorFrom, colorTo);

                            colorFrom = Color.FromArgb(alphaBlend - 50, Color.Green);
                            colorTo = Color.FromArgb(alphaBlend - 50, Color.Green);
                            drawGradientRadius(g, (_target - topQuartile), (_target + lowerQuartile), colorFrom, colorTo);

                            colorFrom = Color.FromArgb(alphaBlend - 50, Color.Green);
                            colorTo = Color.FromArgb(alphaBlend - 50, Color.Green);
                            drawGradientRadius(g, (_target + lowerQuartile), (_target + bottomQuartile), colorFrom, colorTo);

                            colorFrom = Color.FromArgb(alphaBlend, Color.LightBlue);
                            colorTo = Color.FromArgb(alphaBlend, Color.Turquoise);
                            drawGradientRadius(g, (_target + bottomQuartile), (_target + 100), colorFrom, colorTo);

                            colorFrom = Color.FromArgb(alphaBlend, Color.Turquoise);
                            colorTo = Color.FromArgb(alphaBlend, Color.Navy);
                            drawGradientRadius(g, (_target + 100), _max, colorFrom, colorTo);
                        }
                    }
                    else
                    {
                        // Plain mode fills the region and also outlines it in the same colour, so
                        // a region only one pixel wide is still drawn.
                        using (Brush barBrush = new SolidBrush(_barColor))
                        {
                            g.FillRectangle(barBrush, rect);
                        }

                        using (Pen barPen = new Pen(_barColor))
                        {
                            g.DrawRectangle(barPen, rect);
                        }
                    }
                }
            }

            // The right shaded region, from the high limit to the bar's right end, is drawn only
            // when there is no positive target. With a target, the left region already ends at it.
            if ((_min < _limitHigh) && (_max > _limitHigh) && (0 >= _target))
            {
                xLowLimit = getPositionOnControl(_limitHigh);

                // Width - 10 - x - 2*border ends the fill just inside the right border. Example:
                // Width 300, high limit at x = 200 and border 1 gives width 88.
                Rectangle rect = new Rectangle(xLowLimit, y, Width - BAR_BORDER - xLowLimit - (2 * _borderWidth), height);
                Color fromColor = _barColor2;
                Color toColor = _barColor;
                // In three-colour mode the region fades toward the third bar colour instead of the
                // first.
                if (_is3Color)
                {
                    toColor = _barColor3;
                }

                if (_gradientColors)
                {
                    rect = new Rectangle(rect.X, rect.Y - _borderWidth, rect.Width + _borderWidth, rect.Height + (2 * _borderWidth));
                    // In IsGradientV2 mode the gradient spans from the low limit to the high limit
                    // instead of from the high limit to the bar's end.
                    if (this.IsGradientV2)
                    {
                        int leftPosition = getPositionOnControl(_limitLow);
                        xLowLimit = getPositionOnControl(_limitHigh);
                        rect = new Rectangle(leftPosition, y, xLowLimit - leftPosition, height);
                        rect = new Rectangle(rect.X, rect.Y - _borderWidth, rect.Width + _borderWidth, rect.Height + (2 * _borderWidth));
                    }

                    using (Brush gradBrush = new LinearGradientBrush(rect, fromColor, toColor, LinearGradientMode.Horizontal))
                    {
                        g.FillRectangle(gradBrush, rect);
                    }
                }
                else
                {
                    // Without gradients, the region is filled and outlined in the single end
                    // colour.
                    using (Brush barBrush = new SolidBrush(toColor))
                    {
                        g.FillRectangle(barBrush, rect);
                    }

                    using (Pen barPen = new Pen(toColor))
                    {
                        g.DrawRectangle(barPen, rect);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the position
        /// </summary>
        /// <param name="g"></param>
        private void drawPosition(Graphics g)
        {
            // r is the marker diameter. (BAR_TOP - r) / 2 = (17 - 14) / 2 = 1 in integer
            // arithmetic, so the marker sits 1 pixel below the top of the control.
            int r = 14;

            int xMarker = 0;
            int yMarker = 0;
            xMarker = (getPositionOnControl(_position) - (r / 2));
            yMarker = (BAR_TOP - r) / 2;

            // In face mode the pointer is drawn first and the face image after it, and the circle
            // is not drawn.
            if (_showSmilie)
            {
                drawPositionLine(g);
                drawSuccessImage(g);
                return;
            }

            using (Pen circlePen = new Pen(_borderColor, 2))
            {
                using (Brush backgroundBrush = new SolidBrush(Color.White))
                {
                    g.FillEllipse(backgroundBrush, xMarker, yMarker, r, r);
                }
                g.DrawEllipse(circlePen, xMarker, yMarker, r, r);
            }

            // The pointer is drawn after the circle so its white fill covers the circle's lower
            // edge where the two meet.
            drawPositionLine(g);
        }

        /// <summary>
        /// Draws the position line
        /// </summary>
        /// <param name="g"></param>
        private void drawPositionLine(Graphics g)
        {
            int r = 14;

            int yMarker = (BAR_TOP - r) / 2;

            int posInt = getPositionOnControl(_position);
            // The pointer's top edge is at 1 + 14 - 2 = 13, slightly inside the 14-pixel marker.
            // Its tip is at BAR_TOP + BAR_HEIGHT - 2 = 31, just above the bar's bottom edge.
            yMarker = yMarker + r - 2;

            Point p1 = new Point(posInt - 4, yMarker);
            Point p2 = new Point(posInt + 4, yMarker);
            Point p3 = new Point(posInt, (BAR_TOP + BAR_HEIGHT - 2));
            Point[] pointLine = { p1, p2, p3 };

            using (Brush backgroundBrush = new SolidBrush(Color.White))
            {
                // The triangle is filled white first. Only its two slanted sides are stroked
                // afterwards, so the top edge stays open where it joins the marker.
                g.FillPolygon(backgroundBrush, pointLine);
            }

            using (Pen circlePen = new Pen(_borderColor, 2))
            {
                g.DrawLines(circlePen, new Point[] { p1, p3, p2 });
            }
        }

        /// <summary>
        /// Draws the scala marks
        /// </summary>
        /// <param name="g"></param>
        private void drawScala(Graphics g)
        {
            bool markerAndWhole = false;
            // Both operands are integers, so the quotient is truncated before it is compared with
            // 2.7. With 280 pixels and a range of 0..100, 280/100 = 2 and odd values get no tick.
            // With a range of 0..50 the quotient is 5 and every value gets one.
            if (((Width - 20) / (_max - _min)) > 2.7)
            {
                markerAndWhole = true;
            }

            // One tick per integer value: multiples of 10 get long ticks, other even values get
            // short ones, and odd values get short ones only when markerAndWhole is set.
            for (int i = _min; i <= _max; i++)
            {
                int pos = getPositionOnControl(i);

                if ((i % 10) == 0)
                {
                    //Markierungen zeichnen
                    drawScalaItem(g, pos, true);
                }
                else if ((i % 2) == 0)
                {
                    //Ganze Werte zeichnen
                    drawScalaItem(g, pos, false);
                }
                else if (markerAndWhole)
                {
                    //Alle werte zeichnen
                    drawScalaItem(g, pos, false);
                }
            }
        }

        /// <summary>
        /// Draws a scala item
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pos"></param>
        /// <param name="isMarker"></param>
        private void drawScalaItem(Graphics g, int pos, bool isMarker)
        {
            // Ticks at or beyond the 10-pixel margins are skipped so they do not draw over the
            // bar's left and right border.
            if ((10 >= pos) || ((Width - 10) <= pos))
            {
                return;
            }

            // Ticks rise from the bar's bottom edge: long ones start 8 pixels below the top, short
            // ones 11 pixels below.
            int hSrart = 11;
            Color color = Color.Gray;
            if (isMarker)
            {
                hSrart = 8;
            }

            using (Pen scalaPen = new Pen(color))
            {
                g.DrawLine(scalaPen, pos, BAR_TOP + hSrart, pos, BAR_TOP + BAR_HEIGHT);
            }
        }

        /// <summary>
        /// Draws the scala text
        /// </summary>
        /// <param name="g"></param>
        private void drawScalaText(Graphics g)
        {
            // The ends of the scale are always labelled. An end value that is a multiple of 10 is
            // labelled again in the loop, at the same place.
            drawScalaItemText(g, getPositionOnControl(_min), _min);
            drawScalaItemText(g, getPositionOnControl(_max), _max);

            for (int i = _min; i <= _max; i++)
            {
                int pos = getPositionOnControl(i);

                if ((i % 10) == 0)
                {
                    drawScalaItemText(g, pos, i);
                }
            }
        }

        /// <summary>
        /// Draws a scalatext
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pos"></param>
        /// <param name="val"></param>
        private void drawScalaItemText(Graphics g, int pos, int val)
        {
            float fontSize = 8;

            // Scales reaching past 100 use a smaller font so the wider numbers stay legible in the
            // space they have.
            if (100 < _max)
            {
                fontSize = 6;
            }

            using (Font smallFont = new Font("Arial", fontSize))
            {
                // When a factor above 1 is set, the label shows the value divided by it with two
                // decimals; otherwise it shows the plain integer.
                if (1 < _factor)
                {
                    string resText = string.Format("{0:N2}", (val / _factor));
                    drawText(g, smallFont, Color.Black, pos, BAR_TOP + BAR_HEIGHT, resText, true);
                }
                else
                {
                    drawText(g, smallFont, Color.Black, pos, BAR_TOP + BAR_HEIGHT, val.ToString(), true);
                }
            }
        }

        /// <summary>
        /// Draws the border
        /// </summary>
        /// <param name="g"></param>
        private void drawBorders(Graphics g)
        {
            // Radius mode takes priority over quantile mode. In both, the lines are placed
            // relative to a scaled spread rather than raw values.
            if ((_radiuses != null) && (_radiuses.Length == 3))
            {
                double fatLoss95 = _radiuses[0];
                double fatLoss75 = _radiuses[1];
                double fatLoss50 = _radiuses[2];

                if (0 < fatLoss95)
                {
                    // Both radii are expressed as percentages of the 95 radius and mirrored around
                    // 100. Example: r95 = 20, r75 = 10, r50 = 5 gives 50 and 25, so green lines go
                    // at 75 and 125 and blue lines at 50 and 150.
                    double fatLoss75RelTo95 = fatLoss75 * 100 / fatLoss95;
                    double fatLoss95RelTo95 = fatLoss50 * 100 / fatLoss95;

                    drawLine(g, (100 - fatLoss95RelTo95), Color.Green);
                    drawLine(g, (100 + fatLoss95RelTo95), Color.Green);
                    drawLine(g, (100 - fatLoss75RelTo95), Color.Blue);
                    drawLine(g, (100 + fatLoss75RelTo95), Color.Blue);
                }
            }
            else if ((_quantiles != null) && (_quantiles.Length == 5))
            {
                double q05 = _quantiles[0];
                double q25 = _quantiles[1];
                double q50 = _quantiles[2];
                double q75 = _quantiles[3];
                double q95 = _quantiles[4];

                if (0 < q95)
                {
                    // Uses the same rescaling as drawLimits, so the line positions are identical
                    // to the lines drawn there.
                    double bottomQuartile = (q75 - q50) * 100 / (q95 - q50);
                    double lowerQuartile = 0;
                    double topQuartile = (q50 - q25) * 100 / (q50 - q05);

                    drawLine(g, (_target + 100), Color.Black);
                    drawLine(g, (_target + bottomQuartile), Color.Black);
                    drawLine(g, (_target + lowerQuartile), Color.Black);
                    drawLine(g, (_target - topQuartile), Color.Black);
                    drawLine(g, (_target - 100), Color.Black);
                }
            }
            else
            {
                // Fallback: a line for each positive limit, and a dashed line for a positive
                // target.
                if (0 < _limitLow) drawLine(g, _limitLow, _borderColor);
                if (0 < _limitHigh) drawLine(g, _limitHigh, _borderColor);
                if (0 < _target) drawLine(g, _target, _borderColor, true);
            }
        }

        /// <summary>
        /// Draws the gradient
        /// </summary>
        /// <param name="g"></param>
        private void drawGradients(Graphics g)
        {
            // Radius mode paints three nested bands centred on a fixed value of 100, each covering
            // the full control height. Each band is drawn over the previous one, so the narrowest
            // ends up on top.
            if ((_radiuses != null) && (_radiuses.Length == 3))
            {
                double sdMax = _radiuses[0];
                double sd1 = _radiuses[1];
                double sd2 = _radiuses[2];

                double target = 100;

                // Both radii are expressed as percentages of the largest one; the largest itself
                // always maps to ±100.
                double sd1RelTo95 = sd1 * 100 / sdMax;
                double sd2RelTo95 = sd2 * 100 / sdMax;

                drawGradientRadius(g, (target - 100), (target + 100), Color.Red);
                drawGradientRadius(g, (target - sd1RelTo95), (target + sd1RelTo95), Color.Blue);
                drawGradientRadius(g, (target - sd2RelTo95), (target + sd2RelTo95), Color.LightGreen);
            }
            else if ((_quantiles != null) && (_quantiles.Length == 5))
            {
                double q05 = _quantiles[0];
                double q25 = _quantiles[1];
                double q50 = _quantiles[2];
                double q75 = _quantiles[3];
                double q95 = _quantiles[4];

                if (0 < q95)
                {
                    // Quantile mode uses the same rescaling and the same six translucent bands as
                    // drawLimitBackgrounds.
                    double bottomQuartile = (q75 - q50) * 100 / (q95 - q50);
                    double lowerQuartile = 0;
                    double topQuartile = (q50 - q25) * 100 / (q50 - q05);



                    int alphaBlend = 85;
                    Color colorFrom = Color.FromArgb(alphaBlend, Color.Red);
                    Color colorTo = Color.FromArgb(alphaBlend - 25, Color.Yellow);

                    drawGradientRadius(g, _min, (_target - 100), colorFrom, colorTo);

                    colorFrom = Color.FromArgb(alphaBlend, Color.Yellow);
                    colorTo = Color.FromArgb(alphaBlend - 25, Color.Yellow);
                    drawGradientRadius(g, (_target - 100), (_target - topQuartile), colorFrom, colorTo);

                    colorFrom = Color.FromArgb(alphaBlend - 50, Color.Green);
                    colorTo = Color.FromArgb(alphaBlend - 50, Color.Green);
                    drawGradientRadius(g, (_target - topQuartile), (_target + lowerQuartile), colorFrom, colorTo);

                    colorFrom = Color.FromArgb(alphaBlend - 50, Color.Green);
                    colorTo = Color.FromArgb(alphaBlend - 50, Color.Green);
                    drawGradientRadius(g, (_target + lowerQuartile), (_target + bottomQuartile), colorFrom, colorTo);

                    colorFrom = Color.FromArgb(alphaBlend, Color.LightBlue);
                    colorTo = Color.FromArgb(alphaBlend, Color.Turquoise);
                    drawGradientRadius(g, (_target + bottomQuartile), (_target + 100), colorFrom, colorTo);

                    colorFrom = Color.FromArgb(alphaBlend, Color.Turquoise);
                    colorTo = Color.FromArgb(alphaBlend, Color.Navy);
                    drawGradientRadius(g, (_target + 100), _max, colorFrom, colorTo);
                }
            }
            else
            {
                // Without statistics, only the left region is painted when the target is positive.
                // Otherwise the right region beyond the high limit is painted too.
                if (0 < _target)
                {
                    drawGradient(g);
                }
                else
                {
                    drawGradient(g);
                    drawGradient2(g);
                }
            }
        }

        /// <summary>
        /// Draw a gradientcolored radius
        /// </summary>
        private void drawGradientRadius(Graphics g, double posFrom, double posTo, Color color)
        {

            // Paints over the full control height from y = 0, unlike the five-argument overload,
            // which stays inside the bar.
            int from = getPositionOnControl(posFrom);
            int to = getPositionOnControl(posTo);

            // Requires at least two pixels between the ends, so the rectangle's width (to - from -
            // 1) is at least 1.
            if ((0 <= from) && (0 < to) && (from + 1 < to) && (0 < Height))
            {
                Rectangle r = new Rectangle(from, 0, to - from - 1, Height - 1);

                if (_gradientColors)
                {
                    // In gradient mode the band runs horizontally from the colour to a lighter
                    // variant produced by ColorUtil.
                    Color colorTo = ColorUtil.CreateColorWithCorrectedLightness(color, ColorUtil.BrightnessEnhancementFactor2);
                    using (Brush brushGradient = new LinearGradientBrush(r, color, colorTo, LinearGradientMode.Horizontal))
                    {
                        g.FillRectangle(brushGradient, r);
                    }
                }
                else
                {
                    using (Brush brushGradient = new SolidBrush(color))
                    {
                        g.FillRectangle(brushGradient, r);
                    }
                }
            }
        }

        /// <summary>
        /// Draw a gradientcolored radius
        /// </summary>
        private void drawGradientRadius(Graphics g, double posFrom, double posTo, Color colorFrom, Color colorTo)
        {
            // Limited to the bar's interior, inset by the border width, so the bands never cover
            // the border line.
            int from = getPositionOnControl(posFrom);
            int to = getPositionOnControl(posTo);

            if ((0 <= from) && (0 < to) && (0 < Height))
            {
                int ypos = BAR_TOP + _borderWidth;

                int height = BAR_HEIGHT - (2 * _borderWidth);
                Rectangle r = new Rectangle(from, ypos, to - from - 1, height);

                // A band whose end falls on or before its start gets zero or negative width and is
                // skipped. This also keeps LinearGradientBrush from receiving an empty rectangle.
                if (r.Width > 0)
                {
                    using (Brush brushGradient = new LinearGradientBrush(r, colorFrom, colorTo, LinearGradientMode.Horizontal))
                    {
                        g.FillRectangle(brushGradient, r);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the gradient
        /// </summary>
        /// <param name="g"></param>
        private void drawGradient(Graphics g)
        {
            // The client rectangle is shrunk by one pixel so the fill ends on the last visible
            // pixel column and row.
            Rectangle r = this.ClientRectangle;
            r.Height = r.Height - 1;
            r.Width = r.Width - 1;

            using (Brush bg = new SolidBrush(_barColor2))
            {
                g.FillRectangle(bg, r);
            }

            // As in drawLimitBackgrounds, a positive target replaces the low limit as the end of
            // the left region.
            double limitLowOrTarget = _limitLow;
            if (0 < _target)
                limitLowOrTarget = _target;

            int toPos = getPositionOnControl(limitLowOrTarget);
            if ((0 < toPos) && (0 < Height))
            {
                // The region runs from the control's left edge, not from the bar margin, and
                // covers the full height.
                r = new Rectangle(0, 0, toPos - 1, Height - 1);

                if (_gradientColors)
                {
                    using (Brush gradBrush = new LinearGradientBrush(r, _barColor, _barColor2, LinearGradientMode.Horizontal))
                    {
                        g.FillRectangle(gradBrush, r);
                    }
                }
                else
                {
                    using (Brush barBrush = new SolidBrush(_barColor))
                    {
                        g.FillRectangle(barBrush, r);
                    }

                    using (Pen barPen = new Pen(_barColor))
                    {
                        g.DrawRectangle(barPen, r);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the gradient
        /// </summary>
        /// <param name="g"></param>
        private void drawGradient2(Graphics g)
        {
            // When the high limit is the scale maximum there is nothing to the right of it to
            // paint.
            if (_limitHigh == _max) return;

            Rectangle r = this.ClientRectangle;
            r.Height = r.Height - 1;
            r.Width = r.Width - 1;

            double limitHigh = _limitHigh;

            int fromPos = getPositionOnControl(limitHigh);
            if ((0 < fromPos) && (0 < Height))
            {
                // The region runs from the high limit to the control's right edge. The gradient
                // fades from the background colour into the bar colour.
                r = new Rectangle(fromPos, 0, (Width - 1 - fromPos), Height - 1);
                Color toColor = BackColor;
                Color barColor = _barColor;
                if (_is3Color)
                {
                    barColor = _barColor3;
                }

                if (_gradientColors)
                {
                    using (Brush gradBrush = new LinearGradientBrush(r, toColor, barColor, LinearGradientMode.Horizontal))
                    {
                        g.FillRectangle(gradBrush, r);
                    }
                }
                else
                {
                    using (Brush barBrush = new SolidBrush(barColor))
                    {
                        g.FillRectangle(barBrush, r);
                    }
                }
            }
        }

        /// <summary>
        /// Draws a line
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pos"></param>
        /// <param name="color"></param>
        private void drawLine(Graphics g, double pos, Color color)
        {
            drawLine(g, pos, color, false);
        }

        /// <summary>
        /// Draws a line
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pos"></param>
        /// <param name="color"></param>
        /// <param name="dashed"></param>
        private void drawLine(Graphics g, double pos, Color color, bool dashed)
        {
            // Values at or outside the scale ends are not drawn, which keeps lines off the bar's
            // left and right border.
            if ((_min < pos)
                && (_max > pos))
            {
                using (Pen barPen = new Pen(color, _borderWidth))
                {
                    int xPos = getPositionOnControl(pos);

                    if (dashed)
                    {
                        // A dashed line first gets a solid line in the second bar colour, so the
                        // gaps in the dash show that colour rather than the fill beneath.
                        using (Pen edgePen = new Pen(_barColor2, _borderWidth))
                        {
                            g.DrawLine(edgePen, xPos, BAR_TOP, xPos, BAR_TOP + BAR_HEIGHT);
                        }
                        // A custom pattern of 3 on and 3 off, measured in multiples of the pen
                        // width.
                        barPen.DashStyle = DashStyle.Custom;
                        barPen.DashPattern = new float[] { 3, 3 };
                    }

                    g.DrawLine(barPen, xPos, BAR_TOP, xPos, BAR_TOP + BAR_HEIGHT);
                }
            }
        }

        /// <summary>
        /// Draws the position
        /// </summary>
        /// <param name="g"></param>
        private void drawPoint(Graphics g)
        {
            // The dot's diameter is half the control height, centred vertically. Example: Height
            // 50 gives d = 25 and top y = 25 - 12 - 1 = 12.
            int d = (int)(Height * 0.5);
            using (Pen circlePen = new Pen(Color.LemonChiffon, 2))
            {
                using (Brush backgroundBrush = new SolidBrush(_borderColor))
                {
                    g.FillEllipse(backgroundBrush, getPositionOnControl(_position) - (d / 2) - 1, Height / 2 - (d / 2) - 1, d, d);
                    g.DrawEllipse(circlePen, getPositionOnControl(_position) - (d / 2) - 1, Height / 2 - (d / 2) - 1, d, d);
                }
            }
        }

        /// <summary>
        /// Draws the successimage
        /// </summary>
        /// <param name="g"></param>
        private void drawSuccessImage(Graphics g)
        {
            // Rules are tried in order: the fixed threshold list, then quantile bands, then
            // three-colour mode, then plain limits. The first one that applies decides the face.
            if ((_limitsForWB == null) || (_limitsForWB.Count > 0))
            {
                double lower1 = _limitsForWB[0];
                double middle = _limitsForWB[1];
                double middle1 = _limitsForWB[1];
                double higher1 = _limitsForWB[2];

                // The first range wins on overlap. With thresholds 200, 320 and 350, a position of
                // 250 or 320 is Happy, 330 is Neutral, and 150 or 400 is Sad.
                if (_position >= lower1 && _position <= middle)
                {
                    drawSmilie(g, SmilieType.Happy);
                }
                else if (_position >= middle1 && _position <= higher1)
                {
                    drawSmilie(g, SmilieType.Neutral);
                }
                else
                {
                    drawSmilie(g, SmilieType.Sad);
                }
            }
            else if ((_quantiles != null) && (_quantiles.Length == 5))
            {
                if (_showSmilie)
                {
                    double q05 = _quantiles[0];
                    double q25 = _quantiles[1];
                    double q50 = _quantiles[2];
                    double q75 = _quantiles[3];
                    double q95 = _quantiles[4];

                    // Uses the same rescaled spreads as the quantile lines: Happy between the two
                    // inner quartile lines, Neutral within target ±100, Sad outside.
                    double bottomQuartile = (q75 - q50) * 100 / (q95 - q50);
                    double topQuartile = (q50 - q25) * 100 / (q50 - q05);

                    double lower1 = _target - topQuartile;
                    double lower2 = _target + bottomQuartile;
                    double higher1 = _target - 100;
                    double higher2 = _target + 100;

                    if (_position >= lower1 && _position <= lower2)
                    {
                        drawSmilie(g, SmilieType.Happy);
                    }
                    else if (_position >= higher1 && _position <= higher2)
                    {
                        drawSmilie(g, SmilieType.Neutral);
                    }
                    else
                    {
                        drawSmilie(g, SmilieType.Sad);
                    }
                }
                else
                {
                    // Without face mode, quantile mode shows a dot instead.
                    drawPoint(g);
                }
            }
            else if (_is3Color)
            {
                draw3PointSuccessImage(g);
            }
            else if ((0 < _position) && (_showSmilie))
            {
                if (0 < _limitLow && 0 < _limitHigh)
                {
                    // Happy when the position is within the limits, or at or above a positive
                    // target; Sad otherwise.
                    if ((_position >= _limitLow && _position <= _limitHigh) || ((0 < _target) && _position >= _target))
                        drawSmilie(g, SmilieType.Happy);
                    else
                        drawSmilie(g, SmilieType.Sad);
                }
                else
                {
                    // Without both limits there is nothing to judge against, so the neutral face
                    // is shown.
                    drawSmilie(g, SmilieType.Neutral);
                }
            }
        }

        /// <summary>
        /// Draws the successimage
        /// </summary>
        /// <param name="g"></param>
        private void draw3PointSuccessImage(Graphics g)
        {
            // Three-colour rule: Happy below the low limit or at or above a positive target,
            // Neutral in [low, high), Sad from the high limit up. Example: limits 20 and 30 give
            // 10 Happy, 25 Neutral, 35 Sad.
            if ((0 < _position) && (_showSmilie))
            {
                if (0 < _limitLow && 0 < _limitHigh)
                {
                    if ((_position >= 0 && _position < _limitLow) || ((0 < _target) && _position >= _target))
                        drawSmilie(g, SmilieType.Happy);
                    else if (_position >= _limitLow && _position < _limitHigh)
                        drawSmilie(g, SmilieType.Neutral);
                    else
                        drawSmilie(g, SmilieType.Sad);
                }
                else
                {
                    drawSmilie(g, SmilieType.Neutral);
                }
            }
        }

        /// <summary>
        /// Draws the correct smilie
        /// </summary>
        /// <param name="g"></param>
        /// <param name="smilieType"></param>
        private void drawSmilie(Graphics g, SmilieType smilieType)
        {
            // _invertSmilie swaps the normal Happy and Sad images. Inverted Neutral and inverted
            // Sad both load the normal Happy image.
            switch (smilieType)
            {
                case SmilieType.Neutral:
                    if (!_invertSmilie)
                        drawImage(g, "face3.bmp", _position);
                    else
                        drawImage(g, "face1.bmp", _position);
                    break;
                case SmilieType.Sad:
                    if (!_invertSmilie)
                        drawImage(g, "face2.bmp", _position);
                    else
                        drawImage(g, "face1.bmp", _position);
                    break;
                default:
                    if (!_invertSmilie)
                        drawImage(g, "face1.bmp", _position);
                    else
                        drawImage(g, "face2.bmp", _position);
                    break;
            }
        }

        /// <summary>
        /// Gets the drawposition on the control
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        protected int getPositionOnControl(double pos)
        {
            // Maps a value linearly onto the bar with a 10-pixel margin on each side. Example:
            // _min 0, _max 100, client width 300 gives a scale of 280/100 = 2.8, so 50 maps to 140
            // + 10 = 150. Values outside the range land outside the bar.
            return (int)(((pos - _min) * (ClientRectangle.Width - 20) / Math.Abs(_max - _min)) + 10);
        }

        /// <summary>
        /// Draws an image
        /// </summary>
        /// <param name="g"></param>
        /// <param name="fileName"></param>
        /// <param name="pos"></param>
        private void drawImage(Graphics g, string fileName, double pos)
        {
            // The bitmap is loaded as an embedded resource found through the StatBar type's
            // assembly and namespace, and it is disposed after drawing.
            using (Bitmap bitmap = new Bitmap(typeof(StatBar), string.Format("Resources.{0}", fileName)))
            {
                int width = this.ClientRectangle.Width;
                int xPos = getPositionOnControl(pos);
                // Centres the image on the position and then shifts it one pixel right.
                xPos = xPos - (bitmap.Width / 2);
                xPos++;

                // Clamped first on the right, leaving a 5-pixel gap, then on the left at 0. The
                // left clamp wins when the image is wider than the control.
                if (width < (xPos + bitmap.Width))
                {
                    xPos = width - bitmap.Width - 5;
                }

                if (xPos < 0)
                {
                    xPos = 0;
                }

                int d = 14;
                int x = xPos;
                // Uses the same 14-pixel box and y = 1 as the circle marker in drawPosition, so
                // the face takes the marker's place.
                int y = (BAR_TOP - d) / 2;

                ControlLibrary.Drawing.Drawing2D.DrawImage(g, bitmap, x, y, true);

                using (Pen circlePen = new Pen(_borderColor))
                {
                    // The ring is one pixel larger than the 14-pixel box, giving the image an
                    // outline in the border colour.
                    g.DrawEllipse(circlePen, x, y, d + 1, d + 1);
                }
            }
        }
    }
}
