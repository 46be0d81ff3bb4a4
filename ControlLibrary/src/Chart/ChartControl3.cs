/*
 * ChartControl2 draws exactly as ChartControl does. ChartControl3 keeps a list of points in chart
 * units, and AddPoint and ClearPointList repaint after each change. paintGraphics maps every point
 * through ToPixel, then draws in a fixed order: grid lines and their labels, the optional joining
 * lines, the dots, and last the trend line. A later layer covers an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BelvaLor.Framework;

namespace ControlLibrary.Chart
{
	/// <summary>
	/// The result chart of the patient screen, drawn as ChartControl draws.
	/// </summary>
	public class ChartControl2 : ChartControl
	{
	}

	/// <summary>
	/// Points on two axes from MinX..MaxX and MinY..MaxY, with grid lines every AbstandX and
	/// AbstandY; ShowLines joins the points in their order, ShowTrend draws their least-squares
	/// line. The plot starts MarginLeft pixels from the left and MarginX pixels before the right.
	/// </summary>
	public class ChartControl3 : ChartControl
	{
		/// <summary>
		/// This hides the base class's MARGIN of the same value. It is the top and bottom border
		/// here, and the right padding on top of MarginX.
		/// </summary>
		private const int MARGIN = 20;

		private readonly List<PointF> _points = new List<PointF>();

		public float MinX { get; set; }
		public float MaxX { get; set; }
		public float MinY { get; set; }
		public float MaxY { get; set; }
		public float AbstandX { get; set; }
		public float AbstandY { get; set; }
		public bool ShowLines { get; set; }
		public bool ShowTrend { get; set; }
		public int MarginX { get; set; }
		public int FontSize { get; set; } = 8;

		public void AddPoint(PointF point)
		{
			_points.Add(point);
			Invalidate();
		}

		public void ClearPointList()
		{
			_points.Clear();
			Invalidate();
		}

		/// <summary>
		/// Example: Width 400, MarginLeft 40 and MarginX 20 leave a plot width of 320. With MinX 0
		/// and MaxX 10, X 5 maps to 40 + 160 = 200. Height 300 leaves 260; with MinY 0 and MaxY
		/// 100, Y 25 maps to 300 − 20 − 65 = 215. An empty range puts every point on the left or
		/// bottom edge.
		/// </summary>
		public PointF ToPixel(PointF point)
		{
			float width = Width - MarginLeft - MarginX - MARGIN;
			float height = Height - 2 * MARGIN;
			float x = MaxX > MinX ? (point.X - MinX) / (MaxX - MinX) : 0;
			float y = MaxY > MinY ? (point.Y - MinY) / (MaxY - MinY) : 0;
			return new PointF(MarginLeft + x * width, Height - MARGIN - y * height);
		}

		protected override void paintGraphics(Graphics g)
		{
			g.Clear(Color.White);
			using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(1, FontSize)))
			{
				// The guard keeps the loop from running forever when the step is zero or negative.
				if (0 < AbstandX && MaxX > MinX)
					for (float x = MinX; x <= MaxX; x += AbstandX)
						gridLine(g, font, ToPixel(new PointF(x, MinY)), ToPixel(new PointF(x, MaxY)), x, true);
				if (0 < AbstandY && MaxY > MinY)
					for (float y = MinY; y <= MaxY; y += AbstandY)
						gridLine(g, font, ToPixel(new PointF(MinX, y)), ToPixel(new PointF(MaxX, y)), y, false);
			}

			PointF[] pixels = _points.Select(ToPixel).ToArray();
			if (ShowLines && 1 < pixels.Length)
				g.DrawLines(Pens.Blue, pixels);
			foreach (PointF p in pixels)
				g.FillEllipse(Brushes.Blue, p.X - 2, p.Y - 2, 5, 5);
			// A trend needs at least two points.
			if (ShowTrend && 1 < _points.Count)
				drawTrend(g);
		}

		private void gridLine(Graphics g, Font font, PointF from, PointF to, float value, bool vertical)
		{
			g.DrawLine(Pens.LightGray, from, to);
			string text = value.ToString("0.##");
			if (vertical)
				g.DrawString(text, font, Brushes.Black, from.X - 6, from.Y + 2);
			else
				g.DrawString(text, font, Brushes.Black, from.X - g.MeasureString(text, font).Width - 2, from.Y - 6);
		}

		private void drawTrend(Graphics g)
		{
			double[] trend = Mathematics.LinearTrend(_points.Select(p => (double)p.X).ToList(), _points.Select(p => (double)p.Y).ToList());
			// These hold the indices of the smallest and largest X, and a tie keeps the earlier
			// point.
			int first = 0, last = 0;
			for (int i = 1; i < _points.Count; i++)
			{
				if (_points[i].X < _points[first].X)
					first = i;
				if (_points[i].X > _points[last].X)
					last = i;
			}
			// The trend array is read by point index, so the red line runs from the trend value at
			// the leftmost point to the one at the rightmost.
			g.DrawLine(Pens.Red, ToPixel(new PointF(_points[first].X, (float)trend[first])), ToPixel(new PointF(_points[last].X, (float)trend[last])));
		}
	}
}
