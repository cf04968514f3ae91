using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace RenneVo.TesseractWrapper.Managed.Pix
{
    /// <summary>
    /// Moves images between System.Drawing and Leptonica through an in-memory PNG, so pixels keep
    /// how they look (black stays black) whatever the bit depth.
    /// </summary>
    public static class PixConverter
    {
        private const int IFF_PNG = 3;

        public static Pix ToPix(Bitmap bmp)
        {
            if (bmp == null)
                return null;
            using (var stream = new MemoryStream())
            {
                bmp.Save(stream, ImageFormat.Png);
                byte[] data = stream.ToArray();
                return new Pix(pixReadMem(data, (UIntPtr)data.Length));
            }
        }

        public static Bitmap ToBitmap(Pix pix)
        {
            if (pix == null)
                return null;
            IntPtr data;
            UIntPtr size;
            if (pixWriteMem(out data, out size, pix.Handle, IFF_PNG) != 0 || data == IntPtr.Zero)
                throw new TesseractException("Can not convert the image");
            try
            {
                byte[] bytes = new byte[(int)size];
                Marshal.Copy(data, bytes, 0, bytes.Length);
                using (var stream = new MemoryStream(bytes))
                using (var png = new Bitmap(stream))
                {
                    // A copy detached from the stream; indexed images keep their format.
                    return png.Clone(new Rectangle(0, 0, png.Width, png.Height), png.PixelFormat);
                }
            }
            finally
            {
                lept_free(data);
            }
        }

        [DllImport(Pix.LeptDll)] private static extern IntPtr pixReadMem(byte[] data, UIntPtr size);
        [DllImport(Pix.LeptDll)] private static extern int pixWriteMem(out IntPtr data, out UIntPtr size, IntPtr pix, int format);
        [DllImport(Pix.LeptDll)] private static extern void lept_free(IntPtr ptr);
    }
}
