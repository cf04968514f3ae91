// Stand-in helpers for the AForge.NET imaging stand-in: pixel sizes, bitmap locking and copying (internal only).
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace AForge.Imaging
{
    internal static unsafe class ImageTools
    {
        /// <summary>Bytes per pixel of the formats the stand-in handles (8bpp is grayscale).</summary>
        public static int PixelSize(PixelFormat format)
        {
            switch (format)
            {
                case PixelFormat.Format8bppIndexed:
                    return 1;
                case PixelFormat.Format24bppRgb:
                    return 3;
                case PixelFormat.Format32bppRgb:
                case PixelFormat.Format32bppArgb:
                case PixelFormat.Format32bppPArgb:
                    return 4;
                default:
                    throw new ArgumentException("Unsupported pixel format of the source image: " + format);
            }
        }

        public static void CheckFormat(PixelFormat format, params PixelFormat[] supported)
        {
            if (Array.IndexOf(supported, format) < 0)
                throw new ArgumentException("Unsupported pixel format of the source image: " + format);
        }

        public static readonly PixelFormat[] ColorFormats =
        {
            PixelFormat.Format24bppRgb, PixelFormat.Format32bppRgb, PixelFormat.Format32bppArgb, PixelFormat.Format32bppPArgb
        };

        public static readonly PixelFormat[] AllFormats =
        {
            PixelFormat.Format8bppIndexed, PixelFormat.Format24bppRgb, PixelFormat.Format32bppRgb,
            PixelFormat.Format32bppArgb, PixelFormat.Format32bppPArgb
        };

        /// <summary>A new bitmap; 8bpp ones get a grayscale palette.</summary>
        public static Bitmap NewBitmap(int width, int height, PixelFormat format)
        {
            Bitmap bitmap = new Bitmap(width, height, format);
            if (format == PixelFormat.Format8bppIndexed)
            {
                ColorPalette palette = bitmap.Palette;
                for (int i = 0; i < 256 && i < palette.Entries.Length; i++)
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                bitmap.Palette = palette;
            }
            return bitmap;
        }

        public static BitmapData Lock(Bitmap bitmap, ImageLockMode mode)
        {
            return bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), mode, bitmap.PixelFormat);
        }

        /// <summary>A new bitmap with the resolution of the source it is made from (when it has one).</summary>
        public static Bitmap NewBitmap(int width, int height, PixelFormat format, Bitmap source)
        {
            Bitmap bitmap = NewBitmap(width, height, format);
            if (source.HorizontalResolution > 0 && source.VerticalResolution > 0)
                bitmap.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            return bitmap;
        }

        /// <summary>A copy of the bitmap with the same format (and palette).</summary>
        public static Bitmap Copy(Bitmap source)
        {
            Bitmap copy = NewBitmap(source.Width, source.Height, source.PixelFormat, source);
            if (source.PixelFormat == PixelFormat.Format8bppIndexed)
                copy.Palette = source.Palette;
            BitmapData src = Lock(source, ImageLockMode.ReadOnly);
            BitmapData dst = Lock(copy, ImageLockMode.WriteOnly);
            try
            {
                CopyRows(new UnmanagedImage(src), new UnmanagedImage(dst));
            }
            finally
            {
                source.UnlockBits(src);
                copy.UnlockBits(dst);
            }
            return copy;
        }

        public static void CopyRows(UnmanagedImage source, UnmanagedImage destination)
        {
            int lineSize = System.Math.Min(source.Width * PixelSize(source.PixelFormat), System.Math.Abs(destination.Stride));
            for (int y = 0; y < source.Height; y++)
            {
                byte* s = (byte*)source.ImageData + (long)y * source.Stride;
                byte* d = (byte*)destination.ImageData + (long)y * destination.Stride;
                Buffer.MemoryCopy(s, d, lineSize, lineSize);
            }
        }

        public static void Zero(IntPtr data, int count)
        {
            byte* p = (byte*)data;
            for (int i = 0; i < count; i++)
                p[i] = 0;
        }

        /// <summary>
        /// The image as a managed array with one value per pixel and channel (1 for grayscale, 3 in
        /// R, G, B order for colour; alpha dropped).
        /// </summary>
        public static byte[] ReadChannels(Bitmap bitmap, out int channels)
        {
            int pixelSize = PixelSize(bitmap.PixelFormat);
            channels = pixelSize == 1 ? 1 : 3;
            int width = bitmap.Width, height = bitmap.Height;
            byte[] values = new byte[width * height * channels];
            BitmapData data = Lock(bitmap, ImageLockMode.ReadOnly);
            try
            {
                int i = 0;
                for (int y = 0; y < height; y++)
                {
                    byte* p = (byte*)data.Scan0 + (long)y * data.Stride;
                    for (int x = 0; x < width; x++, p += pixelSize)
                    {
                        if (channels == 1)
                        {
                            values[i++] = p[0];
                        }
                        else
                        {
                            values[i++] = p[2];
                            values[i++] = p[1];
                            values[i++] = p[0];
                        }
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return values;
        }
    }
}
