using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace ControlLibrary.Chart
{
	/// <summary>
	/// Draws series over dates: MarginLeft pixels on the left hold the legend, the rest one slot
	/// per date of DateList, bars of the bar series side by side in each slot, line series through
	/// the slot centres, all on one scale from 0 to the largest value. With DrawTrend, each trend
	/// array (TrendWeight, TrendFm, TrendTbw, TrendBcm) is drawn as a dashed line in the colour of
	/// the series of the same description (Gewicht, Fettmasse, TBW, BCM).
	/// </summary>
	public class ChartControl : BaseControl
	{
		private const int MARGIN = 20;

		private readonly List<ChartItemCollection> _lists = new List<ChartItemCollection>();

		public bool AutoAbstand { get; set; }

		public string[] DateList { get; set; }

		public bool DrawTrend { get; set; }

		public int MarginLeft { get; set; }

		public double[] TrendBcm { get; set; }

		public double[] TrendFm { get; set; }

		public double[] TrendTbw { get; set; }

		public double[] TrendWeight { get; set; }

		public void AddList(ChartItemCollection list)
		{
			_lists.Add(list);
		}

		public void ClearList()
		{
			_lists.Clear();
			DateList = null;
			TrendBcm = TrendFm = TrendTbw = TrendWeight = null;
			Invalidate();
		}

		/// <summary>
		/// The x pixel of the centre of a date's slot.
		/// </summary>
		public int GetX(int index)
		{
			return MarginLeft + (int)((index + 0.5) * slotWidth());
		}

		/// <summary>
		/// The y pixel of a value.
		/// </summary>
		public int GetY(double value)
		{
			double max = maximum();
			int bottom = Height - MARGIN;
			return 0 >= max ? bottom : bottom - (int)(value / max * (bottom - MARGIN));
		}

		protected override void paintGraphics(Graphics g)
		{
			g.Clear(Color.White);
			int count = DateList == null ? 0 : DateList.Length;
			using (Font font = new Font(FontFamily.GenericSansSerif, 8))
			{
				drawLegend(g, font);
				if (0 == count)
					return;

				List<ChartItemCollection> bars = _lists.Where(l => l.ChartType == ChartTypeEnum.CHART_BARS).ToList();
				int barWidth = Math.Max(1, (int)(slotWidth() * 0.8 / Math.Max(1, bars.Count)));
				for (int i = 0; i < count; i++)
				{
					int left = GetX(i) - barWidth * bars.Count / 2;
					for (int b = 0; b < bars.Count; b++)
					{
						if (i >= bars[b].Count)
							continue;
						int top = GetY(bars[b][i]);
						using (Brush brush = new SolidBrush(bars[b].ForeColor))
							g.FillRectangle(brush, left + b * barWidth, top, barWidth, Height - MARGIN - top);
					}
					g.DrawString(DateList[i], font, Brushes.Black, (float)(GetX(i) - slotWidth() / 2), Height - MARGIN + 2);
				}

				foreach (ChartItemCollection line in _lists.Where(l => l.ChartType == ChartTypeEnum.CHART_LINE))
					drawLine(g, line, line.ForeColor, DashStyle.Solid);

				if (DrawTrend)
				{
					drawLine(g, TrendWeight, colorOf("Gewicht"), DashStyle.Dash);
					drawLine(g, TrendFm, colorOf("Fettmasse"), DashStyle.Dash);
					drawLine(g, TrendTbw, colorOf("TBW"), DashStyle.Dash);
					drawLine(g, TrendBcm, colorOf("BCM"), DashStyle.Dash);
				}
			}
			g.DrawLine(Pens.Black, MarginLeft, Height - MARGIN, Width - 1, Height - MARGIN);
		}

		private void drawLegend(Graphics g, Font font)
		{
			for (int i = 0; i < _lists.Count; i++)
			{
				using (Brush brush = new SolidBrush(_lists[i].ForeColor))
					g.FillRectangle(brush, 4, MARGIN + i * 16, 10, 10);
				g.DrawString(_lists[i].ChartDescription, font, Brushes.Black, 18, MARGIN + i * 16 - 2);
			}
		}

		private void drawLine(Graphics g, IList<double> values, Color color, DashStyle style)
		{
			if (values == null || 2 > values.Count)
				return;
			using (Pen pen = new Pen(color, 2) { DashStyle = style })
				g.DrawLines(pen, values.Select((v, i) => new Point(GetX(i), GetY(v))).ToArray());
		}

		private Color colorOf(string description)
		{
			ChartItemCollection list = _lists.FirstOrDefault(l => l.ChartDescription == description);
			return list == null ? Color.Gray : list.ForeColor;
		}

		private double slotWidth()
		{
			int count = DateList == null ? 0 : DateList.Length;
			return (double)(Width - MarginLeft - MARGIN) / Math.Max(1, count);
		}

		private double maximum()
		{
			IEnumerable<double> values = _lists.SelectMany(l => l);
			foreach (double[] trend in new[] { TrendWeight, TrendFm, TrendTbw, TrendBcm })
				if (DrawTrend && trend != null)
					values = values.Concat(trend);
			return values.DefaultIfEmpty(0).Max();
		}
	}
}
