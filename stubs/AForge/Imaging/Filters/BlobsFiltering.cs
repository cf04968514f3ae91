// Stand-in for AForge.Imaging.Filters.BlobsFiltering: removes (paints black) the blobs that are too big.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace AForge.Imaging.Filters
{
    /// <summary>
    /// A blob wider than MaxWidth or higher than MaxHeight is removed; with CoupledSizeFiltering it
    /// is removed only when it is both wider and higher.
    /// </summary>
    public class BlobsFiltering : BaseInPlacePartialFilter
    {
        private readonly Dictionary<PixelFormat, PixelFormat> _formats = Same(ImageTools.AllFormats);

        public bool CoupledSizeFiltering { get; set; }
        public int MaxWidth { get; set; } = int.MaxValue;
        public int MaxHeight { get; set; } = int.MaxValue;

        public override Dictionary<PixelFormat, PixelFormat> FormatTranslations => _formats;

        protected override unsafe void ProcessFilter(UnmanagedImage image, Rectangle rect)
        {
            var counter = new BlobCounter(image);
            int pixelSize = ImageTools.PixelSize(image.PixelFormat);
            int channels = pixelSize == 4 ? 3 : pixelSize;
            foreach (Blob blob in counter.GetObjectsInformation())
            {
                Rectangle r = blob.Rectangle;
                bool tooWide = r.Width > MaxWidth, tooHigh = r.Height > MaxHeight;
                if (CoupledSizeFiltering ? !(tooWide && tooHigh) : !(tooWide || tooHigh))
                    continue;
                for (int y = r.Top; y < r.Bottom; y++)
                {
                    byte* p = (byte*)image.ImageData + (long)y * image.Stride;
                    for (int x = r.Left; x < r.Right; x++)
                    {
                        if (!counter.IsLabel(x, y, blob.ID))
                            continue;
                        for (int c = 0; c < channels; c++)
                            p[x * pixelSize + c] = 0;
                    }
                }
            }
        }
    }
}
