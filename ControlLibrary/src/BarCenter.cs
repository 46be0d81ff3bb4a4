/*
 * Draws a horizontal bar whose width is a percentage of the control's width, centered in the
 * control, with optional "limit" outlines behind it. Callers set BarColor and ShownPercent and add
 * limit percentages through AddLimit. Each repaint that goes through BaseControl's OnPaint calls
 * paintGraphics. That paints every stored limit as a white outlined rectangle, then paints the bar
 * on top using the same centering formula. Property setters invalidate only when the assigned
 * value actually differs from the stored one.
 */
using TALManager;


using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using System.Drawing.Printing;
using System.Windows.Forms;

namespace ControlLibrary
{
    [ToolboxItem(true), ToolboxBitmap(typeof(BarCenter), "Resources.STATBAR.BMP")]
	public class BarCenter : BaseControl
	{
		private System.ComponentModel.Container components;

        #region Application Constants

			/// <summary>
			/// drawImage uses this to center a 14-pixel image vertically: (17 - 14) / 2 is 1 with
			/// integer division.
			/// </summary>
			private const int BAR_TOP = 17;
			private const int BAR_HEIGHT = 16;
			private const int BAR_BORDER = 10;
            private enum SmilieType { Happy, Neutral, Sad };
        #endregion
        #region Properties

        #region Settings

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
        /// <summary>
        /// No clamping is done, so values above 100 give a bar wider than the control. For example,
        /// 120 on a 300-pixel control gives wBar 360 and x -30, and both ends fall outside the
        /// drawing area.
        /// </summary>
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
        #endregion

        /// <summary>
        /// These three base properties are re-declared with new only to hide them from the
        /// designer's property grid; reads and writes still go straight to the base control.
        /// </summary>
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
        private int _borderWidth = 1;
        private Color _barColor = Color.Red;
        /// <summary>
        /// Percentage of the control width used as the bar width; 100 fills the control.
        /// </summary>
        private double _shownPercent = 100;
        #endregion
             

		/// <summary>
		/// Holds boxed double percentages added by AddLimit; drawLimits unboxes each entry as
		/// double, so only doubles may be stored here.
		/// </summary>
		private ArrayList _limitList = new ArrayList();
        #endregion

        #region Constructors

        public BarCenter()
		{
			InitializeComponent();
			// init runs after BaseControl's constructor has already enabled
			// SupportsTransparentBackColor, which is what lets init assign Color.Transparent
			// without WinForms rejecting it.
			init();
		}
		public BarCenter(System.ComponentModel.IContainer container)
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
					// components is the container created in InitializeComponent; disposing it
					// releases anything added to it.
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
		/// Draws the bar and its limits
		/// </summary>
		/// <param name="g"></param>
		protected override void paintGraphics(System.Drawing.Graphics g)
		{
			// Order matters: limits are painted before the bar, so their white fill stays behind
			// it.
			drawLimits(g);
			drawBar(g);
		}
		#endregion
        #region Public

        /// <summary>
        /// Clears all values to default
        /// </summary>
        public void Clear()
        {
            // Only the limits are removed; bar color and percentage stay as they are, and no
            // Invalidate is issued here, so the change shows on the next repaint.
            _limitList.Clear();
        }
        /// <summary>
        /// Adds an limit value
        /// </summary>
        /// <param name="val"></param>
        public void AddLimit(double val)
        {
            // Each call appends, so duplicate values are painted twice; insertion order is the
            // painting order, with later limits drawn over earlier ones.
            _limitList.Add(val);
        }
        #endregion
        #region Private

        private void init()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);


            // Anchoring to left and right makes the width follow the parent, and since drawBar
            // scales from this.Width the bar keeps its percentage.
            this.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.BackColor = Color.Transparent;

            this.Width = 300;
            this.Height = 50;
        }
#region Balkendiagramm
        #region Main Drawing
        /// <summary>
        /// Internal: Draws the bar
        /// </summary>
        /// <param name="g">Graphics</param>
        private void drawBar(Graphics g)
        {
            // Example: 50 percent of a 300-pixel control gives wBar 150 and x (300 - 150) / 2 =
            // 75, so the bar spans pixels 75 to 224.
            int wBar = (int)(_shownPercent * this.Width / 100);
            int x = (int)((this.Width - wBar) / 2.0);

            
            using (Brush brush = new SolidBrush(_barColor))
            {
                // Width and height are reduced by one so the fill matches the outline drawn next,
                // whose right and bottom edges would otherwise fall one pixel outside the control.
                g.FillRectangle(brush, x, 0, wBar -1, this.Height - 1);
            }

            using (Pen p = new Pen(_borderColor, _borderWidth))
            {
                g.DrawRectangle(p, x, 0, wBar - 1, this.Height - 1);
            }
        }


        private void drawLimits(Graphics g)
        {
            foreach (double limit in _limitList)
            {

                // Same centering formula as drawBar: a limit of 80 on 300 pixels becomes a white
                // box from 30 to 269, and any part wider than the bar stays visible around it.
                int wBar = (int)(limit * this.Width / 100);
                int x = (int)((this.Width - wBar) / 2.0);

                using (Brush brush = new SolidBrush(Color.White))
                {
                    g.FillRectangle(brush, x, 0, wBar - 1, this.Height - 1);
                }

                using (Pen p = new Pen(_borderColor, _borderWidth))
                {
                    g.DrawRectangle(p, x, 0, wBar - 1, this.Height - 1);
                }

            }
        
        }
        /// <summary>
        /// Draws the scala of the diagramm
        /// </summary>
        /// <param name="g"></param>
        private void drawScala(Graphics g)
        {
           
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
			// Example: text measured 40 pixels wide at x = 100 is drawn starting at x = 80.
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

        private void drawLine(Graphics g, double pos, Color color)
        {
            this.drawLine(g, pos, color, false);
        }

        private void drawLine(Graphics g, double pos, Color color, bool dashed)
        {
            

        }

        private void drawSmilie(Graphics g,SmilieType smilieType)
        {
        }


        protected int getPositionOnControl(double pos)
        {
            // Returns 0 for every pos, so drawImage starts from the left edge before its clamping.
            return 0;
        }
        private void drawImage(Graphics g, string fileName, double pos)
        {
            // The image is centered on the x from getPositionOnControl and shifted right by one.
            // If it would overflow, it is moved to 5 pixels inside the right edge, and then it is
            // kept at 0 or more.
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
                // With getPositionOnControl returning 0 and a 16-pixel image, x = 0 - 8 + 1 = -7,
                // which this clamp raises to 0.
                if (x < 0) x = 0;

                int size = 14;

                int cx = x;
                int cy = (int)((BAR_TOP - size) / 2);


                ControlLibrary.Drawing.Drawing2D.DrawImage(g, bmp, cx, cy, true);
                using (Pen p = new Pen(this._borderColor, 1.0F))
                {
                    // The outline is a 15-by-15 circle drawn from the image's top-left corner in
                    // the border color.
                    g.DrawEllipse(p, cx, cy, size + 1, size + 1);
                }
            }
        }


		#endregion
        #endregion
        #endregion
		}
	}
