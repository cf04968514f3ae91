using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace RenneVo.TesseractWrapper.Managed.Pix
{
    /// <summary>
    /// Owns one Leptonica PIX. Operations that make a new image return a new Pix and leave this
    /// one as it was; ScaleResolution and ClearRect change it in place.
    /// </summary>
    public class Pix : IDisposable
    {
        internal const string LeptDll = "liblept.so.5";
        private const int IFF_PNG = 3;
        private IntPtr _handle;

        public Pix(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                throw new TesseractException("Leptonica returned no image");
            _handle = handle;
        }

        public IntPtr Handle
        {
            get { return _handle; }
        }

        public int Width
        {
            get { return pixGetWidth(_handle); }
        }

        public int Height
        {
            get { return pixGetHeight(_handle); }
        }

        public int Depth
        {
            get { return pixGetDepth(_handle); }
        }

        public void ClearRect(Rectangle rect)
        {
            IntPtr box = boxCreate(rect.X, rect.Y, rect.Width, rect.Height);
            if (box == IntPtr.Zero)
                return;
            pixClearInRect(_handle, box);
            boxDestroy(ref box);
        }

        public void Save(string fileName)
        {
            pixWrite(fileName, _handle, IFF_PNG);
        }

        /// <summary>
        /// Weights of 0 use Leptonica's default luminance weights.
        /// </summary>
        public Pix ConvertRGBToGray(float rwt, float gwt, float bwt)
        {
            if (Depth != 32)
                return new Pix(pixConvertTo8(_handle, 0));
            return new Pix(pixConvertRGBToGray(_handle, rwt, gwt, bwt));
        }

        public Pix ScaleGray(float scale)
        {
            return new Pix(pixScaleGrayLI(_handle, scale, scale));
        }

        public Pix UnsharpMaskingGray(int halfWidth, float fract)
        {
            return new Pix(pixUnsharpMaskingGray(_handle, halfWidth, fract));
        }

        public Pix Threshold(int threshold)
        {
            return new Pix(pixThresholdToBinary(_handle, threshold));
        }

        /// <summary>
        /// Binary copy of this image made with Otsu's threshold.
        /// </summary>
        public Pix OtsuAdaptiveThreshold()
        {
            IntPtr binary;
            pixOtsuAdaptiveThreshold(_handle, Math.Max(16, Width), Math.Max(16, Height), 0, 0, 0.1f, IntPtr.Zero, out binary);
            return new Pix(binary);
        }

        public void ScaleResolution(float scale)
        {
            pixScaleResolution(_handle, scale, scale);
        }

        public Pix Invert()
        {
            return new Pix(pixInvert(IntPtr.Zero, _handle));
        }

        public Bitmap ToBitmap()
        {
            return PixConverter.ToBitmap(this);
        }

        public void Dispose()
        {
            if (_handle != IntPtr.Zero)
                pixDestroy(ref _handle);
            GC.SuppressFinalize(this);
        }

        ~Pix()
        {
            if (_handle != IntPtr.Zero)
                pixDestroy(ref _handle);
        }

        [DllImport(LeptDll)] private static extern int pixGetWidth(IntPtr pix);
        [DllImport(LeptDll)] private static extern int pixGetHeight(IntPtr pix);
        [DllImport(LeptDll)] private static extern int pixGetDepth(IntPtr pix);
        [DllImport(LeptDll)] internal static extern void pixDestroy(ref IntPtr pix);
        [DllImport(LeptDll)] private static extern IntPtr boxCreate(int x, int y, int w, int h);
        [DllImport(LeptDll)] private static extern void boxDestroy(ref IntPtr box);
        [DllImport(LeptDll)] private static extern int pixClearInRect(IntPtr pix, IntPtr box);
        [DllImport(LeptDll)] private static extern int pixWrite(string filename, IntPtr pix, int format);
        [DllImport(LeptDll)] private static extern IntPtr pixConvertRGBToGray(IntPtr pix, float rwt, float gwt, float bwt);
        [DllImport(LeptDll)] private static extern IntPtr pixConvertTo8(IntPtr pix, int cmapflag);
        [DllImport(LeptDll)] private static extern IntPtr pixScaleGrayLI(IntPtr pix, float scalex, float scaley);
        [DllImport(LeptDll)] private static extern IntPtr pixUnsharpMaskingGray(IntPtr pix, int halfwidth, float fract);
        [DllImport(LeptDll)] private static extern IntPtr pixThresholdToBinary(IntPtr pix, int thresh);
        [DllImport(LeptDll)] private static extern int pixOtsuAdaptiveThreshold(IntPtr pix, int sx, int sy, int smoothx, int smoothy, float scorefract, IntPtr ppixth, out IntPtr ppixd);
        [DllImport(LeptDll)] private static extern int pixScaleResolution(IntPtr pix, float xscale, float yscale);
        [DllImport(LeptDll)] private static extern IntPtr pixInvert(IntPtr pixd, IntPtr pixs);
    }
}
