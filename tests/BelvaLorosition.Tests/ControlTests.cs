/*
 * Draws the ControlLibrary bars, charts, pies, segmental picture and nomogram to bitmaps through
 * GetBitmap. It checks pixels at positions worked out from each control's size, margins and scale,
 * together with the value-to-pixel helpers the controls expose. The wizard test instead hosts
 * pages in a shown form and drives them through their buttons and NextTo. Every expected pixel
 * depends on the Width, Height and margins set in that test.
 */
using System.Drawing;
using BelvaLor.Info;
using ControlLibrary;
using ControlLibrary.Chart;
using ControlLibrary.FormControls;
using System.Windows.Forms;
using Xunit;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// The bars and charts of ControlLibrary, drawn to bitmaps.
	/// </summary>
	public class ControlTests
	{
		/// <summary>
		/// A 300 × 20 bar with bands bounded at 20 (low) and 40 (normal), with its point at the
		/// given position.
		/// </summary>
		private static RangeBar NewRangeBar(double position)
		{
			var bar = new RangeBar { Width = 300, Height = 20, Position = position };
			bar.AddRange(new RangeBar.Range(20, Color.Red, RangeBar.SmilieType.Sad, "low"));
			bar.AddRange(new RangeBar.Range(40, Color.Green, RangeBar.SmilieType.Happy, "normal"));
			return bar;
		}

		[Fact]
		public void RangeBarPlacesItsBoundsAndPoint()
		{
			RangeBar bar = NewRangeBar(30);
			bar.ShowSmilie = false;
			using (Bitmap bitmap = bar.GetBitmap())
			{
				// 0..50 on 300 pixels: the bound 20 at x 120, the point 30 around x 180.
				Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(120, 2).ToArgb());
				Assert.Equal(bar.PointBackgroundColor.ToArgb(), bitmap.GetPixel(179, 9).ToArgb());
				// Pixel 60 lies in the low band, which is painted rather than left white.
				Assert.NotEqual(Color.White.ToArgb(), bitmap.GetPixel(60, 2).ToArgb());
			}
		}

		[Fact]
		public void StatBarPlacesItsPointOnTheScale()
		{
			// 300 pixels over 0..200 is 1.5 pixels per unit, so the limits 50 and 150 sit at x 75
			// and 225.
			var bar = new StatBar { Width = 300, Height = 20, Max = 200, LimitLow = 50, LimitHigh = 150, Position = 100, ShowSmilie = false };
			using (Bitmap bitmap = bar.GetBitmap())
				// 0..200 on 300 pixels: 100 around x 150.
				Assert.Equal(bar.PointBackgroundColor.ToArgb(), bitmap.GetPixel(149, 9).ToArgb());
			// Position 40 moves the point to x 60, sampled one pixel left at 59.
			bar.Position = 40;
			using (Bitmap bitmap = bar.GetBitmap())
				Assert.Equal(bar.PointBackgroundColor.ToArgb(), bitmap.GetPixel(59, 9).ToArgb());
		}

		[Fact]
		public void RangeOfAPositionIsTheFirstWhoseBoundExceedsIt()
		{
			// The bound 20 does not exceed 20, so position 20 falls in normal. 45 lies past the
			// last bound, 40, and has no range.
			Assert.Equal("normal", NewRangeBar(30).GetRange().Category);
			Assert.Equal("normal", NewRangeBar(20).GetRange().Category);
			Assert.Equal("low", NewRangeBar(19.9).GetRange().Category);
			Assert.Null(NewRangeBar(45).GetRange());
		}

		[Fact]
		public void EachBarAndChartKindDrawsToABitmap()
		{
			RangeBar range = NewRangeBar(30);
			// Its last bound at its maximum leaves no band beyond it to paint.
			RangeBar full = NewRangeBar(30);
			full.Max = 40;
			var stat = new StatBar { Width = 300, Height = 40, Max = 600, Position = 330, ShowSmilie = true };
			// Quantile bounds 200 to 400 give the stat bar its bands around position 330.
			stat.AddQuantiles(200, 250, 300, 350, 400, true);
			var stat2 = new StatBar2 { Width = 300, Height = 40, Max = 600, Position = 330 };
			stat2.AddRadiuses(300, 250, 200);
			var water = new BarWater { Width = 300, Height = 40, Position = 50, ShowSmilie = true };
			var center = new BarCenter { Width = 300, Height = 40, ShownPercent = 20 };
			center.AddLimit(10);

			var button = new VistaButton { Width = 112, Height = 32, ButtonText = "Senden" };
			var printRange = new RangeBarForPrinting { Width = 300, Height = 20, Position = 30 };
			printRange.AddRange(new RangeBar.Range(40, Color.Green, RangeBar.SmilieType.Happy, "normal"));
			var legend = new TCMLegend(null) { Width = 244, Height = 88 };
			var halfPie = new Tcm2 { Width = 200, Height = 100 };
			var header = new PrintHeader { Width = 300, Height = 30 };
			var textBox = new PrintTextbox { Width = 300, Height = 60 };
			// Each kind must return a bitmap as wide as the control.
			foreach (BaseControl control in new BaseControl[] { range, full, stat, stat2, water, center, button, printRange, legend, halfPie, header, textBox })
				using (Bitmap bitmap = control.GetBitmap())
					Assert.Equal(control.Width, bitmap.Width);
			// A limit wider than the bar frames it and leaves it in sight.
			center.AddLimit(80);
			using (Bitmap bitmap = center.GetBitmap())
				Assert.Equal(center.BarColor.ToArgb(), bitmap.GetPixel(150, 20).ToArgb());
		}

		[Fact]
		public void PieSplitsFatFreeMassIntoEcmAndBcm()
		{
			// FmPercent 25 is 90° of the circle for fat. EcmPercent and BcmPercent at 50 each
			// split the remaining fat-free 270° into equal halves.
			var pie = new TCMPie(new System.ComponentModel.Container())
			{
				Width = 101, Height = 111, Depth = 10, FmPercent = 25, EcmPercent = 50, BcmPercent = 50
			};
			using (Bitmap bitmap = pie.GetBitmap())
			{
				// From 12 o'clock clockwise: 270° fat-free mass, then the fat in the upper left.
				Assert.Equal(pie.ColorFm.ToArgb(), bitmap.GetPixel(20, 20).ToArgb());
				Assert.Equal(pie.ColorFfm.ToArgb(), bitmap.GetPixel(80, 80).ToArgb());
				// Inside, ECM takes the first 135°, BCM the next.
				Assert.Equal(pie.ColorEcm.ToArgb(), bitmap.GetPixel(70, 40).ToArgb());
				Assert.Equal(pie.ColorBcm.ToArgb(), bitmap.GetPixel(35, 65).ToArgb());
			}
		}
	
		[Fact]
		public void ChartPlacesBarsPerDateAndTheTrendLine()
		{
			// The expected GetX(0) implies 280 pixels for the dates after the 100-pixel margin:
			// three slots of 280 / 3, the first centred at 100 + 46 by integer division.
			var chart = new ChartControl { Width = 400, Height = 200, MarginLeft = 100, DrawTrend = true };
			chart.DateList = new[] { "1", "2", "3" };
			var bars = new ChartItemCollection { 20, 40, 60 };
			bars.ChartType = ChartTypeEnum.CHART_BARS;
			bars.ChartDescription = "BCM";
			bars.ForeColor = Color.Red;
			chart.AddList(bars);
			chart.TrendBcm = new double[] { 20, 40, 60 };

			using (Bitmap bitmap = chart.GetBitmap())
			{
				// Each date has its slot right of the legend margin; the bars share one scale.
				Assert.Equal(100 + 280 / 6, chart.GetX(0));
				// The bar for the third date, value 60, covers the height of 30. Just right of the
				// first bar, at height 40, lies above its value of 20 and stays white. The largest
				// value, 60, is drawn at y 20.
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(chart.GetX(2), chart.GetY(30)).ToArgb());
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(chart.GetX(0) + 3, chart.GetY(40)).ToArgb());
				Assert.Equal(20, chart.GetY(60));
			}
		}

		[Fact]
		public void SegmentalPictureMarksFatOutsideTheLimits()
		{
			var picture = new PictureControl(new System.ComponentModel.Container())
			{
				Width = 450, Height = 300, BodyFmLimitLowPercent = 10, BodyFmLimitHighPercent = 20, ShowCrossMeasure = true,
				SegmentalValue = new SegmentalValues { FmPercentRA = 25, FmPercentBody = 15 }
			};

			// With limits 10 and 20, 25 and 5 lie outside and 15 inside. A low limit of 0 stops
			// values below from counting as out of limits.
			Assert.True(picture.IsOutOfLimits(25));
			Assert.True(picture.IsOutOfLimits(5));
			Assert.False(picture.IsOutOfLimits(15));
			picture.BodyFmLimitLowPercent = 0;
			Assert.False(picture.IsOutOfLimits(5));
			using (Bitmap bitmap = picture.GetBitmap())
				Assert.Equal(450, bitmap.Width);
		}
	
		[Fact]
		public void PointChartPlacesPointsOnItsAxes()
		{
			var chart = new ChartControl3 { Width = 270, Height = 240, MarginLeft = 50, MinX = 0, MaxX = 100, MinY = 0, MaxY = 10, AbstandX = 5, AbstandY = 1, ShowLines = true };
			chart.AddPoint(new PointF(50, 5));
			chart.AddPoint(new PointF(100, 10));

			// 200 pixels from x 50 to the right margin, 200 from the bottom margin up.
			Assert.Equal(new PointF(150, 120), chart.ToPixel(new PointF(50, 5)));
			// Points are drawn blue. ClearPointList removes them from the next drawing.
			using (Bitmap bitmap = chart.GetBitmap())
				Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(150, 120).ToArgb());
			chart.ClearPointList();
			using (Bitmap bitmap = chart.GetBitmap())
				Assert.NotEqual(Color.Blue.ToArgb(), bitmap.GetPixel(150, 120).ToArgb());
		}

		[Fact]
		public void WizardWalksItsPagesAndAsksBeforeCancelling()
		{
			// Three pages, the second marked as a finish page. The form is shown so the buttons
			// can be clicked.
			var form = new Form();
			var wizard = new Wizard { Dock = DockStyle.Fill };
			WizardPage[] pages = { new WizardPage(), new WizardPage { IsFinishPage = true }, new WizardPage() };
			foreach (WizardPage page in pages)
				wizard.Controls.Add(page);
			wizard.Pages.AddRange(pages);
			form.Controls.Add(wizard);
			bool cancelAsked = false;
			wizard.CloseFromCancel += (sender, e) => { cancelAsked = true; e.Cancel = true; };
			form.Show();

			Button next = (Button)wizard.Controls.Find("uxNext", true)[0];
			// Back is disabled on the first page. Next moves on and, on a finish page, reads
			// "Fertig".
			Assert.False(wizard.Controls.Find("uxBack", true)[0].Enabled);
			next.PerformClick();
			Assert.Same(pages[1], wizard.SelectedPage);
			Assert.Equal("Fertig", next.Text);
			// NextTo jumps to a page by index, showing it and hiding the page left.
			wizard.NextTo(0);
			Assert.True(pages[0].Visible);
			Assert.False(pages[1].Visible);

			((Button)wizard.Controls.Find("uxCancel", true)[0]).PerformClick();
			// Cancel raises CloseFromCancel, and the handler's Cancel keeps the form open. Next on
			// the finish page then closes and disposes the form.
			Assert.True(cancelAsked);
			Assert.True(form.Visible);
			wizard.NextTo(1);
			next.PerformClick();
			Assert.True(form.IsDisposed);
		}
	
		[Fact]
		public void NomogramPlacesPointsAndEllipsesOnTheRxcGraph()
		{
			// 701 pixels span 700 units of R/H and 70 of Xc/H. The ellipse is centred at (Ox, Oy)
			// = (350, 35), with half axis A1 = 100 along R/H.
			var nomogram = new Nomogram { Width = 701, Height = 701, RangeWidth = 70, Ox = 350, Oy = 35, A1 = 100, B1 = 10 };
			nomogram.SetPoint(300, 40);

			// R/H 0..700 and Xc/H 0..70 on 700 pixels each.
			Assert.Equal(new PointF(300, 300), nomogram.ToPixel(300, 40));
			using (Bitmap bitmap = nomogram.GetBitmap())
			{
				// The point (300, 40) lands at x 300 and y 700 − 40 × 10 = 300. The ellipse's
				// right end, R/H 450 at Xc/H 35, lands at (450, 350) and is drawn green.
				Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(300, 300).ToArgb());
				Assert.Equal(Color.Green.ToArgb(), bitmap.GetPixel(450, 350).ToArgb());
			}
			// Clear removes both the point and the ellipse.
			nomogram.Clear();
			using (Bitmap bitmap = nomogram.GetBitmap())
			{
				Assert.NotEqual(Color.Black.ToArgb(), bitmap.GetPixel(300, 300).ToArgb());
				Assert.NotEqual(Color.Green.ToArgb(), bitmap.GetPixel(450, 350).ToArgb());
			}
		}
	}
}
