// Stand-in for the AForge.NET neighbourhood filters (AForge.Imaging.Filters): Sharpen, GaussianSharpen and the
// morphological HitAndMiss.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace AForge.Imaging.Filters
{
    /// <summary>
    /// Convolves each colour channel with a square kernel. At the borders only the kernel cells
    /// inside the image count, and the sum is divided by their weights.
    /// </summary>
    public abstract class Convolution : BaseInPlacePartialFilter
    {
        private readonly Dictionary<PixelFormat, PixelFormat> _formats = Same(ImageTools.AllFormats);

        public override Dictionary<PixelFormat, PixelFormat> FormatTranslations => _formats;

        protected abstract double[,] Kernel { get; }

        protected override unsafe void ProcessFilter(UnmanagedImage image, Rectangle rect)
        {
            double[,] kernel = Kernel;
            int size = kernel.GetLength(0), radius = size / 2;
            int pixelSize = ImageTools.PixelSize(image.PixelFormat);
            int channels = pixelSize == 4 ? 3 : pixelSize;
            int width = rect.Width, height = rect.Height, lineSize = width * pixelSize;
            byte[] source = new byte[lineSize * height];
            for (int y = 0; y < height; y++)
            {
                byte* p = (byte*)image.ImageData + (long)(y + rect.Top) * image.Stride + rect.Left * pixelSize;
                for (int i = 0; i < lineSize; i++)
                    source[y * lineSize + i] = p[i];
            }
            double[] sums = new double[channels];
            for (int y = 0; y < height; y++)
            {
                byte* p = (byte*)image.ImageData + (long)(y + rect.Top) * image.Stride + rect.Left * pixelSize;
                for (int x = 0; x < width; x++, p += pixelSize)
                {
                    double weights = 0;
                    for (int c = 0; c < channels; c++)
                        sums[c] = 0;
                    for (int ky = 0; ky < size; ky++)
                    {
                        int sy = y + ky - radius;
                        if (sy < 0 || sy >= height)
                            continue;
                        for (int kx = 0; kx < size; kx++)
                        {
                            int sx = x + kx - radius;
                            if (sx < 0 || sx >= width)
                                continue;
                            double k = kernel[ky, kx];
                            weights += k;
                            int offset = sy * lineSize + sx * pixelSize;
                            for (int c = 0; c < channels; c++)
                                sums[c] += k * source[offset + c];
                        }
                    }
                    for (int c = 0; c < channels; c++)
                    {
                        double v = weights != 0 ? sums[c] / weights : sums[c];
                        p[c] = (byte)(v < 0 ? 0 : v > 255 ? 255 : (int)(v + 0.5));
                    }
                }
            }
        }
    }

    /// <summary>3x3 sharpening: five times the pixel less its four direct neighbours.</summary>
    public class Sharpen : Convolution
    {
        private static readonly double[,] _kernel = { { 0, -1, 0 }, { -1, 5, -1 }, { 0, -1, 0 } };

        protected override double[,] Kernel => _kernel;
    }

    /// <summary>Unsharp masking: twice the pixel less its Gaussian blur (sigma, size x size window).</summary>
    public class GaussianSharpen : Convolution
    {
        private readonly double[,] _kernel;

        public GaussianSharpen(double sigma, int size)
        {
            int radius = size / 2;
            _kernel = new double[size, size];
            double sum = 0;
            for (int y = 0; y < size; y++)
            {
                for (int x = 0; x < size; x++)
                {
                    double dx = x - radius, dy = y - radius;
                    double g = System.Math.Exp(-(dx * dx + dy * dy) / (2 * sigma * sigma));
                    _kernel[y, x] = -g;
                    sum += g;
                }
            }
            // centre weight 2*sum - g(0): the kernel then sums to the blur's weight, so the result is 2p - blur
            _kernel[radius, radius] += 2 * sum;
        }

        protected override double[,] Kernel => _kernel;
    }

    /// <summary>
    /// Morphological hit-and-miss on 8bpp binary images. The structuring element holds 1 (object,
    /// pixel non-zero), 0 (background) and -1 (any). Where it fits, HitAndMiss mode marks the pixel
    /// white and all others black; Thinning mode makes the pixel black and keeps the others.
    /// Cells that fall outside the image count as background.
    /// </summary>
    public class HitAndMiss : BaseInPlacePartialFilter
    {
        public enum Modes
        {
            HitAndMiss,
            Thinning
        }

        private readonly Dictionary<PixelFormat, PixelFormat> _formats = Same(PixelFormat.Format8bppIndexed);
        private readonly short[,] _se;
        private readonly Modes _mode;

        public HitAndMiss(short[,] se)
            : this(se, Modes.HitAndMiss)
        {
        }

        public HitAndMiss(short[,] se, Modes mode)
        {
            _se = se;
            _mode = mode;
        }

        public override Dictionary<PixelFormat, PixelFormat> FormatTranslations => _formats;

        protected override unsafe void ProcessFilter(UnmanagedImage image, Rectangle rect)
        {
            int size = _se.GetLength(0), radius = size / 2;
            int width = rect.Width, height = rect.Height;
            byte[] source = new byte[width * height];
            for (int y = 0; y < height; y++)
            {
                byte* p = (byte*)image.ImageData + (long)(y + rect.Top) * image.Stride + rect.Left;
                for (int x = 0; x < width; x++)
                    source[y * width + x] = p[x];
            }
            for (int y = 0; y < height; y++)
            {
                byte* p = (byte*)image.ImageData + (long)(y + rect.Top) * image.Stride + rect.Left;
                for (int x = 0; x < width; x++)
                {
                    bool fits = true;
                    for (int ky = 0; ky < size && fits; ky++)
                    {
                        for (int kx = 0; kx < size; kx++)
                        {
                            short e = _se[ky, kx];
                            if (e == -1)
                                continue;
                            int sy = y + ky - radius, sx = x + kx - radius;
                            bool isObject = sy >= 0 && sy < height && sx >= 0 && sx < width && source[sy * width + sx] != 0;
                            if (isObject != (e == 1))
                            {
                                fits = false;
                                break;
                            }
                        }
                    }
                    if (_mode == Modes.HitAndMiss)
                        p[x] = (byte)(fits ? 255 : 0);
                    else if (fits)
                        p[x] = 0;
                }
            }
        }
    }
}
