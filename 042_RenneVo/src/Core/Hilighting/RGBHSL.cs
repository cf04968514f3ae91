using System;
using System.Drawing;

namespace RenneVo.Core.Hilighting
{
	/// <summary>
	/// Colour changes made in HSL space.
	/// </summary>
	public static class RGBHSL
	{
		/// <summary>
		/// Scales the colour's luminance by the factor (0.2 gives a much darker shade of the same
		/// hue); alpha is kept.
		/// </summary>
		public static Color ModifyBrightness(Color c, double brightness)
		{
			double h = c.GetHue() / 360.0, s = c.GetSaturation();
			double l = Math.Min(1.0, Math.Max(0.0, c.GetBrightness() * brightness));
			if (s == 0)
			{
				int v = (int)Math.Round(l * 255);
				return Color.FromArgb(c.A, v, v, v);
			}
			double q = l < 0.5 ? l * (1 + s) : l + s - l * s;
			double p = 2 * l - q;
			return Color.FromArgb(c.A, Channel(p, q, h + 1.0 / 3), Channel(p, q, h), Channel(p, q, h - 1.0 / 3));
		}

		static int Channel(double p, double q, double t)
		{
			if (t < 0) t += 1;
			if (t > 1) t -= 1;
			double v = t < 1.0 / 6 ? p + (q - p) * 6 * t
				: t < 0.5 ? q
				: t < 2.0 / 3 ? p + (q - p) * (2.0 / 3 - t) * 6
				: p;
			return (int)Math.Round(v * 255);
		}
	}
}
