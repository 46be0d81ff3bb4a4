/*
 * Draws a rounded panel body and, optionally, a header band across its top. The body is a rounded
 * rectangle with a vertical gradient from a lightness-corrected BackColor (factor 0.8) to
 * BackColor, outlined when BorderWidth is positive. When WithHeader is true, a band of
 * _headerHeight pixels is painted over the body, one pixel inside the top-left corner. The band
 * has only its top corners rounded and fades from HeaderColor down into BackColor. paintGraphics
 * draws at the origin for the control itself, while Draw renders the same picture onto a caller's
 * Graphics at an offset. In both, the body is drawn before the header so the header lies on top.
 */
namespace ControlLibrary
{
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// The toolbox icon is borrowed from the StatBar embedded resource Resources.STATBAR.BMP.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(StatBar), "Resources.STATBAR.BMP")]
    public class PrintTextbox : BaseControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Start colour of the header gradient; the header fades from this colour into BackColor.
        /// </summary>
        [Category("Appearance"), Description("Farbe des Überschrift."), DefaultValue("Gray")]
        public Color HeaderColor
        {
            get
            {
                return this._headerColor;
            }

            set
            {
                // Repaints only on a real change, so reassigning the same colour costs nothing.
                if (value != this._headerColor)
                {
                    this._headerColor = value;
                    this.Invalidate();
                }
            }
        }

        [Category("Appearance"), Description("Farbe des Randes."), DefaultValue("Black")]
        public Color BorderColor
        {
            get
            {
                return this._borderColor;
            }

            set
            {
                if (value != this._borderColor)
                {
                    this._borderColor = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Values of 0 or less skip the outline of the body; the header never has an outline.
        /// </summary>
        [Category("Appearance"), Description("Breite des Randes"), DefaultValue(1)]
        public int BorderWidth
        {
            get
            {
                return this._borderWidth;
            }

            set
            {
                if (value != this._borderWidth)
                {
                    this._borderWidth = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// The same radius is used for the body's four corners and for the header's two top
        /// corners.
        /// </summary>
        [Category("Appearance"), Description("Radius der Ecken"), DefaultValue(3f)]
        public float CornerRadius
        {
            get
            {
                return this._cornerRadius;
            }

            set
            {
                if (value != this._cornerRadius)
                {
                    this._cornerRadius = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Turning the header off leaves only the rounded body; the header height is kept for when
        /// it is turned on again.
        /// </summary>
        [Category("Appearance"), Description("Mit oder ohne Header"), DefaultValue(true)]
        public bool WithHeader
        {
            get
            {
                return this._withHeader;
            }

            set
            {
                if (value != this._withHeader)
                {
                    this._withHeader = value;
                    this.Invalidate();
                }
            }
        }

        protected Color _headerColor = Color.Gray;
        protected Color _borderColor = Color.Black;
        protected int _borderWidth = 1;
        protected float _cornerRadius = 3f;
        /// <summary>
        /// The header height has no public property; it can only be changed through the
        /// four-argument constructor and defaults to 25 pixels.
        /// </summary>
        protected int _headerHeight = 25;
        protected bool _withHeader = true;

        #region Constructors
        /// <summary>
        /// All values go to backing fields, so construction raises no repaint; init then resets the
        /// size to 15 by 15, regardless of the header height given.
        /// </summary>
        public PrintTextbox(Color borderColor, Color headerColor, Color backgroundColor, int headerHeight)
        {
            InitializeComponent();
            this._borderColor = borderColor;
            this._headerColor = headerColor;
            this._headerHeight = headerHeight;
            this.BackColor = backgroundColor;
            this.init();
        }

        public PrintTextbox()
        {
            InitializeComponent();
            this.init();
        }

        public PrintTextbox(IContainer container)
        {
            // The control is registered with the container before its own components are created.
            container.Add(this);
            InitializeComponent();
            this.init();
        }
        #endregion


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
        protected override void paintGraphics(System.Drawing.Graphics g)
        {
            // The body spans 0 to Width - 1 and 0 to Height - 1 so its outline stays on the
            // visible pixels.
            this.drawRoundRectangle(g, 0, 0, this.Width - 1, this.Height - 1, this._cornerRadius, this.BackColor);

            if (this._withHeader)
            {
                // The header is inset by one pixel on the left and top and is two pixels narrower
                // than the body. For example, with Width 200 the body spans x 0 to 199 and the
                // header spans x 1 to 198, inside a 1-pixel border. Its height is not limited by
                // the control's Height.
                this.drawRoundHeader(g, 1, 1, (this.Width - 1) - 2, this._headerHeight, this._cornerRadius, this._headerColor);
            }
        }
        #endregion

        /// <summary>
        /// Draws the same body and header as paintGraphics, shifted by (x, y), onto a Graphics the
        /// caller supplies, for example for output outside the control's own paint cycle.
        /// </summary>
        public void Draw(System.Drawing.Graphics g, int x, int y)
        {
            this.drawRoundRectangle(g, x, y, this.Width - 1, this.Height - 1, this._cornerRadius, this.BackColor);

            if (this._withHeader)
            {
                // The header offset follows the body offset, so the one-pixel inset is preserved
                // at any position.
                this.drawRoundHeader(g, x + 1, y + 1, (this.Width - 1) - 2, this._headerHeight, this._cornerRadius, this._headerColor);
            }
        }

        #region Private Metods
        private void init()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            // Left and right anchoring lets the panel stretch horizontally with its parent.
            this.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

            this.Width = 15;
            this.Height = 15;
        }

        /// <summary>
        /// Builds a path with rounded top corners and square bottom corners. It runs along the top
        /// line, the top-right arc and the right edge, then straight across the bottom from right
        /// to left, then up the left edge and through the top-left arc. GraphicsPath fills the gaps
        /// between segment ends with connecting lines, which squares off the bottom corners.
        /// </summary>
        private void drawRoundHeader(
            System.Drawing.Graphics gfxObj,
            float X,
            float Y,
            float RectWidth,
            float RectHeight,
            float CornerRadius,
            Color color
            )
        {

            System.Drawing.Drawing2D.GraphicsPath roundRectPath = new
                System.Drawing.Drawing2D.GraphicsPath();
            roundRectPath.AddLine(X + CornerRadius, Y, X + RectWidth - (CornerRadius * 2), Y);
            roundRectPath.AddArc(X + RectWidth - (CornerRadius * 2), Y, CornerRadius * 2, CornerRadius * 2, 270, 90);
            roundRectPath.AddLine(X + RectWidth, Y + CornerRadius, X + RectWidth, Y + RectHeight - CornerRadius);

            roundRectPath.AddLine(X + RectWidth, Y + RectHeight, X, Y + RectHeight);
            roundRectPath.AddLine(X, Y + RectHeight - CornerRadius, X, Y + CornerRadius);
            roundRectPath.AddArc(X, Y, CornerRadius * 2, CornerRadius * 2, 180, 90);

            roundRectPath.CloseFigure();

            // The brush rectangle is one pixel taller than the header, so the path's bottom edge
            // at Y + RectHeight still lies inside the gradient range. The band fades from the
            // header colour at the top into the control's BackColor at the bottom.
            System.Drawing.Drawing2D.LinearGradientBrush GlassBrush = new
                System.Drawing.Drawing2D.LinearGradientBrush(new
                System.Drawing.RectangleF(X, Y, RectWidth, RectHeight + 1),
                color, this.BackColor,
                System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            gfxObj.FillPath(GlassBrush, roundRectPath);
            // The brush and path are created without using blocks, so they are released by the
            // explicit Dispose calls after drawing.
            GlassBrush.Dispose();

            roundRectPath.Dispose();
        }

        /// <summary>
        /// Builds the fully rounded body path, with all four corners rounded and traced clockwise
        /// from the top edge, then fills it with a top-to-bottom gradient and optionally outlines
        /// it.
        /// </summary>
        private void drawRoundRectangle(
            System.Drawing.Graphics gfxObj,
            float X,
            float Y,
            float RectWidth,
            float RectHeight,
            float CornerRadius,
            Color color
            )
        {

            System.Drawing.Drawing2D.GraphicsPath roundRectPath = new
                System.Drawing.Drawing2D.GraphicsPath();
            roundRectPath.AddLine(X + CornerRadius, Y, X + RectWidth - (CornerRadius * 2), Y);
            roundRectPath.AddArc(X + RectWidth - (CornerRadius * 2), Y, CornerRadius * 2, CornerRadius * 2, 270, 90);
            roundRectPath.AddLine(X + RectWidth, Y + CornerRadius, X + RectWidth, Y + RectHeight - (CornerRadius * 2));

            roundRectPath.AddArc(X + RectWidth - (CornerRadius * 2), Y + RectHeight - (CornerRadius * 2), CornerRadius * 2, CornerRadius * 2, 0, 90);
            roundRectPath.AddLine(X + RectWidth - (CornerRadius * 2), Y + RectHeight, X + CornerRadius, Y + RectHeight);
            roundRectPath.AddArc(X, Y + RectHeight - (CornerRadius * 2), CornerRadius * 2, CornerRadius * 2, 90, 90);

            roundRectPath.AddLine(X, Y + RectHeight - (CornerRadius * 2), X, Y + CornerRadius);
            roundRectPath.AddArc(X, Y, CornerRadius * 2, CornerRadius * 2, 180, 90);

            // Closing the figure connects the top-left arc back to the start of the top edge.
            roundRectPath.CloseFigure();

            // The top of the body uses a lightness-corrected variant of the fill colour with
            // factor 0.8, and the bottom uses the colour itself.
            Color newColor = ColorUtil.CreateColorWithCorrectedLightness(color, 0.8f);
            System.Drawing.Drawing2D.LinearGradientBrush GlassBrush = new
                System.Drawing.Drawing2D.LinearGradientBrush(new
                System.Drawing.RectangleF(X, Y, RectWidth, RectHeight),
                newColor, color,
                System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            gfxObj.FillPath(GlassBrush, roundRectPath);
            GlassBrush.Dispose();

            // The outline is drawn after the fill so it sits on top of the gradient's edge.
            if (0 < this._borderWidth)
            {
                System.Drawing.Pen borderPen = new System.Drawing.Pen(this._borderColor, (float)this._borderWidth);
                gfxObj.DrawPath(borderPen, roundRectPath);
                borderPen.Dispose();
            }

            roundRectPath.Dispose();
        }
        #endregion

        #region - unwanted properties -
        /// <summary>
        /// Hiding these inherited members with Browsable(false) removes them from the property
        /// grid, while code can still reach the base values.
        /// </summary>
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
