/*
 * Renders a balance chart made of a background fill, an embedded picture, a labelled tick scale
 * running from -150 through "Median" to +150, and a marker placed horizontally by Position.
 * paintGraphics draws these in that order, so the marker lands on top. drawPosition derives the
 * marker's height so that it sits on a line sloping at 8 degrees. drawPoint then draws either a
 * blue dot or, when ShowSmilie is set, a face image chosen by how far Position is from 150 and by
 * InvertSmilie. Every property setter repaints only when its value changes.
 */
using TALManager;


using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using System.Drawing.Printing;
using System.Windows.Forms;

namespace ControlLibrary
{
    [ToolboxItem(true), ToolboxBitmap(typeof(BarCenter), "Resources.STATBAR.BMP")]
	public class BarWater : BaseControl
	{
		private System.ComponentModel.Container components;

        #region Application Constants
			/// <summary>
			/// Horizontal offset shared by the background picture, every scale tick and the marker,
			/// so Position 0 lines up with the leftmost tick.
			/// </summary>
			private static readonly int LEFT = 20;

			/// <summary>
			/// Used by drawImage(g, fileName, pos) to center a 14-pixel image vertically at (17 -
			/// 14) / 2 = 1.
			/// </summary>
			private const int BAR_TOP = 17;
			private const int BAR_HEIGHT = 16;
			private const int BAR_BORDER = 10;
            private enum SmilieType { Happy, Neutral, Sad };
        #endregion
        #region Properties

        #region Settings

        /// <summary>
        /// Position is in scale units measured from the leftmost tick: 150 sits on the Median tick
        /// and 300 on the +150 tick. Values outside 0 to 300 are not clamped.
        /// </summary>
        [Category("Appearance"), Description("Position des Balkens."), DefaultValue(1)]
        public double Position
        {
            get { return _position; }
            set 
            { 
                if(value != _position)
                {
                    _position = value;
                    this.Invalidate();
                }
            }
        }

        [Category("Appearance"), Description("Farbe des Balkens."), DefaultValue("Red")]
        public Color BarColor
        {
            get { return _barColor; }
            set 
            { 
                if(value != _barColor)
                {
                    _barColor = value;
                    this.Invalidate();
                }
            }
        }
        [Category("Appearance"), Description("Wert in Prozent, der angzeigt wird (max. 100)"), DefaultValue(100.0)]
        public double ShownPercent
        {
            get { return _shownPercent; }
            set 
            { 
                if(value != _shownPercent)
                {
                    _shownPercent = value;
                    this.Invalidate();
                }
            }
        }
              
        /// <summary>
        /// When true, drawPoint draws a face image instead of the blue dot.
        /// </summary>
        [Category("Appearance"), Description("Gibt an, ob das Smilie angezeigt werden soll oder nicht."), DefaultValue(true)]
        public bool ShowSmilie
        {
            get { return _showSmilie; }
            set
            {
                if (value != _showSmilie)
                {
                    _showSmilie = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Swaps which face file is used for Happy and Sad, and makes Neutral use the file Happy
        /// normally uses; see drawSmilie.
        /// </summary>
        [Category("Appearance"), Description("Gibt an, ob statt einem lächelndem Smilie ein trauriges angezeigt werden soll und umgekehrt."), DefaultValue(false)]
        public bool InvertSmilie
        {
            get { return _invertSmilie; }
            set
            {
                if (value != _invertSmilie)
                {
                    _invertSmilie = value;
                    this.Invalidate();
                }
            }
        }
        #endregion

        [Browsable(false)]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set {base.BackColor = value;}
        }
        [Browsable(false)]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set {base.BorderStyle = value;}
        }
        [Browsable(false)]
        public new Image Image
        {
            get { return base.Image; }
            set {base.Image = value;}
        }
        #endregion
        #region Member Variables

        #region Control Values
        private Color _borderColor = Color.Black;
        /// <summary>
        /// Fill color drawBar paints over the whole control before the picture is drawn on top.
        /// </summary>
        private Color _barColor = Color.White;
        private double _shownPercent = 100;
        private double _position = 1;
        protected bool _showSmilie = true;
        protected bool _invertSmilie = false;
        #endregion
        
        #endregion

        #region Constructors

        public BarWater()
		{
			InitializeComponent();
			init();
		}
		public BarWater(System.ComponentModel.IContainer container)
		{
			/// <summary>
			/// Required for Windows.Forms Class Composition Designer support
			/// </summary>
			container.Add(this);
			InitializeComponent();
			init();
		}
		#endregion
		#region Clean up
		protected override void Dispose( bool disposing )
		{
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
		#region Component Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		#region Drawing Functions

		/// <summary>
		/// Draws the balance
		/// </summary>
		/// <param name="g"></param>
		protected override void paintGraphics(System.Drawing.Graphics g)
		{
			// The page unit is set on whatever Graphics arrives, so it also applies to the
			// GetBitmap and Print paths in BaseControl.
			g.PageUnit = GraphicsUnit.Display;
			// Later steps paint over earlier ones, so the background must come first and the
			// marker last.
			drawBar(g);
			drawScala(g);
            drawPosition(g);
		}
		#endregion
        #region Public

        /// <summary>
        /// Clears all values to default
        /// </summary>
        public void Clear()
        {
            // Goes through the Position setter so the control repaints; 0 puts the marker on the
            // -150 tick.
            this.Position = 0;
        }
        #endregion
        #region Private

        private void init()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);


            this.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.BackColor = Color.Transparent;

            this.Width = 300;
            // drawPosition also uses 60 as the y of Position 0, so with this height the marker
            // starts at the bottom edge.
            this.Height = 60;
        }
        #region Wasserbilanzdiagramm
        #region Main Drawing
        /// <summary>
        /// Internal: Draws the bar
        /// </summary>
        /// <param name="g">Graphics</param>
        private void drawBar(Graphics g)
        {

            using (Brush brush = new SolidBrush(_barColor))
            {
                g.FillRectangle(brush, 0, 0, this.Width - 1, this.Height - 1);
            }


            // The picture is read as an embedded resource located through BarWater's assembly and
            // namespace; a missing resource makes the Bitmap constructor throw.
            using (Bitmap bmp = new Bitmap(typeof(BarWater), "Resources.Wasserbalance.jpg"))
            {

                // If the screen's horizontal DPI is higher than the picture's stored resolution,
                // the stored resolution is changed to 100 DPI before drawing; only that metadata
                // changes, not the pixels.
                if (g.DpiX > bmp.HorizontalResolution) bmp.SetResolution(100, 100);

                int x = LEFT;
                int y = 0;

                ControlLibrary.Drawing.Drawing2D.DrawImage(g, bmp, x, y);
            }

        }
        /// <summary>
        /// Rechnet einen Winkel in Bogenmaß um
        /// </summary>
        /// <param name="alpha"></param>
        /// <returns></returns>
        private double winkelToBogenmass(double alpha)
        {
            // Example: 82 degrees gives 82 / 360 * 2π ≈ 1.431 radians.
            return (alpha / 360) * 2 * Math.PI;
        }

        /// <summary>
        /// Draws the Position of the balance
        /// </summary>
        /// <param name="g"></param>
        private void drawPosition(Graphics g)
        {
            double x = _position;

            double beta = 90 - 8; //Der Winkel der geraden in der Mitte vom Mittelpunkt zu 0
            beta = winkelToBogenmass(beta);

            // Because tan(82°) ≈ 7.115, x0 is x / 7.115. Position 150 gives about 21.08, so the
            // marker's y becomes 60 - 21.08 ≈ 38.9. Position 0 gives y 60 and Position 300 about
            // 17.8, so the marker climbs along a line rising 8 degrees from horizontal.
            double x0 = x / Math.Tan(beta);
            x0 = 60 - x0;

            // x is still in scale units while y is already in pixels; drawPoint adds LEFT to x
            // only.
            this.drawPoint(g, x, x0);
        }

        private void drawPoint(Graphics g, double x, double y)
        {
            // Marker diameter; the face outline drawn by drawImage(g, fileName, x, y) uses 15 + 1
            // around the same corner.
            int dia = 15;

            x = LEFT + x;

            // Converts the center to the top-left corner: Position 150 at y 38.9 gives center
            // (170, 38.9) and corner (162, 31) after truncation.
            int cx = (int)(x - dia / 2.0);
            int cy = (int)(y - dia / 2.0);


            if (_showSmilie)
            {
                // Happy when Position is between 100 and 200 inclusive, that is, between the -50
                // and +50 ticks. Anything else, such as 99.9 or 200.1, is Sad, and Neutral is
                // never chosen here.
                if (_position - 150 >= -50 && _position - 150 <= 50)
                {
                    drawSmilie(g, SmilieType.Happy, cx, cy);
                }
                else
                {
                    drawSmilie(g, SmilieType.Sad, cx, cy);
                }
                // Returning here means the blue dot is not drawn when a face is shown.
                return;
            }
            using (Brush brush = new SolidBrush(Color.Blue))
            {
                g.FillEllipse(brush, cx, cy, dia, dia);
                using (Pen p = new Pen(Color.Black, 2.0f))
                {
                    g.DrawEllipse(p, cx, cy, dia, dia);
                }
            }

        }

        /// <summary>
        /// Draws the scala of the diagramm
        /// </summary>
        /// <param name="g"></param>
        private void drawScala(Graphics g)
        {
            using (Font f = new Font("Arial", 8))
            {
                using (Pen p = new Pen(Color.Black, 1.0f))
                {
                    // x takes 0, 50, … 300, because 350 is not below LEFT + 300 = 320, giving
                    // seven ticks.
                    for (int x = 0; x < (LEFT + 300); x += 50)
                    {
                        // The label is the negated distance from Median: x = 0 gives value 150,
                        // shown as "-150"; x = 200 gives -50, shown as "+50".
                        int value = 150 - x;
                        string text = String.Empty;
                        if (value == 0)
                        {
                            text = "Median";
                        }
                        else
                        {
                            // Argument 1 is a "+" prefix added only when value is negative,
                            // because the negated number is then positive and N0 would print no
                            // sign; negative results carry their own minus.
                            text = String.Format("{1}{0:N0}", value * -1, 0 > value ? "+" : "");
                        }
                        // Each label is centered over its tick at y 5, and the tick line runs from
                        // y 20 down to the bottom edge.
                        this.drawText(g, f, Color.Black, x + LEFT, 5, text, true);
                        g.DrawLine(p, x + LEFT, 20, x + LEFT, this.Height - 1);

                    }
                }
            }
        }
        #endregion
        #region Helper Methods
        /// <summary>
		/// Draws a text with the given font and color at the position
		/// </summary>
		/// <param name="g">The Graphics</param>
		/// <param name="font">The font</param>
		/// <param name="color">The color</param>
		/// <param name="x">The x position</param>
		/// <param name="y">The y position</param>
		/// <param name="text">The text</param>
        /// <param name="center">True -> Text is Centered to x position, false -> Text is Aligned to left of x position</param>
		protected void drawText(Graphics g , Font font, Color color, int x, int y, string text, bool center)
		{
			if(center)
			{
				int wText = (int)g.MeasureString(text, font).Width;
				x -= (int)wText / 2;
			}
            using (SolidBrush fgBrush = new SolidBrush(color))
            {

                g.DrawString(text, font, fgBrush, x, y);
            }
		}

        /// <summary>
        /// Draws the smilie at its position
        /// </summary>
        /// <param name="g"></param>
        private void drawSmilie(Graphics g, SmilieType smilieType, int x, int y)
        {
            // Without inversion, Sad uses face2, Neutral uses face3, and Happy and any other value
            // use face1. With inversion, Happy uses face2 while Sad and Neutral both use face1.
            switch (smilieType)
            {
                case SmilieType.Neutral:
                    if (!_invertSmilie)
                        drawImage(g, "face3.bmp", x, y);
                    else
                        drawImage(g, "face1.bmp", x, y);
                    break;
                case SmilieType.Sad:
                    if (!_invertSmilie)
                        drawImage(g, "face2.bmp", x, y);
                    else
                        drawImage(g, "face1.bmp", x, y);
                    break;
                default:
                    if (!_invertSmilie)
                        drawImage(g, "face1.bmp", x, y);
                    else
                        drawImage(g, "face2.bmp", x, y);
                    break;
            }

        }
        private void drawSmilie(Graphics g, SmilieType smilieType)
        {
            // Same file mapping as the overload above, but placed through drawImage(g, fileName,
            // pos) at the stored Position.
            switch (smilieType)
            {
                case SmilieType.Neutral:
                    if (!_invertSmilie)
                        drawImage(g, "face3.bmp", this._position);
                    else
                        drawImage(g, "face1.bmp", this._position);
                    break;
                case SmilieType.Sad:
                    if (!_invertSmilie)
                        drawImage(g, "face2.bmp", this._position);
                    else
                        drawImage(g, "face1.bmp", this._position);
                    break;
                default:
                    if (!_invertSmilie)
                        drawImage(g, "face1.bmp", this._position);
                    else
                        drawImage(g, "face2.bmp", this._position);
                    break;
            }
        }


        protected int getPositionOnControl(double pos)
        {
            // Returns 0 for every pos, so drawImage(g, fileName, pos) starts from the left edge
            // before its clamping.
            return 0;
        }
        private void drawImage(Graphics g, string fileName, double pos)
        {
            // The image is centered on the computed x and shifted right by one. It is moved to 5
            // pixels inside the right edge if it would overflow, then kept at 0 or more.
            using (Bitmap bmp = new Bitmap(typeof(StatBar), String.Format("Resources.{0}", fileName)))
            {
                int te = this.ClientRectangle.Width;
                int x = this.getPositionOnControl(pos);
                x -= (int)bmp.Width / 2;
                x += 1;

                if (te < x + bmp.Width)
                {
                    x = te - bmp.Width - 5;
                }
                if (x < 0) x = 0;

                int size = 14;

                int cx = x;
                // (17 - 14) / 2 is integer division, so cy is 1.
                int cy = (int)((BAR_TOP - size) / 2);


                ControlLibrary.Drawing.Drawing2D.DrawImage(g, bmp, cx, cy, true);
                using (Pen p = new Pen(this._borderColor, 1.0F))
                {
                    g.DrawEllipse(p, cx, cy, size + 1, size + 1);
                }
            }
        }

        private void drawImage(Graphics g, string fileName, int x, int y)
        {
            // Draws at the given top-left corner with no clamping, then outlines a 16-by-16 circle
            // in the border color; the bitmap is loaded from resources on every call.
            using (Bitmap bmp = new Bitmap(typeof(StatBar), String.Format("Resources.{0}", fileName)))
            {
                int size = 15;

                ControlLibrary.Drawing.Drawing2D.DrawImage(g, bmp, x, y, true);
                using (Pen p = new Pen(_borderColor, 1.0F))
                {
                    g.DrawEllipse(p, x, y, size + 1 , size + 1);
                }
            }
        }


		#endregion
        #endregion
        #endregion
		}
	}
