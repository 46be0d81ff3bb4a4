using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using BelvaLor.Info;
using BelvaLor.Kernel;

namespace ControlLibrary
{
	/// <summary>
	/// A nomogram shown on a Nomogram control, with its number and its measured points.
	/// </summary>
	public class LoadedNomogramInfo
	{
		public NomogramInfo Nomogram { get; set; }

		public VectorCollection NomogamPoints { get; set; }

		public bool ShowNomogramsPoints { get; set; }

		/// <summary>
		/// Whether the points are joined in their order.
		/// </summary>
		public bool ShowVectors { get; set; }

		public int Number { get; set; }
	}

	/// <summary>
	/// The own tolerance zone of a Nomogram as a nomogram of its own: centre Ox/Oy, the semi-axes
	/// of its 50 % (A1/B1), 75 % (A2/B2) and 95 % (A3/B3) ellipses and their Angle.
	/// </summary>
	public class SubNomogram
	{
		public double Ox { get; set; }
		public double Oy { get; set; }
		public double A1 { get; set; }
		public double A2 { get; set; }
		public double A3 { get; set; }
		public double B1 { get; set; }
		public double B2 { get; set; }
		public double B3 { get; set; }
		public double Angle { get; set; }

		public NomogramInfo ToNomogramInfo()
		{
			return new NomogramInfo(new Vector(Ox, Oy), new Vector(), new Vector(A3, B3), new Vector(A2, B2), new Vector(A1, B1), Angle);
		}
	}

	/// <summary>
	/// The RXc graph (Piccoli A et al. Kidney Int 1994;46:534-539): resistance over height R/H on
	/// the x axis from 0 to 10 x RangeWidth, reactance over height Xc/H upwards from 0 to RangeWidth
	/// (Ω/m). It draws the own tolerance ellipses (semi-axes A1/B1 for 50 %, A2/B2 for 75 %, A3/B3
	/// for 95 %, turned by Angle degrees, centred on Ox/Oy), the ellipses of the LoadedNomograms,
	/// the measured point (SetPoint) and the points before (red) and after (blue) dialysis.
	/// </summary>
	public class Nomogram : BaseControl
	{
		private readonly List<PointF> _points = new List<PointF>();
		private readonly List<PointF> _pointsBefore = new List<PointF>();
		private readonly List<PointF> _pointsAfter = new List<PointF>();

		public event BiaMouseEventHandler OnBiaMouseMoved;

		public Nomogram()
		{
		}

		public Nomogram(IContainer container)
		{
			container.Add(this);
		}

		public double A1 { get; set; }
		public double A2 { get; set; }
		public double A3 { get; set; }
		public double B1 { get; set; }
		public double B2 { get; set; }
		public double B3 { get; set; }
		public double Angle { get; set; }
		public double Ox { get; set; }
		public double Oy { get; set; }
		public int RangeWidth { get; set; } = 70;
		public bool SmallImage { get; set; }
		public bool DrawQuantiles { get; set; } = true;
		public bool DrawPiccolliInBackground { get; set; } = true;
		public List<LoadedNomogramInfo> LoadedNomograms { get; } = new List<LoadedNomogramInfo>();

		public void SetPoint(double rzH, double xcH)
		{
			_points.Add(new PointF((float)rzH, (float)xcH));
			Invalidate();
		}

		public void AddLastPointsBefore(double rzH, double xcH)
		{
			_pointsBefore.Add(new PointF((float)rzH, (float)xcH));
			Invalidate();
		}

		public void AddLastPointsAfter(double rzH, double xcH)
		{
			_pointsAfter.Add(new PointF((float)rzH, (float)xcH));
			Invalidate();
		}

		public void ClearPoints()
		{
			_points.Clear();
			_pointsBefore.Clear();
			_pointsAfter.Clear();
			Invalidate();
		}

		/// <summary>
		/// The own tolerance ellipses from a nomogram's centre, radii (50, 75, 95 %) and angle.
		/// </summary>
		public void SetZone(INomogramInfo zone)
		{
			Ox = zone.Center.X;
			Oy = zone.Center.Y;
			A1 = zone.Radius50.X;
			B1 = zone.Radius50.Y;
			A2 = zone.Radius75.X;
			B2 = zone.Radius75.Y;
			A3 = zone.Radius95.X;
			B3 = zone.Radius95.Y;
			Angle = zone.Alpha;
			Invalidate();
		}

		/// <summary>
		/// Removes the own tolerance ellipses.
		/// </summary>
		public void ClearOwnZone()
		{
			A1 = A2 = A3 = B1 = B2 = B3 = 0;
			Invalidate();
		}

		public void Clear()
		{
			ClearPoints();
			ClearOwnZone();
		}

		/// <summary>
		/// The pixel of an R/H, Xc/H pair.
		/// </summary>
		public PointF ToPixel(double rzH, double xcH)
		{
			return new PointF((float)(rzH / (10.0 * RangeWidth) * (Width - 1)), (float)((Height - 1) - xcH / RangeWidth * (Height - 1)));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			double rzH = e.X * 10.0 * RangeWidth / (Width - 1);
			double xcH = ((Height - 1) - e.Y) * (double)RangeWidth / (Height - 1);
			OnBiaMouseMoved?.Invoke(this, new BiaMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta, rzH, xcH, e.X, e.Y));
		}

		protected override void paintGraphics(Graphics g)
		{
			g.Clear(Color.White);
			drawGrid(g);
			if (DrawPiccolliInBackground || DrawQuantiles)
			{
				drawEllipse(g, Ox, Oy, A3, B3, Angle, Color.LightGreen);
				drawEllipse(g, Ox, Oy, A2, B2, Angle, Color.LimeGreen);
				drawEllipse(g, Ox, Oy, A1, B1, Angle, Color.Green);
			}
			foreach (LoadedNomogramInfo loaded in LoadedNomograms)
			{
				NomogramInfo n = loaded.Nomogram;
				foreach (Vector radius in new[] { n.Radius95, n.Radius75, n.Radius50 })
					drawEllipse(g, n.Center.X, n.Center.Y, radius.X, radius.Y, n.Alpha, Color.Gray);
				PointF[] points = (loaded.NomogamPoints ?? new VectorCollection()).Cast<Vector>().Select(v => new PointF((float)v.X, (float)v.Y)).ToArray();
				if (loaded.ShowNomogramsPoints)
					drawPoints(g, points, Brushes.Gray);
				if (loaded.ShowVectors && 1 < points.Length)
					g.DrawLines(Pens.Gray, points.Select(p => ToPixel(p.X, p.Y)).ToArray());
			}
			drawPoints(g, _pointsBefore, Brushes.Red);
			drawPoints(g, _pointsAfter, Brushes.Blue);
			drawPoints(g, _points, Brushes.Black);
		}

		private void drawGrid(Graphics g)
		{
			using (Font font = new Font(FontFamily.GenericSansSerif, SmallImage ? 6 : 8))
			{
				for (int step = 1; step < 10; step++)
				{
					PointF x = ToPixel(step * RangeWidth, 0), y = ToPixel(0, step * RangeWidth / 10.0);
					g.DrawLine(Pens.Gainsboro, x.X, 0, x.X, Height - 1);
					g.DrawLine(Pens.Gainsboro, 0, y.Y, Width - 1, y.Y);
					g.DrawString((step * RangeWidth).ToString(), font, Brushes.Gray, x.X + 1, Height - 14);
					g.DrawString((step * RangeWidth / 10.0).ToString("0.#"), font, Brushes.Gray, 1, y.Y);
				}
				g.DrawString("R/H", font, Brushes.Black, Width - 24, Height - 26);
				g.DrawString("Xc/H", font, Brushes.Black, 2, 2);
			}
		}

		private void drawEllipse(Graphics g, double ox, double oy, double a, double b, double angle, Color color)
		{
			if (0 >= a || 0 >= b)
				return;
			PointF center = ToPixel(ox, oy);
			float width = ToPixel(a, 0).X, height = (Height - 1) - ToPixel(0, b).Y;
			GraphicsState state = g.Save();
			g.TranslateTransform(center.X, center.Y);
			g.RotateTransform(-(float)angle);
			using (Pen pen = new Pen(color, 2))
				g.DrawEllipse(pen, -width, -height, 2 * width, 2 * height);
			g.Restore(state);
		}

		private void drawPoints(Graphics g, IEnumerable<PointF> points, Brush brush)
		{
			foreach (PointF point in points)
			{
				PointF p = ToPixel(point.X, point.Y);
				g.FillEllipse(brush, p.X - 3, p.Y - 3, 7, 7);
			}
		}
	}
}
