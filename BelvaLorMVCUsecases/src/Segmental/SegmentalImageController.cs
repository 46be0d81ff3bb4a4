using System;
using System.Drawing;
using BelvaLor.BusinessLogic.Segmental;
using BelvaLor.Info;

namespace BelvaLor.MVC.Usecases.Segmental
{
	/// <summary>
	/// The pictures of the segmental views: three panels of 450 x 800 side by side. The body
	/// pictures (by sex, segment steps and water) are blank placeholders; the caller owns and
	/// disposes each image it gets.
	/// </summary>
	public class SegmentalImageController : IDisposable
	{
		private const int WIDTH = 3 * 450;
		private const int HEIGHT = 800;

		private Image _oedemImage;

		public Image GetSampleImage()
		{
			return blank(Color.White);
		}

		public Image GetBackgroundImage()
		{
			return blank(Color.White);
		}

		public Image GetImage(SexEnum sex, SegmentalStep stepArm, SegmentalStep stepLeg, SegmentalStep stepBody, WaterTypes waterType)
		{
			return blank(Color.Transparent);
		}

		/// <summary>
		/// Prepares the edema picture of a measurement and returns it.
		/// </summary>
		public Image SetOedemImage(MeasureInfo measureInfo)
		{
			_oedemImage?.Dispose();
			_oedemImage = blank(Color.Transparent);
			return _oedemImage;
		}

		public void Dispose()
		{
			_oedemImage?.Dispose();
			_oedemImage = null;
		}

		private static Image blank(Color color)
		{
			Bitmap bitmap = new Bitmap(WIDTH, HEIGHT);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.Clear(color);
			return bitmap;
		}
	}
}
