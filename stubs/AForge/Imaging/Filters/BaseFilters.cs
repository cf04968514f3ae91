// Stand-in for the AForge.NET filter framework (AForge.Imaging.Filters): the filter interface, the base classes of
// filters that make a new image and of filters that change an image in place, and the filter iterator.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace AForge.Imaging.Filters
{
    /// <summary>A filter that returns a new image and leaves the source as it is.</summary>
    public interface IFilter
    {
        Bitmap Apply(Bitmap image);
    }

    /// <summary>A filter that writes its result into a new image, possibly of another format or size.</summary>
    public abstract class BaseFilter : IFilter
    {
        /// <summary>Source format to destination format; formats not listed are refused.</summary>
        public abstract Dictionary<PixelFormat, PixelFormat> FormatTranslations { get; }

        public Bitmap Apply(Bitmap image)
        {
            if (!FormatTranslations.TryGetValue(image.PixelFormat, out PixelFormat dstFormat))
                throw new System.ArgumentException("Unsupported pixel format of the source image: " + image.PixelFormat);
            BitmapData srcData = ImageTools.Lock(image, ImageLockMode.ReadOnly);
            try
            {
                UnmanagedImage source = new UnmanagedImage(srcData);
                Size size = CalculateNewImageSize(source);
                Bitmap result = ImageTools.NewBitmap(size.Width, size.Height, dstFormat, image);
                BitmapData dstData = ImageTools.Lock(result, ImageLockMode.ReadWrite);
                try
                {
                    ProcessFilter(source, new UnmanagedImage(dstData));
                }
                finally
                {
                    result.UnlockBits(dstData);
                }
                return result;
            }
            finally
            {
                image.UnlockBits(srcData);
            }
        }

        protected virtual Size CalculateNewImageSize(UnmanagedImage source)
        {
            return new Size(source.Width, source.Height);
        }

        protected abstract void ProcessFilter(UnmanagedImage source, UnmanagedImage destination);
    }

    /// <summary>
    /// A filter that changes a rectangle of an image in place; Apply runs it on a copy.
    /// </summary>
    public abstract class BaseInPlacePartialFilter : IFilter
    {
        /// <summary>Supported formats (each maps to itself, as the image keeps its format).</summary>
        public abstract Dictionary<PixelFormat, PixelFormat> FormatTranslations { get; }

        public Bitmap Apply(Bitmap image)
        {
            Bitmap copy = ImageTools.Copy(image);
            ApplyInPlace(copy);
            return copy;
        }

        public void ApplyInPlace(Bitmap image)
        {
            if (!FormatTranslations.ContainsKey(image.PixelFormat))
                throw new System.ArgumentException("Unsupported pixel format of the source image: " + image.PixelFormat);
            BitmapData data = ImageTools.Lock(image, ImageLockMode.ReadWrite);
            try
            {
                ProcessFilter(new UnmanagedImage(data), new Rectangle(0, 0, image.Width, image.Height));
            }
            finally
            {
                image.UnlockBits(data);
            }
        }

        protected abstract void ProcessFilter(UnmanagedImage image, Rectangle rect);

        internal static Dictionary<PixelFormat, PixelFormat> Same(params PixelFormat[] formats)
        {
            var translations = new Dictionary<PixelFormat, PixelFormat>();
            foreach (PixelFormat format in formats)
                translations[format] = format;
            return translations;
        }
    }

    /// <summary>Applies a filter the given number of times, each run on the previous result.</summary>
    public class FilterIterator : IFilter
    {
        private readonly IFilter _baseFilter;
        private readonly int _iterations;

        public FilterIterator(IFilter baseFilter, int iterations)
        {
            _baseFilter = baseFilter;
            _iterations = iterations;
        }

        public Bitmap Apply(Bitmap image)
        {
            Bitmap result = _baseFilter.Apply(image);
            for (int i = 1; i < _iterations; i++)
            {
                Bitmap next = _baseFilter.Apply(result);
                result.Dispose();
                result = next;
            }
            return result;
        }
    }
}
