using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.Info;
using TALManager;

namespace ControlLibrary
{
	/// <summary>
	/// The segmental picture: the background image, the foreground image over it, both stretched
	/// to the control, and with SegmentalValue the values of the five segments written onto three
	/// panels side by side: fat in % (red outside BodyFmLimitLowPercent..BodyFmLimitHighPercent),
	/// fat-free mass and body cell mass in kg. ShowCrossMeasure adds Rz/Xc of the six channels.
	/// </summary>
	public class PictureControl : BaseTranslatedControl
	{
		// Where the segments stand in a panel, as fractions of its width and height: the
		// patient's right arm and leg on the viewer's left.
		private static readonly PointF[] sm_segments =
		{
			new PointF(0.18f, 0.35f), new PointF(0.82f, 0.35f), new PointF(0.38f, 0.78f), new PointF(0.62f, 0.78f), new PointF(0.5f, 0.4f)
		};

		private Image _foregroundImage;
		private SegmentalValues _segmentalValue;

		public PictureControl(IContainer container) : this(container, null)
		{
		}

		public PictureControl(IContainer container, CTALManager talm) : base(talm)
		{
			container.Add(this);
			BackgroundImageLayout = ImageLayout.Stretch;
		}

		public Image ForegroundImage
		{
			get { return _foregroundImage; }
			set { _foregroundImage = value; Invalidate(); }
		}

		public SegmentalValues SegmentalValue
		{
			get { return _segmentalValue; }
			set { _segmentalValue = value; Invalidate(); }
		}

		public double BodyFmLimitLowPercent { get; set; }

		public double BodyFmLimitHighPercent { get; set; }

		public bool ShowCrossMeasure { get; set; }

		public Color BorderColor { get; set; }

		public int BorderWidth { get; set; }

		public string Language { get; set; }

		protected override void paintGraphics(Graphics g)
		{
			if (_foregroundImage != null)
				g.DrawImage(_foregroundImage, 0, 0, Width, Height);

			if (_segmentalValue != null)
			{
				SegmentalValues v = _segmentalValue;
				drawPanel(g, 0, getText("PictureControl.Fm"), "{0:N1} %",
					new[] { v.FmPercentRA, v.FmPercentLA, v.FmPercentRB, v.FmPercentLB, v.FmPercentBody }, true);
				drawPanel(g, 1, getText("PictureControl.Ffm"), "{0:N1} kg",
					new[] { v.FfmKgRA, v.FfmKgLA, v.FfmKgRB, v.FfmKgLB, v.FfmKgBody }, false);
				drawPanel(g, 2, getText("PictureControl.Bcm"), "{0:N1} kg",
					new[] { v.BcmRA, v.BcmLA, v.BcmRB, v.BcmLB, v.BcmBody }, false);
				if (ShowCrossMeasure)
					drawCrossMeasure(g, v);
			}

			if (0 < BorderWidth)
				using (Pen pen = new Pen(BorderColor, BorderWidth))
					g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
		}

		/// <summary>
		/// Whether a segment's fat lies outside the limits; limits of 0 don't count.
		/// </summary>
		public bool IsOutOfLimits(double fmPercent)
		{
			return (0 < BodyFmLimitLowPercent && fmPercent < BodyFmLimitLowPercent)
				|| (0 < BodyFmLimitHighPercent && fmPercent > BodyFmLimitHighPercent);
		}

		private void drawPanel(Graphics g, int panel, string title, string format, double[] values, bool checkLimits)
		{
			float width = Width / 3f;
			using (Font font = new Font(FontFamily.GenericSansSerif, 8))
			{
				g.DrawString(title, font, Brushes.Black, panel * width + 4, 4);
				for (int i = 0; i < values.Length; i++)
				{
					Brush brush = checkLimits && IsOutOfLimits(values[i]) ? Brushes.Red : Brushes.Black;
					string text = string.Format(format, values[i]);
					SizeF size = g.MeasureString(text, font);
					g.DrawString(text, font, brush, panel * width + sm_segments[i].X * width - size.Width / 2, sm_segments[i].Y * Height);
				}
			}
		}

		private void drawCrossMeasure(Graphics g, SegmentalValues v)
		{
			string text = string.Format("RARF {0}/{1}  RALA {2}/{3}  RFLF {4}/{5}  LALF {6}/{7}  RALF {8}/{9}  RFLA {10}/{11}",
				v.RzRARF, v.XcRARF, v.RzRALA, v.XcRALA, v.RzRFLF, v.XcRFLF, v.RzLALF, v.XcLALF, v.RzRALF, v.XcRALF, v.RzRFLA, v.XcRFLA);
			using (Font font = new Font(FontFamily.GenericSansSerif, 7))
				g.DrawString(text, font, Brushes.Black, 4, Height - 14);
		}
	}
}
