using System.Drawing;
using System.Drawing.Drawing2D;

namespace ControlLibrary.Drawing
{
	public static class Drawing2D
	{
		/// <summary>
		/// Draws the image in its own size with its top left corner at x, y; round draws only the
		/// circle inside its bounds, as the bars draw their faces.
		/// </summary>
		public static void DrawImage(Graphics g, Image image, int x, int y, bool round = false)
		{
			if (!round)
			{
				g.DrawImage(image, x, y, image.Width, image.Height);
				return;
			}

			using (GraphicsPath circle = new GraphicsPath())
			{
				circle.AddEllipse(x, y, image.Width, image.Height);
				Region clip = g.Clip;
				g.SetClip(circle, CombineMode.Intersect);
				g.DrawImage(image, x, y, image.Width, image.Height);
				g.Clip = clip;
			}
		}
	}
}
