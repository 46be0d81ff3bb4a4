/*
 * Paints a horizontal rating bar for a value (_position) on the _min to _max scale, marked with a
 * face image or a circle. Three data modes decide how the bar looks, checked in order. Radiuses
 * from AddRadiuses draw bands symmetric around 100, quantiles from AddQuantiles draw coloured
 * bands relative to _target, and otherwise the bar is split at the inherited limits and target.
 * paintGraphics runs the fills, then the boundary lines, then the marker, then an outline round
 * the control. The face choice follows its own order: fixed limits, quantiles, three-colour
 * limits, then two-limit mode. Every x coordinate comes from getPositionOnControl.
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
	/// <summary>
	/// Statistischer Balken mit Ampelsystem.
	/// </summary>
    [ToolboxItem(true), 
        ToolboxBitmap(typeof(StatBar),"Resources.STATBAR.BMP")]
	public class StatBar : StatBarBase
	{
        #region Variablen

        private Color _pointBorderColor = Color.Black;
        private Color _pointBackgroundColor = Color.LemonChiffon;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set by AddRadiuses as r95, r75 and r50. When it holds three entries, this mode takes
        /// precedence over quantiles in drawBorders and drawGradients, though drawSuccessImage does
        /// not read it.
        /// </summary>
        private double[] _radiuses = null;
        /// <summary>
        /// Set by AddQuantiles as q05, q25, q50, q75 and q95, in that order.
        /// </summary>
        private double[] _quantiles = null;
        /// <summary>
        /// Starts empty, so the fixed-limit face mode stays off until AddQuantiles is called with
        /// drawWbSmilies set; drawSuccessImage then reads entries 0 to 2.
        /// </summary>
        private List<double> _limitsForWB = new List<double>();

        #endregion

        #region Konstruktoren

        public StatBar()
		{
			InitializeComponent();

            init();
        }

        public StatBar(IContainer container)
        {
            // Registers the control with the given container before setup; a null container throws
            // on the Add call.
            container.Add(this);

            InitializeComponent();

            init();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // The designer container is disposed only on explicit disposal, before the base
                // releases its own resources.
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

	    /// <summary>
	    /// Face types local to this class, separate from RangeBar.SmilieType.
	    /// </summary>
	    private enum SmilieType
	    {
	        Happy,
	        Neutral,
	        Sad,
	    }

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

        #endregion

        #region Zeichenmethoden

        protected override void paintGraphics(Graphics g)
		{
			// This pen only draws the outline, which comes last so the border sits over every
			// fill, line and marker.
			using (Pen p = new Pen(this._borderColor, _borderWidth))
			{
                drawGradients(g);
                drawBorders(g);
                drawSuccessImage(g);

				g.DrawRectangle(p, 0, 0, Width - 1, Height-1);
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

            // White BarColor2 is the base fill drawGradient uses and the colour the left part
            // fades into.
            this.BarColor2 = Color.White;
            this.Width = 300;
            this.Height = 20;
        }

		private void drawBorders(Graphics g)
		{
            // Radius mode draws green lines at plus and minus r50 and blue lines at plus and minus
            // r75 around 100, scaled so r95 is a distance of 100. For example, r95 20, r75 15 and
            // r50 10 give green lines at 50 and 150 and blue lines at 25 and 175.
            if (null != _radiuses && 3 == _radiuses.Length)
            {
                double r95 = _radiuses[0];
                double r75 = _radiuses[1];
                double r50 = _radiuses[2];

                // Without a positive r95, no radius lines are drawn.
                if (0 < r95)
                {
                    double posGreen = r50 * 100 / r95;
                    double posBlue = r75 * 100 / r95;

                    this.drawLine(g, 100 - posGreen, Color.Green);
                    this.drawLine(g, 100 + posGreen, Color.Green);

                    this.drawLine(g, 100 - posBlue, Color.Blue);
                    this.drawLine(g, 100 + posBlue, Color.Blue);
                }
            }
            else if (null != _quantiles && 5 == _quantiles.Length)
            {
                double q05 = _quantiles[0];
                double q25 = _quantiles[1];
                double q50 = _quantiles[2];
                double q75 = _quantiles[3];
                double q95 = _quantiles[4];

                if (0 < q95)
                {
                    // relRight scales the q50 to q75 gap against q50 to q95, and relLeft2 scales
                    // the q25 to q50 gap against q05 to q50, both onto 100. For example, q05 10,
                    // q25 30, q50 50, q75 60 and q95 90 give relRight 25 and relLeft2 50.
                    double relRight = (q75 - q50) * 100 / (q95 - q50);
                    double relLeft = 0;
                    double relLeft2 = (q50 - q25) * 100 / (q50 - q05);


                    // Draws lines at target + 100, target + relRight, the target itself, target -
                    // relLeft2 and target - 100. With target 100 and the example above, that is
                    // 200, 125, 100, 50 and 0.
                    drawLine(g, _target + 100, Color.Black);

                    drawLine(g, _target + relRight, Color.Black);

                    drawLine(g, _target + relLeft, Color.Black);
                    drawLine(g, _target - relLeft2, Color.Black);

                    drawLine(g, _target - 100, Color.Black);

                }
            }
            else
            {
                // Limit mode draws a line for each positive limit and a dotted line at a positive
                // target; zero counts as unset.
                if (0.0 < _limitLow)
                {
                    this.drawLine(g, _limitLow, _borderColor);
                }

                if (0.0 < _limitHigh)
                {
                    this.drawLine(g, _limitHigh, _borderColor);
                }

                if (0.0 < _target)
                {
                    this.drawLine(g, _target, _borderColor, true);
                }
            }
		}

		private void drawGradients(Graphics g)
		{
            if (null != _radiuses && 3 == _radiuses.Length)
            {
                double r95 = _radiuses[0];
                double r75 = _radiuses[1];
                double r50 = _radiuses[2];

                // Bands are painted widest first so the narrower ones cover the middle: red across
                // 0 to 200, then blue, then light green. With the example radiuses, blue spans 25
                // to 175 and green 50 to 150.
                double radInner = 100;
                double radBlue = r75 * 100 / r95;
                double radGreen = r50 * 100 / r95;

                drawGradientRadius(g, 100 - radInner, 100 + radInner, Color.Red);
                drawGradientRadius(g, 100 - radBlue, 100 + radBlue, Color.Blue);
                drawGradientRadius(g, 100 - radGreen, 100 + radGreen, Color.LightGreen);
            }
            else if (null != _quantiles && 5 == _quantiles.Length)
            {
                double q05 = _quantiles[0];
                double q25 = _quantiles[1];
                double q50 = _quantiles[2];
                double q75 = _quantiles[3];
                double q95 = _quantiles[4];

                if (0 < q95)
                {
                    double relRight = (q75 - q50) * 100 / (q95 - q50);
                    double relLeft = 0;
                    double relLeft2 = (q50 - q25) * 100 / (q50 - q05);
                    // Paints six translucent bands with alpha 85 and some ends at 60 or 35. Red to
                    // yellow runs from _min to target - 100, yellow up to target - relLeft2, and
                    // green on both sides of the target up to target + relRight. Light blue to
                    // turquoise continues up to target + 100, and turquoise to navy up to _max.
                    int alpha = 85;

                    Color c0 = Color.FromArgb(alpha, Color.Red);
                    Color c1 = Color.FromArgb(alpha - 25, Color.Yellow);
                    drawGradientRadius(g, _min, _target - 100, c0, c1);

                    c0 = Color.FromArgb(alpha, Color.Yellow);
                    c1 = Color.FromArgb(alpha - 25, Color.Yellow);
                    drawGradientRadius(g, _target - 100, _target - relLeft2, c0, c1);

                    c0 = Color.FromArgb(alpha - 50, Color.Green);
                    c1 = Color.FromArgb(alpha - 50, Color.Green);
                    drawGradientRadius(g, _target - relLeft2, _target + relLeft, c0, c1);

                    c0 = Color.FromArgb(alpha - 50, Color.Green);
                    c1 = Color.FromArgb(alpha - 50, Color.Green);
                    drawGradientRadius(g, _target + relLeft, _target + relRight, c0, c1);

                    c0 = Color.FromArgb(alpha, Color.LightBlue);
                    c1 = Color.FromArgb(alpha, Color.Turquoise);
                    drawGradientRadius(g, _target + relRight, _target + 100, c0, c1);

                    c0 = Color.FromArgb(alpha, Color.Turquoise);
                    c1 = Color.FromArgb(alpha, Color.Navy);
                    drawGradientRadius(g, _target + 100, _max, c0, c1);
                }
            }
            else
            {
                // In limit mode with a positive target, only the left part up to the target is
                // coloured. Without a target, the part from LimitHigh onward is painted as well.
                if (0.0 < _target)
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

        private void drawGradientRadius(Graphics g, double posFrom, double posTo, Color color)
        {
            int from = getPositionOnControl(posFrom);
            int to = getPositionOnControl(posTo);

            // Skips bands that map left of x 0, end at x 0 or less, or are narrower than two
            // pixels, so every rectangle that reaches a brush is at least one pixel wide.
            if (0 <= from && 0 < to && from + 1 < to && 0 < this.Height)
            {
                Rectangle rect = new Rectangle(from, 0, to - from - 1, Height - 1);
                
                // With gradients on, the band fades from the colour to its lightened version;
                // otherwise it is filled plain.
                if (_gradientColors)
                {
                    Color c1 = ColorUtil.CreateColorWithCorrectedLightness(color, ColorUtil.BrightnessEnhancementFactor2);

                    using (Brush b = new LinearGradientBrush(rect, color, c1, LinearGradientMode.Horizontal))
                    {
                        g.FillRectangle(b, rect);
                    }
                }
                else
                {
                    using (Brush b = new SolidBrush(color))
                    {
                        g.FillRectangle(b, rect);
                    }
                }
            }
        }

        private void drawGradientRadius(Graphics g, double posFrom, double posTo, Color colorFrom, Color colorTo)
        {
            int from = getPositionOnControl(posFrom);
            int to = getPositionOnControl(posTo);

            // Uses the same bounds checks as the single-colour overload, but always draws a
            // gradient between the two given colours, whatever _gradientColors says.
            if (0 <= from && 0 < to && from + 1 < to && 0 < this.Height)
            {
                Rectangle rect = new Rectangle(from, 0, to - from - 1, Height - 1);

                
                using (Brush b = new LinearGradientBrush(rect, colorFrom, colorTo, LinearGradientMode.Horizontal))
                {
                    g.FillRectangle(b, rect);
                }
            }
        }

        private void drawGradient(Graphics g)
		{
            Rectangle rect = this.ClientRectangle;
            Color barColor2;

			// Shrinks the client rectangle by one pixel so the fill ends one pixel short of the
			// right and bottom edges.
			rect.Height--;
			rect.Width--;
            barColor2 = _barColor2;

            // The base fill is BarColor2, or BarColor3 when IsGradientV2 is set.
            if (IsGradientV2)
            {
                barColor2 = _barColor3;
            }
            
            using (Brush b = new SolidBrush(barColor2))
            {
                g.FillRectangle(b, rect);
            }

            double _posLimit = _limitLow;

            // The left part ends at the target when it is positive, else at LimitLow. For example,
            // with min 0, max 50, width 300 and target 20, the limit maps to x 120 and the left
            // part is 119 pixels wide.
            if (0.0 < _target)
            {
                _posLimit = _target;
            }
			
			int width = rect.Width;
            int posLimit = getPositionOnControl(_posLimit);

            // Nothing is drawn on the left when the limit maps to x 0 or less.
            if (0 < posLimit && 0 < this.Height)
            {
                rect = new Rectangle(0, 0, posLimit - 1, this.Height - 1);
                
                if (_gradientColors)
                {
                    using (Brush b = new LinearGradientBrush(rect, _barColor, _barColor2, LinearGradientMode.Horizontal))
                    {
                        g.FillRectangle(b, rect);
                    }
                }
                else
                {
                    using (Brush b = new SolidBrush(_barColor))
                    {
                        g.FillRectangle(b, rect);
                    }
                }


            }
		}

        private void drawGradient2(Graphics g)
		{		
			// Skipped entirely when LimitHigh equals _max.
			if (_limitHigh != _max)
			{
                Rectangle rect = this.ClientRectangle;

                rect.Height--;
                rect.Width--;
                int width = rect.Width;
                int posLimit = getPositionOnControl(_limitHigh);

                if (0 < posLimit && 0 < this.Height)
                {
                    // The right part runs from LimitHigh to the right edge and fades from
                    // BarColor2 to BarColor, or to BarColor3 in three-colour mode; without
                    // gradients it is filled plain with that end colour.
                    rect = new Rectangle(posLimit, 0, Width - 1 - posLimit, Height - 1);

                    Color c1 = _barColor2;
                    Color c2 = _barColor;

                    if (_is3Color)
                    {
                        c2 = _barColor3;
                    }

                    if (_gradientColors)
                    {
                        // IsGradientV2 moves the gradient rectangle to the span between LimitLow
                        // and LimitHigh.
                        if (IsGradientV2)
                        {
                            int pl = getPositionOnControl(_limitLow);
                            int ph = getPositionOnControl(_limitHigh);

                            rect = new Rectangle(pl, 0, ph - pl, Height - 1);
                        }
                        using (Brush b = new LinearGradientBrush(rect, c1, c2, LinearGradientMode.Horizontal))
                        {
                            g.FillRectangle(b, rect);
                        }
                    }
                    else
                    {
                        using (Brush b = new SolidBrush(c2))
                        {
                            g.FillRectangle(b, rect);
                        }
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

				// Draws a full-height vertical line; dashed lines use a dotted pattern.
				g.DrawLine(p, left, 0, left, this.Height-1);
			}
		}

        private void drawPoint(Graphics g)
        {
            // The circle's diameter is half the control height and it is centred vertically. For
            // example, height 20 gives diameter 10 at y 4, with its left edge 6 pixels before the
            // position's x.
            int d = (int)(Height * 0.5);

            using (Pen p = new Pen(_pointBorderColor, 2))
            {
                using (Brush b = new SolidBrush(_pointBackgroundColor))
                {
                    g.FillEllipse(b, getPositionOnControl(_position) - d / 2 - 1, (Height / 2) - (d / 2) - 1, d, d);
                    g.DrawEllipse(p, getPositionOnControl(_position) - d / 2 - 1, (Height / 2) - (d / 2) - 1, d, d);
                }
            }
        }

        private void drawSuccessImage(Graphics g)
		{
            // Fixed-limit mode applies once the list has entries and the position is positive:
            // happy between entries 0 and 1, neutral between entries 1 and 2, sad elsewhere, with
            // the happy check winning at the shared bound. With the limits AddQuantiles installs,
            // that means 200 to 320, 320 to 350, and everything else.
            if (_limitsForWB == null || 0 < _limitsForWB.Count)
            {
                if (0 < _position)
                {
                    double limit0 = _limitsForWB[0];
                    double limit1 = _limitsForWB[1];
                    double limit2 = _limitsForWB[1];
                    double limit3 = _limitsForWB[2];

                    if (_showSmilie)
                    {
                        if (_position >= limit0 && _position <= limit1)
                        {
                            drawSmilie(g, SmilieType.Happy);
                        }
                        else if (_position >= limit2 && _position <= limit3)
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
                        drawPoint(g);
                    }

                    // Returns so the later modes do not draw a second marker; a position of 0 or
                    // less falls through to them.
                    return;

                }
            }

            // Quantile mode draws its marker even when the position is 0 or below.
            if (null != _quantiles && 5 == _quantiles.Length)
            {
                if (_showSmilie)
                {
                    double q05 = _quantiles[0];
                    double q25 = _quantiles[1];
                    double q50 = _quantiles[2];
                    double q75 = _quantiles[3];
                    double q95 = _quantiles[4];

                    double relRight = (q75 - q50) * 100 / (q95 - q50);
                    double relLeft2 = (q50 - q25) * 100 / (q50 - q05);

                    // Happy inside target - relLeft2 to target + relRight, neutral inside target
                    // plus or minus 100, sad beyond. With target 100 and the quantile example,
                    // that is 50 to 125 and 0 to 200.
                    double left = _target - relLeft2;
                    double right = _target + relRight;
                    double left2 = _target - 100;
                    double right2 = _target + 100;

                    if (_position >= left && _position <= right)
                    {
                        drawSmilie(g, SmilieType.Happy);
                    }
                    else if (_position >= left2 && _position <= right2)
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
                    drawPoint(g);
                }


                return;
            }

			// The remaining modes are three-colour limits, or two limits with an optional target.
			if (_is3Color)
			{
				draw3PointSuccessImage(g);
			}
			else
			{
                if (0 < _position)
                {
                    if (_showSmilie)
                    {
                        // Two-limit mode needs LimitLow of at least 0 and LimitHigh above 0. A
                        // position within the limits, or at or above a positive target, is happy,
                        // and anything else is sad; missing limits give neutral.
                        if (0.0 <= _limitLow && 0.0 < _limitHigh)
                        {
                            if ((_position >= _limitLow && _position <= _limitHigh) ||
                                (0.0 < _target && _position >= _target))
                            {
                                drawSmilie(g, SmilieType.Happy);
                            }
                            else
                            {
                                drawSmilie(g, SmilieType.Sad);
                            }
                        }
                        else
                        {
                            drawSmilie(g, SmilieType.Neutral);
                        }
                    }
                    else
                    {
                        drawPoint(g);
                    }
                }
            }
        }

        private void draw3PointSuccessImage(Graphics g)
        {
            // Three-colour grading: below LimitLow, or at or above a positive target, is happy;
            // LimitLow up to LimitHigh is neutral; LimitHigh and beyond is sad. Both limits must
            // be positive, else the face is neutral, and nothing is drawn for a position of 0 or
            // less.
            if (0.0 < _position)
            {
                if (_showSmilie)
                {
                    if (0.0 < _limitLow && 0.0 < _limitHigh)
                    {
                        if ((_position >= 0.0 && _position < _limitLow) ||
                            (0.0 < _target && _position >= _target))
                        {
                            drawSmilie(g, SmilieType.Happy);
                        }
                        else if (_position >= _limitLow && _position < _limitHigh)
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
                        drawSmilie(g, SmilieType.Neutral);
                    }
                }
                else
                {
                    drawPoint(g);
                }
            }
        }

        private void drawSmilie(Graphics g, SmilieType smilieType)
        {
            // Chooses the embedded bitmap per face type; _invertSmilie switches Happy to face2 and
            // Sad to face1.
            switch (smilieType)
            {
                case SmilieType.Neutral:
                    if (!_invertSmilie)
                    {
                        drawImage(g, "face3.bmp", _position);
                    }
                    else
                    {
                        drawImage(g, "face1.bmp", _position);
                    }
                    break;
                case SmilieType.Sad:
                    if (!_invertSmilie)
                    {
                        drawImage(g, "face2.bmp", _position);
                    }
                    else
                    {
                        drawImage(g, "face1.bmp", _position);
                    }
                    break;
                case SmilieType.Happy:
                default:
                    if (!_invertSmilie)
                    {
                        drawImage(g, "face1.bmp", _position);
                    }
                    else
                    {
                        drawImage(g, "face2.bmp", _position);
                    }
                    break;
            }
        }

        protected int getPositionOnControl(double pos)
        {
            // Maps a value linearly across the full client width with no inset, truncating to an
            // integer. For example, with min 0, max 50 and width 300, value 25 gives 150. Values
            // outside _min to _max map outside the control.
            return (int)((pos - _min) * this.ClientRectangle.Width / Math.Abs(_max - _min));
        }

		private void drawImage(Graphics g, string fileName, double pos)
		{
			// Loads the bitmap from resources embedded alongside StatBar and disposes it once it
			// is drawn.
			Bitmap face = new Bitmap(typeof(StatBar), string.Format("Resources.{0}", fileName));

			int width = this.ClientRectangle.Width;
			int x = getPositionOnControl(pos);

			// Centres the image on the position plus one pixel. An overrunning image is pulled
			// back to end 5 pixels short of the right edge, and a negative x is clamped to 0.
			x -= face.Width/2;
			x++;

			if (width < x + face.Width)
			{
				x = width - face.Width - 5;
			}

			if (x < 0)
			{
				x = 0;
			}

			// Centres the image vertically in the client area, unlike the fixed top slot of the
			// printing variant.
			int y = this.ClientRectangle.Height/2 - face.Height/2;

			Drawing.Drawing2D.DrawImage(g, face, x, y, true);
			face.Dispose();
		}

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Resets limits, target and position, and drops radius and quantile data so drawing
        /// returns to limit mode; _limitsForWB is left as it is.
        /// </summary>
        public void Clear()
        {
            this.LimitHigh = 0;
            this.LimitLow = 0;
            this.Target = 0;
            this.Position = 0;
            _radiuses = null;
            _quantiles = null;
        }

        public void AddRadiuses(double r95, double r75, double r50)
        {
            // Replaces any earlier radiuses. Quantiles stay set, but radius mode wins wherever
            // both are checked.
            _radiuses = new double[3];
            _radiuses[0] = r95;
            _radiuses[1] = r75;
            _radiuses[2] = r50;
        }

        public void AddQuantiles(double q05, double q25, double q50, double q75, double q95, bool drawWbSmilies)
        {
            // drawWbSmilies installs the fixed face limits 200, 320 and 350. When it is false the
            // list keeps whatever it held, so limits from an earlier call remain active.
            if (drawWbSmilies)
            {
                double limit0 = (float)200;
                double limit1 = (float)320;
                double limit2 = (float)350;

                _limitsForWB = new List<double>();
                _limitsForWB.Add(limit0);
                _limitsForWB.Add(limit1);
                _limitsForWB.Add(limit2);
            }

            // The quantiles are always replaced, whatever drawWbSmilies is.
            _quantiles = new double[5];
            _quantiles[0] = q05;
            _quantiles[1] = q25;
            _quantiles[2] = q50;
            _quantiles[3] = q75;
            _quantiles[4] = q95;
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
