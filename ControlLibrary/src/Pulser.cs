/*
 * Shows a moving trace of random samples, redrawn on a timer. Each timer tick advances an x
 * position by 10 pixels and stores a random y near the vertical centre in a 100-point buffer, then
 * invalidates the control. OnPaint caches the paint Graphics in _g, then clears the background,
 * draws a silver centre line and joins the stored points with lines in ForeColor. When x passes
 * the control's width or the buffer fills, the trace restarts at x 0 with an empty buffer. Nothing
 * animates until Start is called, and Stop freezes the trace.
 */
namespace ControlLibrary
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Zeichnet Veränderungen im Zeitverlauf
    /// </summary>
    [ToolboxItem(true), ToolboxBitmap(typeof(Pulser), "Resources.PULSER.BMP")]
    public class Pulser : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds the Graphics of the current paint call; clearBackground, drawGrid and drawPoint
        /// rely on OnPaint setting it before they run.
        /// </summary>
        protected System.Drawing.Graphics _g;
        private System.Windows.Forms.Timer _timer;
        /// <summary>
        /// The buffer is replaced with a fresh array of 100 empty points whenever the trace wraps.
        /// </summary>
        private Point[] _points = new Point[100];
        /// <summary>
        /// X coordinate, in pixels, of the next sample.
        /// </summary>
        private int _pos;
        private Point _point;
        /// <summary>
        /// Number of filled points in _points, which is also the index of the next slot to write.
        /// </summary>
        private int _pointPos;
        private Color _lineColor;
        private Color _bgColor;

        private System.ComponentModel.Container components = null;

        #region Properties
        /// <summary>
        /// Timer period in milliseconds; init sets it to 80.
        /// </summary>
        public int Interval
        {
            get { return _timer.Interval; }
            set { _timer.Interval = value; }
        }

        public System.Drawing.Color LineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; }
        }

        public System.Drawing.Color BgColor
        {
            get { return _bgColor; }
            set { _bgColor = value; }
        }

        #endregion

        #region Constructors
        public Pulser(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            this.init();
        }

        public Pulser()
        {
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
            // The Tick handler is detached and the timer is stopped before disposal, so no tick
            // arrives on a disposed control.
            if (disposing && (_timer != null))
            {
                _timer.Stop();
                _timer.Tick -= new EventHandler(OnTimerTick);
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region Protected methods
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Antialiasing is set on the paint Graphics before it is cached, so every line drawn
            // in this pass is smoothed.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            _g = e.Graphics;
            clearBackground();
            drawPoint();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Repainting on resize moves the centre line to the new half height at once, instead
            // of waiting for the next tick.
            this.Invalidate();
        }


        #endregion

        #region Public methods
        /// <summary>
        /// The timer is created stopped in init, so the trace stays still until this is called.
        /// </summary>
        public void Start()
        {
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }

        #endregion

        #region Private methods
        private void init()
        {
            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            _lineColor = Color.Black;
            _bgColor = Color.White;
            this.BackColor = Color.White;
            this.ForeColor = Color.Red;

            _pos = 0;

            // The control starts at 100 by 100 pixels, which makes the trace wrap after 10 samples
            // at the 10-pixel step.
            this.Width = this.Height = 100;

            // This is the Windows Forms timer, so OnTimerTick runs on the UI thread and can call
            // Invalidate directly.
            _timer = new Timer();
            _timer.Interval = 80;

            this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            _timer.Tick += new EventHandler(OnTimerTick);
        }

        protected void clearBackground()
        {
            try
            {
                // The fill starts at (1, 1). Any exception raised while filling is written to the
                // console and does not stop painting; the grid is still drawn afterwards.
                _g.FillRectangle(new SolidBrush(this.BackColor), 1, 1, this.Width - 1, this.Height - 1);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }

            drawGrid();
        }

        protected void drawGrid()
        {
            Pen pen = new Pen(Color.Silver);

            // The centre line marks y = Height / 2, the baseline that samples are offset from.
            int center = this.Height / 2;

            _g.DrawLine(pen, 0, center, this.Width, center);
        }

        protected void drawPoint()
        {
            // Joins consecutive stored points, drawing _pointPos - 1 segments. The loop stops
            // early if the start of a segment lies at (0, 0).
            Pen pen = new Pen(this.ForeColor);

            int x1 = _points[0].X;
            int y1 = _points[0].Y;

            for (int i = 1; i < _pointPos; i++)
            {
                if (x1 == 0 && y1 == 0) break;

                _g.DrawLine(pen, x1, y1, _points[i].X, _points[i].Y);

                x1 = _points[i].X;
                y1 = _points[i].Y;
            }
        }
        #endregion

        #region Private Eventhandlers

        private void OnTimerTick(object sender, EventArgs e)
        {
            // With Width 100, successive ticks store x = 10, 20, and so on up to 100. The next
            // tick pushes _pos to 110, which triggers the reset, and that sample is stored at x 0.
            _pos += 10;

            // The length check only takes effect on controls at least 1000 pixels wide, where 100
            // samples fill the buffer before x passes the width.
            if (_pos > this.Width || _pointPos >= _points.Length)
            {
                _pos = 0;
                _pointPos = 0;
                _points = new Point[100];
            }

            System.Random random = new Random();

            // Next(-50, 50) yields -50 to 49. With Height 100 the stored y therefore ranges from
            // 50 - 49 = 1 to 50 + 50 = 100.
            int value = random.Next(-50, 50);

            _points[_pointPos].X = _pos;
            _points[_pointPos].Y = this.Height / 2 - value;

            _pointPos++;

            // Invalidate only queues a repaint, so the new sample appears in the next OnPaint.
            this.Invalidate();
        }

        #endregion
    }
}
