// Stand-in for AForge.Imaging.Filters.ResizeBilinear: resizes an image with bilinear interpolation.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace AForge.Imaging.Filters
{
    public class ResizeBilinear : BaseFilter
    {
        private readonly int _newWidth, _newHeight;
        private readonly Dictionary<PixelFormat, PixelFormat> _formats = BaseInPlacePartialFilter.Same(ImageTools.AllFormats);

        public ResizeBilinear(int newWidth, int newHeight)
        {
            _newWidth = newWidth;
            _newHeight = newHeight;
        }

        public override Dictionary<PixelFormat, PixelFormat> FormatTranslations => _formats;

        protected override Size CalculateNewImageSize(UnmanagedImage source)
        {
            return new Size(_newWidth, _newHeight);
        }

        protected override unsafe void ProcessFilter(UnmanagedImage source, UnmanagedImage destination)
        {
            int pixelSize = ImageTools.PixelSize(source.PixelFormat);
            double xFactor = (double)source.Width / destination.Width;
            double yFactor = (double)source.Height / destination.Height;
            int maxX = source.Width - 1, maxY = source.Height - 1;
            for (int y = 0; y < destination.Height; y++)
            {
                // sample at pixel centres
                double oy = System.Math.Max(0, (y + 0.5) * yFactor - 0.5);
                int y1 = System.Math.Min((int)oy, maxY), y2 = System.Math.Min(y1 + 1, maxY);
                double dy = oy - y1;
                byte* row1 = (byte*)source.ImageData + (long)y1 * source.Stride;
                byte* row2 = (byte*)source.ImageData + (long)y2 * source.Stride;
                byte* d = (byte*)destination.ImageData + (long)y * destination.Stride;
                for (int x = 0; x < destination.Width; x++)
                {
                    double ox = System.Math.Max(0, (x + 0.5) * xFactor - 0.5);
                    int x1 = System.Math.Min((int)ox, maxX), x2 = System.Math.Min(x1 + 1, maxX);
                    double dx = ox - x1;
                    for (int c = 0; c < pixelSize; c++)
                    {
                        double top = row1[x1 * pixelSize + c] * (1 - dx) + row1[x2 * pixelSize + c] * dx;
                        double bottom = row2[x1 * pixelSize + c] * (1 - dx) + row2[x2 * pixelSize + c] * dx;
                        d[x * pixelSize + c] = (byte)(top * (1 - dy) + bottom * dy + 0.5);
                    }
                }
            }
        }
    }
}
