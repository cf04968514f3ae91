// Stand-in for AForge.Imaging.UnmanagedImage and RGB: image data outside the managed heap, and a colour triple.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AForge.Imaging
{
    /// <summary>
    /// Pixel data in unmanaged memory: either a locked bitmap's data (not owned) or a buffer of its
    /// own (owned, freed on Dispose).
    /// </summary>
    public class UnmanagedImage : IDisposable
    {
        private bool _owned;

        public IntPtr ImageData { get; private set; }
        public int Width { get; }
        public int Height { get; }
        public int Stride { get; }
        public PixelFormat PixelFormat { get; }

        internal UnmanagedImage(IntPtr imageData, int width, int height, int stride, PixelFormat pixelFormat)
        {
            ImageData = imageData;
            Width = width;
            Height = height;
            Stride = stride;
            PixelFormat = pixelFormat;
        }

        internal UnmanagedImage(BitmapData data)
            : this(data.Scan0, data.Width, data.Height, data.Stride, data.PixelFormat)
        {
        }

        /// <summary>A new zeroed (black) image that owns its memory.</summary>
        internal static UnmanagedImage Create(int width, int height, PixelFormat pixelFormat)
        {
            int stride = (width * ImageTools.PixelSize(pixelFormat) + 3) & ~3;
            IntPtr data = Marshal.AllocHGlobal(stride * height);
            ImageTools.Zero(data, stride * height);
            return new UnmanagedImage(data, width, height, stride, pixelFormat) { _owned = true };
        }

        /// <summary>Copies the data into a new bitmap of the same format.</summary>
        public Bitmap ToManagedImage()
        {
            Bitmap bitmap = ImageTools.NewBitmap(Width, Height, PixelFormat);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, PixelFormat);
            try
            {
                ImageTools.CopyRows(this, new UnmanagedImage(data));
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }

        public void Dispose()
        {
            if (_owned && ImageData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(ImageData);
                ImageData = IntPtr.Zero;
            }
        }
    }

    /// <summary>A red, green and blue colour value.</summary>
    public class RGB
    {
        public byte Red;
        public byte Green;
        public byte Blue;

        public RGB(byte red, byte green, byte blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public RGB(Color color)
            : this(color.R, color.G, color.B)
        {
        }
    }
}
