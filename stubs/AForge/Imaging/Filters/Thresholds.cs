// Stand-in for the AForge.NET binarization filters (AForge.Imaging.Filters): Threshold, OtsuThreshold and
// BradleyLocalThresholding, on 8bpp grayscale images.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace AForge.Imaging.Filters
{
    /// <summary>Pixels at or above the threshold become white (255), the others black (0).</summary>
    public class Threshold : BaseInPlacePartialFilter
    {
        private readonly Dictionary<PixelFormat, PixelFormat> _formats = Same(PixelFormat.Format8bppIndexed);

        protected int threshold;

        public Threshold(int threshold)
        {
            this.threshold = threshold;
        }

        public override Dictionary<PixelFormat, PixelFormat> FormatTranslations => _formats;

        protected override unsafe void ProcessFilter(UnmanagedImage image, Rectangle rect)
        {
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                byte* p = (byte*)image.ImageData + (long)y * image.Stride + rect.Left;
                for (int x = rect.Left; x < rect.Right; x++, p++)
                    *p = (byte)(*p >= threshold ? 255 : 0);
            }
        }
    }

    /// <summary>
    /// Threshold chosen from the image's histogram: the level that best splits it into two classes
    /// (largest between-class variance); pixels above it become white.
    /// </summary>
    public class OtsuThreshold : Threshold
    {
        public OtsuThreshold()
            : base(128)
        {
        }

        protected override unsafe void ProcessFilter(UnmanagedImage image, Rectangle rect)
        {
            long[] histogram = new long[256];
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                byte* p = (byte*)image.ImageData + (long)y * image.Stride + rect.Left;
                for (int x = rect.Left; x < rect.Right; x++, p++)
                    histogram[*p]++;
            }
            long total = (long)rect.Width * rect.Height;
            double sumAll = 0;
            for (int i = 0; i < 256; i++)
                sumAll += i * (double)histogram[i];

            double bestVariance = -1, sumLow = 0;
            long countLow = 0;
            int best = 0;
            for (int t = 0; t < 256; t++)
            {
                countLow += histogram[t];
                sumLow += t * (double)histogram[t];
                long countHigh = total - countLow;
                if (countLow == 0 || countHigh == 0)
                    continue;
                double meanLow = sumLow / countLow;
                double meanHigh = (sumAll - sumLow) / countHigh;
                double variance = (double)countLow * countHigh * (meanLow - meanHigh) * (meanLow - meanHigh);
                if (variance > bestVariance)
                {
                    bestVariance = variance;
                    best = t;
                }
            }
            threshold = best + 1;
            base.ProcessFilter(image, rect);
        }
    }

    /// <summary>
    /// Local (adaptive) threshold: a pixel becomes black when it is darker than the mean of the
    /// square window around it by more than the brightness difference limit, white otherwise.
    /// </summary>
    public class BradleyLocalThresholding : BaseInPlacePartialFilter
    {
        private const int WindowSize = 41;
        private const float PixelBrightnessDifferenceLimit = 0.15f;
        private readonly Dictionary<PixelFormat, PixelFormat> _formats = Same(PixelFormat.Format8bppIndexed);

        public override Dictionary<PixelFormat, PixelFormat> FormatTranslations => _formats;

        protected override unsafe void ProcessFilter(UnmanagedImage image, Rectangle rect)
        {
            int width = rect.Width, height = rect.Height;
            // integral image with one extra row and column of zeros
            long[,] integral = new long[height + 1, width + 1];
            for (int y = 0; y < height; y++)
            {
                byte* p = (byte*)image.ImageData + (long)(y + rect.Top) * image.Stride + rect.Left;
                long rowSum = 0;
                for (int x = 0; x < width; x++)
                {
                    rowSum += p[x];
                    integral[y + 1, x + 1] = integral[y, x + 1] + rowSum;
                }
            }
            int half = WindowSize / 2;
            for (int y = 0; y < height; y++)
            {
                int y1 = System.Math.Max(0, y - half), y2 = System.Math.Min(height - 1, y + half);
                byte* p = (byte*)image.ImageData + (long)(y + rect.Top) * image.Stride + rect.Left;
                for (int x = 0; x < width; x++)
                {
                    int x1 = System.Math.Max(0, x - half), x2 = System.Math.Min(width - 1, x + half);
                    long sum = integral[y2 + 1, x2 + 1] - integral[y1, x2 + 1] - integral[y2 + 1, x1] + integral[y1, x1];
                    double mean = (double)sum / ((y2 - y1 + 1) * (x2 - x1 + 1));
                    p[x] = (byte)(p[x] < mean * (1 - PixelBrightnessDifferenceLimit) ? 0 : 255);
                }
            }
        }
    }
}
