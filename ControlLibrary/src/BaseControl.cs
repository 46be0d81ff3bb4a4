/*
 * Provides a PictureBox-based base for custom-drawn controls, where subclasses implement
 * paintGraphics. That one method serves screen painting through OnPaint, off-screen rendering into
 * a new Bitmap through both GetBitmap overloads, and drawing onto a caller's Graphics through
 * Print. Each path sets its own smoothing and text-rendering options before calling paintGraphics.
 * Only GetBitmap() and Print consult AntiAlias.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using ControlLibrary.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;


using TALManager;

namespace ControlLibrary
{
	/// <summary>
	/// Summary description for BaseControl.
	/// </summary>
	public abstract class BaseControl : System.Windows.Forms.PictureBox
    {
        private System.ComponentModel.Container components;
        #region Protected Member Variables
        private bool _useLocalizer = true;
        /// <summary>
        /// Set to true in the constructor; OnPaint and GetBitmap(float) do not read it.
        /// </summary>
        protected bool _antiAlias;
        #endregion

        #region Abstract Methods
        /// <summary>
		/// Substract this methods if you want to draw your control
		/// Paint Event - Draw the control.
		/// </summary>
		protected abstract void paintGraphics(System.Drawing.Graphics g);
        #endregion

        #region Properties

        [Category("Appearance"), Description("")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool AntiAlias
        {
            get { return _antiAlias; }
            set
            {
                if (_antiAlias != value)
                {
                    _antiAlias = value;
                    this.Invalidate();
                }
            }
        }

        public bool UseLocalizer
        {
            get { return _useLocalizer; }
            set
            {
                _useLocalizer = value;
            }
        }
        #endregion

        #region Constructor
        public BaseControl()
        {
            InitializeComponent();
            _antiAlias = true;
            // Double buffering together with AllPaintingInWmPaint and UserPaint makes OnPaint draw
            // everything into a back buffer without a separate background-erase pass.
            // SupportsTransparentBackColor must be set here, before subclasses assign
            // Color.Transparent, or WinForms rejects that color.
            this.DoubleBuffered = true;
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            // A size change repaints the whole control, which subclasses need because their
            // geometry is computed from Width and Height.
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
        }
        #endregion

        #region Clean up
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Componentdesignercode
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region Public Methods
        #region Overridden Methods

        #region Eventcalls

        #region Paint 
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // The base PictureBox paint runs first, so any Image or background lies underneath
            // what paintGraphics draws.
            base.OnPaint(e); // Call Default Paint Event.

            Graphics g = e.Graphics;

            // Skips painting at zero or negative size, where subclass width arithmetic would yield
            // empty or negative rectangles.
            if (0 >= this.Width || 0 >= this.Height) return;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            paintGraphics(g);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }
        #endregion

        #endregion
        /// <summary>
        /// Returns a new Bitmap of the control's current size, owned by the caller; dpi changes
        /// only its stored resolution. The bitmap is cleared to white because it starts out
        /// transparent.
        /// </summary>
        public virtual Bitmap GetBitmap(float dpi)
        {
            Bitmap img = new Bitmap(this.Width, this.Height);
            img.SetResolution(dpi, dpi);

            Graphics g = Graphics.FromImage(img);

            g.Clear(Color.White);
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

            paintGraphics(g);

            return img;
        }

        /// <summary>
        /// Like the dpi overload but keeps the default resolution and honours AntiAlias: when it is
        /// off, text is drawn single-bit and smoothing stays at its default.
        /// </summary>
        public virtual Bitmap GetBitmap()
        {
            Bitmap img = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(img);

            g.Clear(Color.White);
            if (_antiAlias)
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                
            }
            else
            {
                g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
            }
            paintGraphics(g);

            return img;
        }
        #endregion
        /// <summary>
        /// Draws onto a Graphics supplied by the caller, such as a print page; nothing is cleared
        /// first, so the control is drawn over whatever the target already holds.
        /// </summary>
        public virtual void Print(Graphics g)
        {
            if (_antiAlias)
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

            }
            else
            {
                g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
            }
            paintGraphics(g);
        }
        #endregion
	}
}
