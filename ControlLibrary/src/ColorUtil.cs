/*
 * Lightens or darkens a color by a signed factor and keeps its alpha unchanged.
 */
namespace ControlLibrary
{
    using System.Drawing;

    public struct ColorUtil
    {
        public static Color CreateColorWithCorrectedLightness(Color color, float correctionFactor)
        {
            // A zero factor means no change, so the same color comes back at once.
            if (correctionFactor == 0)
                return color;

            float red = (float)color.R;
            float green = (float)color.G;
            float blue = (float)color.B;

            if (correctionFactor < 0)
            {
                // darker
                correctionFactor = 1 + correctionFactor;
                // Darkening scales each channel by 1 plus the factor, e.g. factor -0.25 gives
                // 0.75, so red 200 becomes 150.
                red *= correctionFactor;
                green *= correctionFactor;
                blue *= correctionFactor;
            }
            else
            {
                // lighter
                red = (255 - red) * correctionFactor + red;
                // Lightening moves each channel that fraction of the way to 255, e.g. factor 0.5
                // takes green 100 to 177.5.
                green = (255 - green) * correctionFactor + green;
                blue = (255 - blue) * correctionFactor + blue;
            }

            // The casts truncate, so 177.5 becomes 177. Factors outside -1 to 1 push channels
            // outside 0 to 255, which FromArgb rejects with an exception.
            return Color.FromArgb(color.A, (int)red, (int)green, (int)blue);
        }

        /// <summary>
        /// Preset positive factors that lighten a color by 30% or 50% of its distance to white.
        /// </summary>
        public static readonly float BrightnessEnhancementFactor1 = 0.3f;
        public static readonly float BrightnessEnhancementFactor2 = 0.5f;

    }
}
