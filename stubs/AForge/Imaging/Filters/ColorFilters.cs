// Stand-in for the AForge.NET colour filters (AForge.Imaging.Filters): Grayscale, Invert, ColorFiltering,
// EuclideanColorFiltering and HSLFiltering.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace AForge.Imaging.Filters
{
    /// <summary>Colour to 8bpp grayscale: gray = r*R + g*G + b*B.</summary>
    public class Grayscale : BaseFilter
    {
        private readonly double _cr, _cg, _cb;
        private readonly Dictionary<PixelFormat, PixelFormat> _formats = new Dictionary<PixelFormat, PixelFormat>();

        public Grayscale(double cr, double cg, double cb)
        {
            _cr = cr;
            _cg = cg;
            _cb = cb;
            foreach (PixelFormat format in ImageTools.ColorFormats)
                _formats[format] = PixelFormat.Format8bppIndexed;
        }

        public override Dictionary<PixelFormat, PixelFormat> FormatTranslations => _formats;

        protected override unsafe void ProcessFilter(UnmanagedImage source, UnmanagedImage destination)
        {
            int pixelSize = ImageTools.PixelSize(source.PixelFormat);
            for (int y = 0; y < source.Height; y++)
            {
                byte* s = (byte*)source.ImageData + (long)y * source.Stride;
                byte* d = (byte*)destination.ImageData + (long)y * destination.Stride;
                for (int x = 0; x < source.Width; x++, s += pixelSize, d++)
                {
                    double gray = _cr * s[2] + _cg * s[1] + _cb * s[0];
                    *d = (byte)(gray > 255 ? 255 : gray);
                }
            }
        }
    }

    /// <summary>Replaces every colour channel value v by 255 - v (alpha is kept).</summary>
    public class Invert : BaseInPlacePartialFilter
    {
        private readonly Dictionary<PixelFormat, PixelFormat> _formats = Same(ImageTools.AllFormats);

        public override Dictionary<PixelFormat, PixelFormat> FormatTranslations => _formats;

        protected override unsafe void ProcessFilter(UnmanagedImage image, Rectangle rect)
        {
            int pixelSize = ImageTools.PixelSize(image.PixelFormat);
            int channels = pixelSize == 4 ? 3 : pixelSize;
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                byte* p = (byte*)image.ImageData + (long)y * image.Stride + rect.Left * pixelSize;
                for (int x = rect.Left; x < rect.Right; x++, p += pixelSize)
                {
                    for (int c = 0; c < channels; c++)
                        p[c] = (byte)(255 - p[c]);
                }
            }
        }
    }

    /// <summary>Base of the filters that test each colour pixel and paint those on one side with the fill colour.</summary>
    public abstract class ColorTestFilter : BaseInPlacePartialFilter
    {
        private readonly Dictionary<PixelFormat, PixelFormat> _formats = Same(ImageTools.ColorFormats);

        public override Dictionary<PixelFormat, PixelFormat> FormatTranslations => _formats;

        public RGB FillColor { get; set; } = new RGB(0, 0, 0);

        internal abstract bool IsInside(byte red, byte green, byte blue);

        internal abstract bool FillsOutside { get; }

        protected override unsafe void ProcessFilter(UnmanagedImage image, Rectangle rect)
        {
            int pixelSize = ImageTools.PixelSize(image.PixelFormat);
            RGB fill = FillColor;
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                byte* p = (byte*)image.ImageData + (long)y * image.Stride + rect.Left * pixelSize;
                for (int x = rect.Left; x < rect.Right; x++, p += pixelSize)
                {
                    if (IsInside(p[2], p[1], p[0]) != FillsOutside)
                    {
                        p[2] = fill.Red;
                        p[1] = fill.Green;
                        p[0] = fill.Blue;
                    }
                }
            }
        }
    }

    /// <summary>Keeps pixels whose red, green and blue lie in the given ranges; fills the others (or the reverse).</summary>
    public class ColorFiltering : ColorTestFilter
    {
        public IntRange Red { get; set; } = new IntRange(0, 255);
        public IntRange Green { get; set; } = new IntRange(0, 255);
        public IntRange Blue { get; set; } = new IntRange(0, 255);
        public bool FillOutsideRange { get; set; } = true;

        internal override bool FillsOutside => FillOutsideRange;

        internal override bool IsInside(byte red, byte green, byte blue)
        {
            return Red.IsInside(red) && Green.IsInside(green) && Blue.IsInside(blue);
        }
    }

    /// <summary>Keeps pixels within Radius (RGB distance) of CenterColor; fills the others (or the reverse).</summary>
    public class EuclideanColorFiltering : ColorTestFilter
    {
        public RGB CenterColor { get; set; } = new RGB(255, 255, 255);
        public short Radius { get; set; } = 100;
        public bool FillOutside { get; set; } = true;

        internal override bool FillsOutside => FillOutside;

        internal override bool IsInside(byte red, byte green, byte blue)
        {
            int dr = red - CenterColor.Red, dg = green - CenterColor.Green, db = blue - CenterColor.Blue;
            return dr * dr + dg * dg + db * db <= Radius * Radius;
        }
    }

    /// <summary>
    /// Keeps pixels whose hue (degrees, 0..359), saturation and luminance (0..1) lie in the ranges and
    /// paints the others black. A hue range below 0 reaches round the circle (-30..30 takes 330..359 too).
    /// </summary>
    public class HSLFiltering : ColorTestFilter
    {
        public IntRange Hue { get; set; } = new IntRange(0, 359);
        public Range Saturation { get; set; } = new Range(0, 1);
        public Range Luminance { get; set; } = new Range(0, 1);

        internal override bool FillsOutside => true;

        internal override bool IsInside(byte red, byte green, byte blue)
        {
            float r = red / 255f, g = green / 255f, b = blue / 255f;
            float max = System.Math.Max(r, System.Math.Max(g, b));
            float min = System.Math.Min(r, System.Math.Min(g, b));
            float delta = max - min;
            float luminance = (max + min) / 2;
            float saturation = 0;
            int hue = 0;
            if (delta > 0)
            {
                saturation = luminance <= 0.5f ? delta / (max + min) : delta / (2 - max - min);
                float h;
                if (max == r)
                    h = (g - b) / delta;
                else if (max == g)
                    h = 2 + (b - r) / delta;
                else
                    h = 4 + (r - g) / delta;
                hue = (int)(h * 60);
                if (hue < 0)
                    hue += 360;
            }
            bool hueInside = Hue.IsInside(hue) || Hue.IsInside(hue - 360);
            return hueInside && Saturation.IsInside(saturation) && Luminance.IsInside(luminance);
        }
    }
}
