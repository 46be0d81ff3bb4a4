/*
 * Draws an elliptic pie with a raised top. Setting any of the four stored values repaints the pie.
 * The other properties are not read while painting. The side is painted first, then the top face,
 * then the inner ECM/BCM circle over the top.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibrary
{
	/// <summary>
	/// The body composition as a pie: the fat mass (FmPercent of the whole) beside the fat-free
	/// mass, whose inner circle is split into ECM and BCM (EcmPercent and BcmPercent of the fat-free
	/// mass), raised by Depth pixels over its darker side.
	/// </summary>
	public class TCMPie : BaseControl
	{
		private double _fmPercent = 30;
		private double _ecmPercent = 50;
		private double _bcmPercent = 50;
		private int _depth = 10;

		public TCMPie(IContainer container)
		{
			container.Add(this);
		}

		public double FmPercent { get { return _fmPercent; } set { _fmPercent = value; Invalidate(); } }
		public double EcmPercent { get { return _ecmPercent; } set { _ecmPercent = value; Invalidate(); } }
		public double BcmPercent { get { return _bcmPercent; } set { _bcmPercent = value; Invalidate(); } }
		public int Depth { get { return _depth; } set { _depth = value; Invalidate(); } }
		public double EcmDivBcm { get; set; }
		public double FmFrom { get; set; }
		public double FmTo { get; set; }
		public double BcmFrom { get; set; }
		public double BcmTo { get; set; }
		public string FmText { get; set; }
		public string EcmText { get; set; }
		public string BcmText { get; set; }
		public string EcmDivBcmText { get; set; }
		public string HeaderText { get; set; }
		public Color ColorFm { get; set; } = Color.Gold;
		public Color ColorFfm { get; set; } = Color.DarkTurquoise;
		public Color ColorEcm { get; set; } = Color.Plum;
		public Color ColorBcm { get; set; } = Color.Tomato;
		public Color LineColor { get; set; } = Color.Black;
		public int Maximum { get; set; }
		public int Value { get; set; }

		protected override void paintGraphics(Graphics g)
		{
			int width = Width - 1;
			// The depth is taken off the height so the side drawn below the top still fits inside
			// the control.
			int height = Height - 1 - _depth;
			if (0 >= width || 0 >= height)
				return;

			// The fat-free share of the circle, starting at 12 o'clock; the rest is fat.
			float aFfm = (float)(360 * (100 - _fmPercent) / 100);
			// Example: FmPercent 30 gives aFfm = 252°. EcmPercent 50 and BcmPercent 50 each give
			// 126°, and the two fill the fat-free sweep exactly only when they add up to 100.
			float aEcm = (float)(aFfm * _ecmPercent / 100);
			float aBcm = (float)(aFfm * _bcmPercent / 100);

			using (Brush ffmSide = new SolidBrush(ControlPaint.Dark(ColorFfm)))
			using (Brush fmSide = new SolidBrush(ControlPaint.Dark(ColorFm)))
			{
				// Each pass draws the darkened pie one pixel higher, from Depth down to 1, to
				// build the side. The top drawn at y 0 then covers all of it except the lower rim.
				for (int y = _depth; y > 0; y--)
				{
					g.FillPie(ffmSide, 0, y, width, height, -90, aFfm);
					g.FillPie(fmSide, 0, y, width, height, -90 + aFfm, 360 - aFfm);
				}
			}
			fillPie(g, ColorFfm, 0, 0, width, height, -90, aFfm);
			fillPie(g, ColorFm, 0, 0, width, height, -90 + aFfm, 360 - aFfm);

			// An eighth off each side makes the inner circle three quarters of the outer one; a
			// width of 200 gives an inset of 25 and an inner width of 150.
			int inset = width / 8;
			int insetY = height / 8;
			fillPie(g, ColorEcm, inset, insetY, width - 2 * inset, height - 2 * insetY, -90, aEcm);
			fillPie(g, ColorBcm, inset, insetY, width - 2 * inset, height - 2 * insetY, -90 + aEcm, aBcm);
		}

		private void fillPie(Graphics g, Color color, int x, int y, int width, int height, float start, float sweep)
		{
			// Slices with no angle are skipped; for example, FmPercent 100 makes aFfm 0, so no
			// fat-free top is drawn.
			if (0 >= sweep)
				return;
			using (Brush brush = new SolidBrush(color))
				g.FillPie(brush, x, y, width, height, start, sweep);
			using (Pen pen = new Pen(LineColor, 1))
				g.DrawPie(pen, x, y, width, height, start, sweep);
		}
	}
}
