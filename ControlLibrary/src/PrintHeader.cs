/*
 * Draws a rounded rectangle filled with a vertical gradient and, when BorderWidth is positive,
 * outlined in BorderColor. The gradient runs from a lightness-corrected variant of BackColor
 * (factor 0.8) at the top to BackColor itself at the bottom. paintGraphics draws the shape at the
 * control's origin when the control paints itself. Draw renders the same shape onto any
 * caller-supplied Graphics at an offset. Both use the current Width, Height and CornerRadius.
 * Property setters repaint only when the value actually changes, and init gives every constructor
 * the same paint styles, anchoring and 15 by 15 starting size.
 */
namespace ControlLibrary
{
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// The toolbox icon is read from the embedded resource Resources.STATBAR.BMP, located relative
    /// to the StatBar type.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(StatBar), "Resources.STATBAR.BMP")]
    public class PrintHeader : BaseControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        [Category("Appearance"), Description("Farbe des Randes."), DefaultValue("Black")]
        public Color BorderColor
        {
            get
            {
                return this._borderColor;
            }

            set
            {
                // Comparing first skips a needless repaint when the designer or code assigns the
                // current value again.
                if (value != this._borderColor)
                {
                    this._borderColor = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// A width of 0 or less suppresses the outline entirely; the fill is still drawn.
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
        /// The path uses twice this value as the diameter of each corner arc, so a radius of 3
        /// gives 6 by 6 arc bounding boxes.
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
        /// The backing fields are protected, so subclasses can read them directly without
        /// triggering Invalidate.
        /// </summary>
        protected Color _borderColor = Color.Black;
        protected int _borderWidth = 1;
        protected float _cornerRadius = 3f;

        #region Constructors
        /// <summary>
        /// The colour is written to the backing field, so no Invalidate is raised during
        /// construction; init still runs afterwards and resets the size to 15 by 15.
        /// </summary>
        public PrintHeader(Color borderColor, Color backgroundColor)
        {
            InitializeComponent();
            this._borderColor = borderColor;
            this.BackColor = backgroundColor;
            this.init();
        }

        public PrintHeader()
        {
            InitializeComponent();
            this.init();
        }

        public PrintHeader(IContainer container)
        {
            // The control is added to the container before its own components are created.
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
            // One pixel is taken off the width and height so the right and bottom edges of the
            // outline fall on the last visible pixel column and row rather than just outside the
            // client area.
            this.drawRoundRectangle(g, 0, 0, this.Width - 1, this.Height - 1, this._cornerRadius, this.BackColor);
        }
        #endregion

        /// <summary>
        /// Draws the same body as paintGraphics but at (x, y) on the given Graphics. This lets the
        /// shape be rendered onto a surface other than the control, using the control's current
        /// size.
        /// </summary>
        public void Draw(System.Drawing.Graphics g, int x, int y)
        {
            this.drawRoundRectangle(g, x, y, this.Width - 1, this.Height - 1, this._cornerRadius, this.BackColor);
        }


        #region Private Metods
        private void init()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            // Anchoring to the left and right stretches the control horizontally with its parent
            // while keeping its height.
            this.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

            this.Width = 15;
            this.Height = 15;
        }

        /// <summary>
        /// Builds a closed path clockwise from the top edge: top line, top-right arc (starting at
        /// 270 degrees), right edge, bottom-right arc, bottom edge, bottom-left arc, left edge and
        /// top-left arc. GraphicsPath joins each new segment to the previous end point, so small
        /// gaps between a line end and the next arc start are bridged by straight connectors.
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

            using (System.Drawing.Drawing2D.GraphicsPath roundRectPath = new
                System.Drawing.Drawing2D.GraphicsPath())
            {
                roundRectPath.AddLine(X + CornerRadius, Y, X + RectWidth - (CornerRadius * 2), Y);
                roundRectPath.AddArc(X + RectWidth - (CornerRadius * 2), Y, CornerRadius * 2, CornerRadius * 2, 270, 90);
                roundRectPath.AddLine(X + RectWidth, Y + CornerRadius, X + RectWidth, Y + RectHeight - (CornerRadius * 2));

                roundRectPath.AddArc(X + RectWidth - (CornerRadius * 2), Y + RectHeight - (CornerRadius * 2), CornerRadius * 2, CornerRadius * 2, 0, 90);
                roundRectPath.AddLine(X + RectWidth - (CornerRadius * 2), Y + RectHeight, X + CornerRadius, Y + RectHeight);
                roundRectPath.AddArc(X, Y + RectHeight - (CornerRadius * 2), CornerRadius * 2, CornerRadius * 2, 90, 90);

                roundRectPath.AddLine(X, Y + RectHeight - (CornerRadius * 2), X, Y + CornerRadius);
                roundRectPath.AddArc(X, Y, CornerRadius * 2, CornerRadius * 2, 180, 90);

                // Closing the figure joins the end of the top-left arc back to the starting point
                // of the top edge.
                roundRectPath.CloseFigure();

                Color newColor = ColorUtil.CreateColorWithCorrectedLightness(color, 0.8f);
                // The brush rectangle matches the shape's bounds, so the vertical gradient spans
                // exactly from the top edge to the bottom edge.
                using (System.Drawing.Drawing2D.LinearGradientBrush GlassBrush = new
                    System.Drawing.Drawing2D.LinearGradientBrush(new
                    System.Drawing.RectangleF(X, Y, RectWidth, RectHeight),
                    newColor, color,
                    System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                {

                    gfxObj.FillPath(GlassBrush, roundRectPath);

                    // The border is stroked after the fill so it overlays the edge of the gradient
                    // instead of being painted over.
                    if (0 < this._borderWidth)
                    {
                        using (System.Drawing.Pen borderPen = new System.Drawing.Pen(this._borderColor, (float)this._borderWidth))
                        {
                            gfxObj.DrawPath(borderPen, roundRectPath);
                        }
                    }
                }
            }
        }
        #endregion

        #region - unwanted properties -
        /// <summary>
        /// These members hide the inherited ones with new and Browsable(false), so they vanish from
        /// the property grid while still forwarding to the base.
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
