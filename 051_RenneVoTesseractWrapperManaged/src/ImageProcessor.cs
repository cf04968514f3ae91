/*
 * Grabs screen regions and prepares bitmaps for text recognition. CaptureScreen copies a screen
 * rectangle through GDI calls and can switch ClearType off for the grab. The static AForge.Imaging
 * filters then quantize colors, keep chosen color ranges, convert to grayscale, threshold, scale,
 * and find or regroup blobs. Many methods take a Bitmap and return one, but several modify or
 * dispose the bitmap they receive, so callers must continue with the returned instance. The blob
 * helpers work on bounding rectangles: GetUnion merges rectangles that touch or lie within
 * DISTANCE pixels through IsNearBy, and UniformBlobs uses the merged set to lift rectangles on one
 * text line to a shared top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using AForge.Imaging.Filters;
using AForge.Imaging.ColorReduction;
using AForge.Imaging;
using RenneVo.TesseractWrapper.Managed.Pix;
using System.Threading;
using AForge;
using M = AForge.Math;
using RenneVo.SCARCommon;
using System.Drawing.Imaging;
using AForge.Math.Geometry;
namespace RenneVo.TesseractWrapper.Managed
{
    /// <summary>
    /// This class purpose to process bitmap image
    /// </summary>
    public class ImageProcessor
    {
        /// <summary>
        /// Caches the OS check so IsVistaOrLater reads Environment.OSVersion only on first use;
        /// null means not yet computed.
        /// </summary>
        private static bool? _isVistaOrLater = null;
        /// <summary>
        /// Largest gap in pixels, inclusive, at which IsNearBy still treats two rectangles as
        /// neighbors; a right edge at 10 and a left edge at 25 give a gap of 15, which counts as
        /// near.
        /// </summary>
        private const int DISTANCE = 15;
        /// <summary>
        /// Prefix joined directly with the file name in SaveImageToLocal, so it has to end with a
        /// path separator.
        /// </summary>
        private const string SAVE_DEBUG_FOLDER = @"C:\temp\";
        /// <summary>
        /// Milliseconds CaptureScreen sleeps after switching ClearType off or back on, giving the
        /// invalidated windows time to repaint.
        /// </summary>
        private static int _snapDelay = 500;

        /// <summary>
        /// Orders rectangles by X only, left to right; rectangles with equal X compare as equal, so
        /// List.Sort may leave them in any order among themselves.
        /// </summary>
        public class CompareRectangle : IComparer<Rectangle>
        {
            public int Compare(Rectangle r1, Rectangle r2)
            {
                if (r1.X < r2.X)
                {
                    return -1;
                }
                if (r1.X > r2.X)
                {
                    return 1;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Computed once from the OS major version; CaptureScreen touches ClearType only when this
        /// is true.
        /// </summary>
        public static bool IsVistaOrLater
        {
            get
            {
                if (_isVistaOrLater == null)
                {
                    if (Environment.OSVersion.Version.Major >= 6 && Environment.OSVersion.Version.Minor >= 0)
                        _isVistaOrLater = true;
                    else
                        _isVistaOrLater = false;
                }
                return _isVistaOrLater.Value;
            }
        }

        /// <summary>
        /// Static, so a new value applies to every later capture from any caller.
        /// </summary>
        public static int SnapDelay
        {
            get { return _snapDelay; }
            set { _snapDelay = value; }
        }

        public static bool IsSetSmoothTextManually = false;

        /// <summary>
        /// Queries SystemParametersInfo with SPI_GETCLEARTYPE on every read; a nonzero value in v
        /// means ClearType is on.
        /// </summary>
        public static bool IsSmoothOn
        {
            get
            {
                int v = 0;
                WindowWrapper.SystemParametersInfo(SPI.SPI_GETCLEARTYPE, 0, ref v, SPIF.None);
                return (v > 0);
            }
        }

        /// <summary>
        /// Shared by all CaptureScreen calls so that one call's switch-off, grab and restore cannot
        /// interleave with another's.
        /// </summary>
        private static object lockScreenCapture = new object();
        /// <summary>
        /// Copies the given screen rectangle into a new Bitmap, returning null for a zero width or
        /// height or when GDI+ reports out of memory. With isTurnOffSmoothText set, ClearType is
        /// turned off around the grab and turned back on afterwards only if it was on before, which
        /// costs two SnapDelay waits.
        /// </summary>
        public static Bitmap CaptureScreen(Rectangle screenCoord, bool isTurnOffSmoothText = false)
        {
            lock (lockScreenCapture)
            {
                if (screenCoord.Width == 0 || screenCoord.Height == 0)
                    return null;
                int saveA = 0;
                if (isTurnOffSmoothText && IsVistaOrLater)
                {

                    // saveA keeps the original ClearType state; it stays 0 when no switch is
                    // requested, which also blocks the later restore.
                    WindowWrapper.SystemParametersInfo(SPI.SPI_GETCLEARTYPE, 0, ref saveA, SPIF.None);
                    if (saveA > 0)
                    {
                        int a = 0;
                        // Passing 0 turns ClearType off; invalidating the capture rectangle with a
                        // null window handle makes all windows repaint with the new setting during
                        // the sleep.
                        WindowWrapper.SystemParametersInfo(SPI.SPI_SETCLEARTYPE, (uint)a, ref a, SPIF.None);
                        NativeRectangle rc = new NativeRectangle();
                        rc.Bottom = screenCoord.Bottom;
                        rc.Left = screenCoord.Left;
                        rc.Right = screenCoord.Right;
                        rc.Top = screenCoord.Top;
                        WindowWrapper.InvalidateRect(IntPtr.Zero, ref rc, false);
                        Thread.Sleep(_snapDelay);
                    }
                }

                IntPtr scrNull = IntPtr.Zero;
                // GetWindowDC with a null handle gives a device context for the whole screen, so
                // screenCoord is read in screen coordinates.
                IntPtr srcDC = WindowWrapper.GetWindowDC(scrNull);
                IntPtr destDC = WindowWrapper.CreateCompatibleDC(srcDC);
                // The compatible bitmap has exactly the capture size, and BitBlt copies from
                // screenCoord.X, screenCoord.Y into its origin.
                IntPtr destBitmap = WindowWrapper.CreateCompatibleBitmap(srcDC, screenCoord.Width, screenCoord.Height);

                try
                {
                    // The previously selected object is kept so it can be selected back before
                    // destBitmap is deleted; GDI does not delete a bitmap still selected into a
                    // DC.
                    IntPtr save = WindowWrapper.SelectObject(destDC, destBitmap);
                    // CAPTUREBLT includes layered windows in the copy, and SRCCOPY takes source
                    // pixels as they are.
                    WindowWrapper.BitBlt(destDC, 0, 0, screenCoord.Width, screenCoord.Height, srcDC, screenCoord.X, screenCoord.Y, TernaryRasterOperations.CAPTUREBLT | TernaryRasterOperations.SRCCOPY);
                    Bitmap retBitMap = null;
                    if (destBitmap != IntPtr.Zero)
                        retBitMap = Image.FromHbitmap(destBitmap);
                    WindowWrapper.SelectObject(destDC, save);
                    SaveDebugImage(retBitMap, "ScreenShot");
                    // Restores ClearType only when it was on before the grab (saveA > 0), then
                    // repaints and waits again before returning.
                    if (isTurnOffSmoothText && IsVistaOrLater && saveA > 0)
                    {
                        int v = 0;
                        WindowWrapper.SystemParametersInfo(SPI.SPI_SETCLEARTYPE, 1, ref v, SPIF.None);
                        NativeRectangle rc = new NativeRectangle();
                        rc.Bottom = screenCoord.Bottom;
                        rc.Left = screenCoord.Left;
                        rc.Right = screenCoord.Right;
                        rc.Top = screenCoord.Top;
                        WindowWrapper.InvalidateRect(IntPtr.Zero, ref rc, false);
                        Thread.Sleep(_snapDelay);
                    }
                    return retBitMap;
                }
                catch (OutOfMemoryException)
                {
                    // GDI+ reports many allocation and parameter failures as OutOfMemoryException;
                    // the caller then gets null, as with an empty rectangle.
                    return null;
                }
                finally
                {
                    // Frees the three GDI handles in reverse order of creation on every path,
                    // including the null result.
                    WindowWrapper.DeleteObject(destBitmap);
                    WindowWrapper.DeleteDC(destDC);
                    WindowWrapper.ReleaseDC(scrNull, srcDC);

                }
            }
        }

        /// <summary>
        /// Hands the bitmap to PixConverter.ToPix after cloning it to 24bpp RGB; null input gives
        /// null.
        /// </summary>
        public static Pix.Pix ConvertBitmapToPix(Bitmap bmp)
        {
            if (bmp == null)
                return null;
            if (bmp.PixelFormat != PixelFormat.Format24bppRgb || bmp.PixelFormat != PixelFormat.Format32bppRgb)
            {
                bmp = bmp.Clone(new Rectangle(0, 0, bmp.Width, bmp.Height), PixelFormat.Format24bppRgb);
            }
            Pix.Pix pix = PixConverter.ToPix(bmp);
            return pix;
        }

        /// <summary>
        /// Reverse of ConvertBitmapToPix through PixConverter.ToBitmap; null input gives null.
        /// </summary>
        public static Bitmap ConvertPixToBitmap(Pix.Pix pix)
        {
            if (pix == null)
                return null;
            return PixConverter.ToBitmap(pix);
        }

        /// <summary>
        /// Reduces the image to at most 16 colors with median-cut quantization. ScaleImage at scale
        /// 1 then redraws the result into a new non-indexed bitmap at 300 dpi and disposes the
        /// quantized one. The input image is not disposed.
        /// </summary>
        public static Bitmap ConvertTo16bpp(Bitmap image)
        {
            ColorImageQuantizer ciq = new ColorImageQuantizer(new MedianCutQuantizer());
            ciq.CalculatePalette(image, 16);
            Bitmap bmp = ciq.ReduceColors(image, 16);
            SaveDebugImage(bmp, "ConvertTo16bpp");
            return ScaleImage(bmp, 1);
        }

        /// <summary>
        /// Collects up to numOfColor distinct pixel colors, scanning column by column. Once the set
        /// is full, a new color ends only the current column; later columns are still scanned but
        /// add nothing. With numOfColor 2 and columns holding red, white, then blue, the result is
        /// red and white. A null image gives null.
        /// </summary>
        public static Color[] GetColors(Bitmap img, int numOfColor)
        {
            if (img == null)
                return null;
            Dictionary<Color, Color> dic = new Dictionary<Color, Color>();
            for (int i = 0; i < img.Width; i++)
            {
                for (int j = 0; j < img.Height; j++)
                {
                    Color color = img.GetPixel(i, j);
                    if (!dic.ContainsKey(color))
                    {
                        if (dic.Count >= numOfColor)
                        {
                            break;
                        }
                        else
                            dic.Add(color, color);
                    }
                }
            }
            Color[] colors = dic.Select(x => x.Value).ToArray();
            return colors;
        }

        /// <summary>
        /// Builds a median-cut palette of numOfColor colors, maps each pixel to it, and returns a
        /// 24bpp RGB clone. The intermediate quantized bitmap is disposed and the input is left as
        /// is.
        /// </summary>
        public static Bitmap ReduceColor(Bitmap image, int numOfColor)
        {
            ColorImageQuantizer ciq = new ColorImageQuantizer(new MedianCutQuantizer());
            Color[] colorPalette = ciq.CalculatePalette(image, numOfColor);
            Bitmap b = ciq.ReduceColors(image, colorPalette);
            SaveDebugImage(b, "ReduceColor");
            // Cloning to 24bpp turns the quantized result into a plain RGB bitmap before it is
            // returned.
            Bitmap bmp = b.Clone(new Rectangle(0, 0, b.Width, b.Height), PixelFormat.Format24bppRgb);
            b.Dispose();
            return bmp;
        }

        /// <summary>
        /// Same steps as ConvertTo16bpp, with at most 8 colors.
        /// </summary>
        public static Bitmap ConvertTo8bpp(Bitmap image)
        {
            ColorImageQuantizer ciq = new ColorImageQuantizer(new MedianCutQuantizer());
            ciq.CalculatePalette(image, 8);
            Bitmap bmp = ciq.ReduceColors(image, 8);
            SaveDebugImage(bmp, "ConvertTo8bpp");
            return ScaleImage(bmp, 1);
        }

        /// <summary>
        /// Combines with filter ranged
        /// </summary>
        /// <param name="img"></param>
        /// <param name="filterRanges"></param>
        /// <param name="fillColor"></param>
        /// <returns></returns>
        public static Bitmap FilterRGB(Bitmap img, List<ColorRange> filterRanges, Color fillColor)
        {
            if (img == null)
                return null;
            RGBColorFiltering filter = new RGBColorFiltering(filterRanges);
            filter.FillColor = new AForge.Imaging.RGB(fillColor);
            // ApplyInPlace changes the caller's bitmap; the return value is that same object, not
            // a copy.
            filter.ApplyInPlace(img);
            return img;
        }

        /// <summary>
        /// Combines all color together to specify color
        /// </summary>
        /// <param name="img"></param>
        /// <param name="colorList"></param>
        /// <param name="fillColor"></param>
        /// <returns></returns>
        public static Bitmap FilterRGB(Bitmap img, List<Color> colorList, Color fillColor)
        {
            if (img == null)
                return null;
            // An empty color list paints the whole image in fillColor instead of filtering it.
            if (colorList.Count > 0)
            {
                RGBColorFiltering filter = new RGBColorFiltering(colorList);
                filter.FillColor = new AForge.Imaging.RGB(fillColor);
                filter.ApplyInPlace(img);
            }
            else
            {
                using (Graphics g = Graphics.FromImage(img))
                {
                    g.Clear(fillColor);
                }
            }
            return img;
        }

        /// <summary>
        /// Default mode for RGB filter, priorities for gray image
        /// </summary>
        /// <param name="img"></param>
        /// <param name="color"></param>
        /// <param name="radius"></param>
        public static Bitmap FilterRGB(Bitmap img, Color color, short radius)
        {
            // Keeps pixels within radius of color, measured as Euclidean distance in RGB, and
            // fills the rest with the inverse of color. Black (0,0,0) with radius 100 keeps dark
            // pixels and turns everything else white (255,255,255). Apply returns a new bitmap;
            // the input is neither changed nor disposed, and there is no null check here.
            img = new EuclideanColorFiltering()
            {
                CenterColor = new RGB(color),
                Radius = radius,
                FillColor = new RGB(Color.FromArgb(255 - color.R, 255 - color.G, 255 - color.B)),
                FillOutside = true
            }.Apply(img);
            return img;
        }

        /// <summary>
        /// Keeps pixels inside the given channel ranges, fills the rest
        /// </summary>
        /// <param name="img"></param>
        public static Bitmap FilterRGB(Bitmap img, int minRed, int maxRed, int minGreen, int maxGreen, int minBlue, int maxBlue)
        {
            if (img != null)
            {
                // All bounds must lie in 0..255 with each min not above its max; otherwise img
                // comes back unchanged. Pixels outside the ranges get the fill 255 minus each max,
                // so maxima 100, 120, 80 give (155, 135, 175). The filter works in place.
                if (minRed >= 0 && minGreen >= 0 && minBlue >= 0 && maxRed <= 255 && maxGreen <= 255 && maxBlue <= 255 && maxRed >= minRed && maxGreen >= minGreen && maxBlue >= minBlue)
                {
                    new AForge.Imaging.Filters.ColorFiltering()
                    {
                        FillColor = new RGB(Color.FromArgb(255 - maxRed, 255 - maxGreen, 255 - maxBlue)),
                        FillOutsideRange = true,
                        Red = new IntRange(minRed, maxRed),
                        Green = new IntRange(minGreen, maxGreen),
                        Blue = new IntRange(minBlue, maxBlue)
                    }.ApplyInPlace(img);
                }
            }
            return img;
        }

        public static Bitmap FilterHSL(Bitmap img, int minHue, int maxHue, float minSaturation, float maxSaturation, float minLuminance, float maxLuminance)
        {
            if (img != null)
            {
                // Out-of-bounds or inverted ranges skip filtering and return img as is; otherwise
                // HSLFiltering.Apply returns a new bitmap and the input is not disposed.
                if (minHue >= -180 && minSaturation >= -1f && minLuminance >= -1f && maxHue <= 180 && maxSaturation <= 1f && maxLuminance <= 1f && maxHue >= minHue && maxSaturation >= minSaturation && maxLuminance >= minLuminance)
                {
                    HSLFiltering filter = new HSLFiltering();
                    filter.Hue = new IntRange(minHue, maxHue);
                    filter.Saturation = new Range(minSaturation, maxSaturation);
                    filter.Luminance = new Range(minLuminance, maxLuminance);
                    img = filter.Apply(img);
                }
            }
            return img;
        }

        /// <summary>
        /// Converts to 8bpp grayscale with weights 0.2126, 0.7154 and 0.0722, so a pure red pixel
        /// (255,0,0) becomes about 54. Returns a new bitmap and leaves the input undisposed.
        /// </summary>
        public static Bitmap GrayScaleV2(Bitmap img)
        {
            if (img == null)
                return null;
            Grayscale filter = new Grayscale(0.2126, 0.7154, 0.0722);
            img = filter.Apply(img);
            SaveDebugImage(img, "GrayScaleV2");
            return img;
        }

        /// <summary>
        /// Same as GrayScaleV2 with weights 0.2125, 0.7154 and 0.0721, which sum to exactly 1.
        /// </summary>
        public static Bitmap GrayScale(Bitmap img)
        {
            if (img == null)
                return null;
            Grayscale filter = new Grayscale(0.2125, 0.7154, 0.0721);
            img = filter.Apply(img);
            SaveDebugImage(img, "GrayScale");
            return img;
        }

        /// <summary>
        /// Sharpens in place with Gaussian sigma 4 and an 11 by 11 kernel, and returns the same
        /// instance.
        /// </summary>
        public static Bitmap GaussianSharpen(Bitmap img)
        {
            GaussianSharpen filter = new GaussianSharpen(4, 11);
            filter.ApplyInPlace(img);
            return img;
        }

        /// <summary>
        /// Sharpens the image
        /// </summary>
        /// <param name="img"></param>
        public static Bitmap Sharpen(Bitmap img)
        {
            // Applies AForge's fixed 3 by 3 sharpening kernel and returns a new bitmap.
            img = (new Sharpen()).Apply(img);
            SaveDebugImage(img, "Sharpen");
            return img;
        }

        /// <summary>
        /// Inverts every channel in place. An image not in 24bpp RGB is first redrawn into a new
        /// 24bpp bitmap and the original is disposed, so the caller may use only the returned
        /// bitmap.
        /// </summary>
        public static Bitmap Invert(Bitmap img)
        {
            if (img.PixelFormat != PixelFormat.Format24bppRgb)
            {
                Bitmap b = new Bitmap(img.Width, img.Height, PixelFormat.Format24bppRgb);
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.DrawImage(img, 0, 0, img.Width, img.Height);
                }
                img.Dispose();
                img = b;
            }
            Invert filter = new Invert();
            filter.ApplyInPlace(img);
            return img;
        }

        /// <summary>
        /// Bradley thresholding compares each pixel with the mean of its neighborhood, which copes
        /// with uneven backgrounds better than one global level; AForge expects 8bpp grayscale
        /// input. Returns a new bitmap.
        /// </summary>
        public static Bitmap LocalThresholding(Bitmap img)
        {
            if (img == null)
                return null;
            BradleyLocalThresholding filter = new BradleyLocalThresholding();
            img = filter.Apply(img);
            SaveDebugImage(img, "LocalThresholding");
            return img;
        }

        /// <summary>
        /// Build new Black and White images based on greyscale presentation
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static Bitmap OtsuThresHold(Bitmap img)
        {
            if (img == null)
                return null;
            Bitmap b = (new OtsuThreshold()).Apply(img);
            SaveDebugImage(img, "otsuThreshold");
            return b;
        }

        /// <summary>
        /// Converts to grayscale through GrayScale unless the image is already 8bpp indexed or
        /// 16bpp grayscale. Pixels at or above threshHold then become white and the rest black;
        /// with 128, a value of 128 turns white and 127 black.
        /// </summary>
        public static Bitmap ThreshHold(Bitmap img, int threshHold)
        {
            Threshold filter = new Threshold(threshHold);
            if (img.PixelFormat != PixelFormat.Format8bppIndexed && img.PixelFormat != PixelFormat.Format16bppGrayScale)
            {
                img = GrayScale(img);
            }
            return filter.Apply(img);
        }

        /// <summary>
        /// Returns an empty Color (all components 0) for a null image or for coordinates outside
        /// it, so out-of-range reads never throw.
        /// </summary>
        public static Color GetColor(Bitmap img, int X, int Y)
        {
            if (img == null || X < 0 || Y < 0 || X >= img.Width || Y >= img.Height)
                return new Color();
            return img.GetPixel(X, Y);
        }

        /// <summary>
        /// Resizes an 8bpp indexed image bilinearly by scale; any other format returns null. Sizes
        /// are truncated, so 33 by 21 at scale 1.5 gives 49 by 31. The input is not disposed.
        /// </summary>
        public static Bitmap ScaleGray(Bitmap img, double scale)
        {
            if (img.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                return null;
            }

            int width = (int)(img.Width * scale);
            int height = (int)(img.Height * scale);

            ResizeBilinear filter = new ResizeBilinear(width, height);
            img = filter.Apply(img);

            if (scale != 1)
            {
                SaveDebugImage(img, string.Format("ScaleGray", scale));
            }

            return img;
        }

        /// <summary>
        /// Redraws img into a new 32bpp ARGB bitmap of the scaled size with bicubic interpolation,
        /// tags it 300 dpi and disposes img, so the passed bitmap is unusable afterwards. Sizes are
        /// truncated: 101 by 50 at scale 0.5 gives 50 by 25. Scale 1 still yields a new copy.
        /// </summary>
        public static Bitmap ScaleImage(Bitmap img, double scale)
        {
            try
            {
                int width = (int)(img.Width * scale);
                int height = (int)(img.Height * scale);
                Bitmap imgRes = new Bitmap(width, height);

                using (Graphics graphic = Graphics.FromImage(imgRes))
                {
                    graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graphic.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    graphic.DrawImage(img, new Rectangle(0, 0, width, height));
                }
                imgRes.SetResolution(300, 300);
                img.Dispose();
                if (scale != 1)
                {
                    SaveDebugImage(imgRes, string.Format("ScaleImage", scale));
                }
                return imgRes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Accepts only 8bpp indexed images and throws TesseractException for any other format;
        /// null is returned as null.
        /// </summary>
        public static Bitmap RemoveLines(Bitmap img)
        {
            if (img == null)
                return img;
            if (img.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                throw new TesseractException("Only accept 8-bit image");
            }
            HitAndMiss filterDilate = new HitAndMiss(new short[,]
            {
                {1,1,1},
                {1,1,1},
                {1,1,1}
            });
            SaveDebugImage(filterDilate.Apply(img), "removeline");
            // In hit-and-miss elements, 1 marks object pixels, 0 background and -1 ignored
            // positions; FilterIterator runs the thinning 5 times. Both filtered images go only to
            // SaveDebugImage, and img is returned as given.
            HitAndMiss filterErode = new HitAndMiss(new short[,]
            {
                {1,1,1},
                {-1,0,-1},
                {-1,-1,-1}
            },
           HitAndMiss.Modes.Thinning);
            SaveDebugImage(new FilterIterator(filterErode, 5).Apply(img), "newImage");
            return img;
        }

        /// <summary>
        /// Uses uncoupled BlobsFiltering limits, so a blob is removed when its width exceeds
        /// minWidth or its height exceeds minHeight. With 50 and 30, a 60 by 10 blob and a 20 by 40
        /// blob are removed, while a 20 by 10 blob stays. Works in place and returns the same
        /// bitmap.
        /// </summary>
        public static Bitmap RemoveBigBlobs(Bitmap img, int minWidth, int minHeight)
        {
            if (img == null)
                return null;
            BlobsFiltering filter = new BlobsFiltering();
            filter.CoupledSizeFiltering = false;
            filter.MaxWidth = minWidth;
            filter.MaxHeight = minHeight;
            filter.ApplyInPlace(img);
            return img;
        }

        /// <summary>
        /// Decides whether two rectangles belong together. The first pass treats them as lying on
        /// one text line, the second as stacked in one column, and any other layout gives false.
        /// </summary>
        public static bool IsNearBy(Rectangle rct1, Rectangle rct2)
        {
            Rectangle rctTmp = rct1;
            Rectangle rct2tmp = rct2;

            // Giving both copies X 0 and the same width leaves only their vertical spans to decide
            // IntersectsWith; spans that merely touch do not count, since IntersectsWith needs a
            // strict overlap.
            rctTmp.X = rct2tmp.X = 0;
            rctTmp.Width = rct2tmp.Width = Math.Max(rctTmp.Right, rct2tmp.Right);
            if (rctTmp.IntersectsWith(rct2tmp))
            {
                // Vertically overlapping rectangles are near when the horizontal gap is at most
                // DISTANCE. rct1 (0,0,10,10) with rct2 (20,2,10,10) has gap 10 and is near. At X
                // 31 the gap is 21, and false is returned at once without the column check.
                if (rct1.Right <= rct2.Left)
                {
                    return (Math.Abs(rct1.Right - rct2.Left) <= DISTANCE);
                }
                else if (rct1.Left >= rct2.Right)
                {
                    return (Math.Abs(rct1.Left - rct2.Right) <= DISTANCE);
                }
                else if (rctTmp.Contains(rct2tmp))
                {
                    return true;
                }
                else if (rct1.Bottom == rct2.Bottom)
                {
                    return true;
                }
            }

            rctTmp = rct1;
            rct2tmp = rct2;
            // The same projection on the other axis: Y 0 and a common height leave horizontal
            // overlap to decide, and stacked rectangles are near when the vertical gap is at most
            // DISTANCE.
            rctTmp.Y = rct2tmp.Y = 0;
            rctTmp.Height = rct2tmp.Height = Math.Max(rctTmp.Bottom, rct2tmp.Bottom);
            if (rctTmp.IntersectsWith(rct2tmp))
            {
                if (rct1.Bottom <= rct2.Top)
                {
                    return (Math.Abs(rct1.Bottom - rct2.Top) <= DISTANCE);
                }
                else if (rct1.Top >= rct2.Bottom)
                {
                    return (Math.Abs(rct1.Top - rct2.Bottom) <= DISTANCE);
                }
            }


            return false;

        }

        /// <summary>
        /// Merges rectangles in one left-to-right pass. Each input rectangle joins the latest
        /// merged rectangle that intersects it, is near it by IsNearBy, or contains or lies within
        /// it, and that merged rectangle grows to their union; otherwise it starts a new one.
        /// (0,0,5,5), (8,0,5,5), (40,0,5,5) give (0,0,13,5) and (40,0,5,5), since the gaps are 3
        /// and 27.
        /// </summary>
        public static List<Rectangle> GetUnion(List<Rectangle> listOfBlobs)
        {
            List<Rectangle> blobs = new List<Rectangle>();
            bool isAdd = false;

            // Sorts the caller's list in place by X.
            listOfBlobs.Sort(new CompareRectangle());

            for (int i = 0; i < listOfBlobs.Count; i++)
            {
                isAdd = false;
                // Searching from the end tries the newest merged rectangles first, and break stops
                // after one merge, so an input rectangle grows at most one merged rectangle.
                for (int j = blobs.Count - 1; j >= 0; j--)
                {
                    if (i == j)
                        continue;
                    if (!blobs[j].IntersectsWith(listOfBlobs[i]) && !IsNearBy(blobs[j], listOfBlobs[i]) && !blobs[j].Contains(listOfBlobs[i]) && !listOfBlobs[i].Contains(blobs[j]))
                    {
                        continue;
                    }
                    isAdd = true;
                    blobs[j] = Rectangle.Union(blobs[j], listOfBlobs[i]);
                    break;
                }
                if (!isAdd)
                {
                    blobs.Add(listOfBlobs[i]);
                }
            }
            return blobs;
        }

        /// <summary>
        /// Lifts blobs that share a text line to a common top. Non-24bpp input is redrawn into
        /// 24bpp and disposed; when blobs are found, the working image is disposed too and a new
        /// one is returned, so callers must use only the result. blobList records each rectangle
        /// moved up and by how much, and is null when no blobs exist.
        /// </summary>
        public static Bitmap UniformBlobs(Bitmap img, out List<MoveBlob> blobList)
        {
            try
            {
                if (img == null)
                {
                    blobList = null;
                    return null;
                }
                Rectangle[] blobs = null;
                if (img != null && img.PixelFormat != PixelFormat.Format24bppRgb)
                {
                    Bitmap b = new Bitmap(img.Width, img.Height, PixelFormat.Format24bppRgb);
                    using (Graphics g = Graphics.FromImage(b))
                    {
                        g.DrawImage(img, 0, 0, img.Width, img.Height);
                    }
                    img.Dispose();
                    img = b;
                }
                // With AForge's default black background threshold, non-black pixels form the
                // blobs.
                BlobCounter counter = new BlobCounter(img);
                blobs = counter.GetObjectsRectangles();
                if (blobs != null && blobs.Count() > 0)
                {
                    blobList = new List<MoveBlob>();
                    List<Rectangle> blobUnion = GetUnion(blobs.ToList());
                    bool[] isAlreadyMove = new bool[blobUnion.Count()];

                    //get bitmap from blob
                    Bitmap newImage = (Bitmap)img.Clone();
                    // The clone is cleared to black and rebuilt from cropped blobs, so anything
                    // outside the merged rectangles is dropped.
                    using (Graphics g = Graphics.FromImage(newImage))
                    {
                        g.Clear(Color.Black);

                        for (int i = 0; i < blobUnion.Count(); i++)
                        {
                            // Rectangles already placed in an earlier row are skipped, so each one
                            // is drawn once.
                            if (isAlreadyMove[i])
                                continue;
                            List<Rectangle> lstNew = new List<Rectangle>();
                            lstNew.Clear();
                            lstNew.Add(blobUnion[i]);


                            Rectangle rtTmp = blobUnion[i];
                            int top = rtTmp.Top;
                            Rectangle r1 = rtTmp;
                            // r1 and r2 span the full image width so IntersectsWith compares only
                            // vertical spans; any later rectangle overlapping blobUnion[i]
                            // vertically joins its row.
                            r1.X = 0;
                            r1.Width = img.Width;
                            isAlreadyMove[i] = true;
                            for (int j = i + 1; j < blobUnion.Count(); j++)
                            {
                                Rectangle r2 = blobUnion[j];
                                r2.X = 0;
                                r2.Width = img.Width;
                                if (r1.IntersectsWith(r2))
                                {
                                    lstNew.Add(blobUnion[j]);
                                    isAlreadyMove[j] = true;
                                    // top is overwritten for every match, ending as the smaller of
                                    // r1.Top and the last match's Top. Tops 10 and 14 give a
                                    // MoveBlob Offset of -4, and both are drawn at y 10. A match
                                    // lying higher, say at top 6, records no MoveBlob but sets top
                                    // to 6.
                                    top = Math.Min(r1.Top, r2.Top);
                                    if (r1.Top < r2.Top)
                                    {
                                        MoveBlob mb = new MoveBlob();
                                        mb.Location = blobUnion[j];
                                        mb.Offset = r1.Top - r2.Top;
                                        blobList.Add(mb);
                                    }
                                }
                            }
                            foreach (var item in lstNew)
                            {
                                Bitmap temp = Crop(img, item);
                                // Each rectangle of the row is cropped from the 24bpp source and
                                // drawn at its own X and width but at the shared top.
                                g.DrawImage(temp, item.X, top, item.Width, item.Height);
                            }
                        }
                    }
                    img.Dispose();
                    img = newImage;
                }
                else
                    blobList = null;
                return img;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies destRect from source into a new bitmap of the same pixel format, in pixel units.
        /// Graphics.FromImage throws for indexed formats, so source must not be indexed.
        /// </summary>
        public static Bitmap Crop(Bitmap source, Rectangle destRect)
        {
            if (source == null)
                return null;

            Bitmap bmpCrop = new Bitmap(destRect.Width, destRect.Height, source.PixelFormat);
            bmpCrop.SetResolution(source.VerticalResolution, source.HorizontalResolution);
            using (Graphics g = System.Drawing.Graphics.FromImage(bmpCrop))
            {
                g.DrawImage(source,
                new Rectangle(0, 0, destRect.Width, destRect.Height),
                destRect, GraphicsUnit.Pixel);
            }
            return bmpCrop;
        }

        /// <summary>
        /// Outlines each rectangle on img in place with a one-pixel pen made from the brush; a null
        /// or empty list draws nothing.
        /// </summary>
        public static void DrawBlobs(Bitmap img, List<Rectangle> blobs, Brush color)
        {
            if (img == null)
                return;
            if (blobs != null && blobs.Count() > 0)
            {
                using (Graphics g = Graphics.FromImage(img))
                {
                    g.DrawRectangles(new Pen(color), blobs.ToArray());
                }
            }
        }

        /// <summary>
        /// Copies AForge IntPoint coordinates into System.Drawing points, as GraphicsPath.AddLines
        /// expects.
        /// </summary>
        private static Point[] ToPointsArray(List<IntPoint> points)
        {
            Point[] array = new Point[points.Count];

            for (int i = 0, n = points.Count; i < n; i++)
            {
                array[i] = new Point(points[i].X, points[i].Y);
            }

            return array;
        }

        /// <summary>
        /// For each blob whose edge points SimpleShapeChecker accepts as a quadrilateral, extracts
        /// the blob image and draws its outline in red on a 24bpp copy. Both images go only to
        /// SaveDebugImage, and bitmap is returned as passed; null gives null.
        /// </summary>
        public static Bitmap RemoveNonTextBlobs(Bitmap bitmap, double zoom)
        {
            if (bitmap == null)
                return null;
            var filter = new BlobCounter(bitmap);
            filter.ProcessImage(bitmap);
            var blobInfos = filter.GetObjectsInformation();
            int i = 0;
            foreach (Blob item in blobInfos)
            {
                List<IntPoint> edgePoints = filter.GetBlobsEdgePoints(item);

                List<IntPoint> corners;
                var ss = new SimpleShapeChecker();
                if (ss.IsQuadrilateral(edgePoints, out corners))
                {
                    filter.ExtractBlobsImage(bitmap, item, true);
                    i++;
                    Bitmap blobBmp = item.Image.ToManagedImage();

                    QuadrilateralFinder qf = new QuadrilateralFinder();
                    if (qf.ProcessImage(blobBmp).Count() == 4)
                        SaveDebugImage(blobBmp, "blobimage" + i);
                    Bitmap bstemp = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), PixelFormat.Format24bppRgb);
                    using (Graphics g = Graphics.FromImage(bstemp))
                    {
                        System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                        path.AddLines(ToPointsArray(edgePoints));
                        g.DrawPath(System.Drawing.Pens.Red, path);
                    }

                    SaveDebugImage(bstemp, "blobimage_temp" + i);
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Sets blobList to the bounding rectangles of all blobs, or to null rather than an empty
        /// list when the image is null or has no blobs.
        /// </summary>
        public static void DetectBlobs(Bitmap img, out List<Rectangle> blobList)
        {
            if (img == null)
            {
                blobList = null;
                return;
            }
            Rectangle[] blobs = null;
            BlobCounter counter = new BlobCounter(img);
            blobs = counter.GetObjectsRectangles();
            if (blobs != null && blobs.Count() > 0)
            {
                blobList = blobs.ToList();
            }
            else
                blobList = null;
        }

        /// <summary>
        /// Scales each rectangle by zoomFactor, truncating each value, before ClearRect;
        /// (5,10,30,20) at 1.5 becomes (7,15,45,30). rects must not be null.
        /// </summary>
        public static void ExcludeZones(Pix.Pix pix, Rectangle[] rects, double zoomFactor)
        {
            if (pix == null)
                return;
            foreach (Rectangle rct in rects)
            {
                Rectangle rect = new Rectangle((int)(rct.X * zoomFactor), (int)(rct.Y * zoomFactor),
                    (int)(rct.Width * zoomFactor), (int)(rct.Height * zoomFactor));
                pix.ClearRect(rect);
            }
        }

        /// <summary>
        /// Same scaling as the Pix overload, filling each zone with black in place; with
        /// BlobCounter's default threshold, the filled zones count as background in later blob
        /// searches.
        /// </summary>
        public static Bitmap ExcludeZones(Bitmap img, Rectangle[] rects, double zoomFactor)
        {
            if (img == null)
                return null;
            using (Graphics g = Graphics.FromImage(img))
            {
                foreach (Rectangle rct in rects)
                {
                    Rectangle rect = new Rectangle((int)(rct.X * zoomFactor), (int)(rct.Y * zoomFactor),
                        (int)(rct.Width * zoomFactor), (int)(rct.Height * zoomFactor));
                    g.FillRectangle(Brushes.Black, rect);
                }
            }
            return img;
        }

        /// <summary>
        /// Returns blob bounding rectangles. A non-24bpp image is counted on a temporary 24bpp copy
        /// that is disposed afterwards, so the input stays untouched, unlike in UniformBlobs.
        /// </summary>
        public static Rectangle[] GetBlobs(Bitmap img)
        {
            if (img == null)
                return null;
            Rectangle[] blobs = null;
            if (img != null && img.PixelFormat != PixelFormat.Format24bppRgb)
            {
                Bitmap b = new Bitmap(img.Width, img.Height, PixelFormat.Format24bppRgb);
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.DrawImage(img, 0, 0);
                }
                BlobCounter counter = new BlobCounter(b);
                blobs = counter.GetObjectsRectangles();
                b.Dispose();
            }
            else
            {
                BlobCounter counter = new BlobCounter(img);
                blobs = counter.GetObjectsRectangles();
            }
            return blobs;
        }

        /// <summary>
        /// Average blob height rounded up: heights 10, 11, 12, 12 average 11.25 and give 12. Null
        /// or empty input gives 0.
        /// </summary>
        public static int GetCharacterHeight(Rectangle[] blobs)
        {
            int result = 0;
            if (blobs != null && blobs.Length > 0)
            {
                result = (int)Math.Ceiling(blobs.Select(p => p.Height).Average());
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the image from the blob rectangles alone: each one is cropped, drawn back at
        /// the same place on a black canvas of the same size, then outlined in red. The input bmp
        /// is disposed and the result is a new 32bpp ARGB bitmap; Crop needs a non-indexed source.
        /// </summary>
        public static Bitmap BitmapFromCharBlobs(Bitmap bmp, Rectangle[] blobs)
        {
            List<Bitmap> bit = new List<Bitmap>();
            foreach (Rectangle rt in blobs)
            {
                Bitmap bmpResult = Crop(bmp, rt);
                bit.Add(bmpResult);
            }
            Bitmap newBmp = new Bitmap(bmp.Width, bmp.Height);
            using (Graphics g = Graphics.FromImage(newBmp))
            {
                g.FillRectangle(Brushes.Black, new Rectangle(0, 0, newBmp.Width, newBmp.Height));
                for (int i = 0; i < bit.Count; i++)
                {
                    Bitmap bi = bit[i];
                    Rectangle rt = blobs[i];
                    g.DrawImage(bi, rt);
                    bi.Dispose();
                }
                g.DrawRectangles(System.Drawing.Pens.Red, blobs);
            }
            bmp.Dispose();
            return newBmp;
        }

        /// <summary>
        /// Debug image output, currently disabled
        /// </summary>
        /// <param name="pix"></param>
        /// <param name="fileName"></param>
        public static void SaveDebugImage(Pix.Pix pix, string fileName)
        {
        }

        /// <summary>
        /// Debug image output, currently disabled
        /// </summary>
        /// <param name="img"></param>
        /// <param name="fileName"></param>
        public static void SaveDebugImage(Bitmap img, string fileName)
        {
        }

        /// <summary>
        /// Writes pix to the debug folder under fileName, deleting any existing file first; every
        /// exception is swallowed, so a failed write never reaches the caller.
        /// </summary>
        private static void SaveImageToLocal(Pix.Pix pix, string fileName)
        {
            try
            {
                string filePath = SAVE_DEBUG_FOLDER + fileName;
                if (System.IO.File.Exists(filePath))
                    System.IO.File.Delete(filePath);
                pix.Save(filePath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Bitmap counterpart of the Pix overload, with the same delete-then-save steps and
        /// swallowed errors.
        /// </summary>
        private static void SaveImageToLocal(Bitmap img, string fileName)
        {
            try
            {
                string filePath = SAVE_DEBUG_FOLDER + fileName;
                if (System.IO.File.Exists(filePath))
                    System.IO.File.Delete(filePath);
                img.Save(filePath);
            }
            catch
            {
            }
        }
    }
}
