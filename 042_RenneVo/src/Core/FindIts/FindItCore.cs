using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using AForge.Imaging;

namespace RenneVo.Core.FindIts
{
    /// <summary>
    /// Screen capture and image matching for FindIts. FindLocation looks for every moving image in
    /// the fixed image and returns the places whose confidence (0-100) reaches the threshold,
    /// best first.
    /// </summary>
    public static class FindItCore
    {
        [StructLayout(LayoutKind.Sequential)]
        struct RECT { public int Left, Top, Right, Bottom; }

        [DllImport("user32.dll")]
        static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        [DllImport("user32.dll")]
        static extern bool PrintWindow(IntPtr hWnd, IntPtr hdcBlt, uint nFlags);

        /// <summary>
        /// Copies the screen area as it is shown.
        /// </summary>
        public static Bitmap SnipScreenshotLegacy(Rectangle screenArea)
        {
            return (Bitmap)Win32Window.GetScreenBitmap(screenArea);
        }

        /// <summary>
        /// Has the window paint itself (so covered parts are captured too) and cuts the screen area
        /// out of it.
        /// </summary>
        public static Bitmap SnipScreenshotHidden(Rectangle screenArea, IntPtr hWnd)
        {
            RECT r;
            GetWindowRect(hWnd, out r);
            using (Bitmap window = new Bitmap(Math.Max(1, r.Right - r.Left), Math.Max(1, r.Bottom - r.Top), PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(window))
                {
                    IntPtr hdc = g.GetHdc();
                    PrintWindow(hWnd, hdc, 0);
                    g.ReleaseHdc(hdc);
                }
                Bitmap snip = new Bitmap(screenArea.Width, screenArea.Height, PixelFormat.Format24bppRgb);
                using (Graphics g = Graphics.FromImage(snip))
                {
                    g.DrawImage(window, new Rectangle(0, 0, screenArea.Width, screenArea.Height),
                        new Rectangle(screenArea.X - r.Left, screenArea.Y - r.Top, screenArea.Width, screenArea.Height), GraphicsUnit.Pixel);
                }
                return snip;
            }
        }

        public static FindLocationResult FindLocation(FindLocationRequest request)
        {
            List<FindLocationMatch> matches = new List<FindLocationMatch>();
            using (Bitmap fixedImage = To24bpp(request.FixedImage, 1))
            {
                ExhaustiveTemplateMatching matcher = new ExhaustiveTemplateMatching(request.ConfidenceLevelThreshold / 100f);
                for (int i = 0; i < request.MovingImages.Count; i++)
                {
                    using (Bitmap moving = To24bpp(request.MovingImages[i].MovingImage, request.MovingImages[i].Scale))
                    {
                        // A target larger than the searched area cannot be in it.
                        if (moving.Width > fixedImage.Width || moving.Height > fixedImage.Height)
                            continue;
                        foreach (TemplateMatch m in matcher.ProcessImage(fixedImage, moving))
                        {
                            matches.Add(new FindLocationMatch
                            {
                                FoundRectangle = m.Rectangle,
                                FoundConfidenceLevel = m.Similarity * 100.0,
                                MatchStrength = (int)Math.Round(m.Similarity * 100.0),
                                OriginalListIndex = i
                            });
                        }
                    }
                }
            }
            // Best first; equal confidences keep their order (target order, then top to bottom).
            return new FindLocationResult { Matches = matches.OrderByDescending(m => m.FoundConfidenceLevel).ToArray() };
        }

        static Bitmap To24bpp(byte[] png, double scale)
        {
            using (MemoryStream ms = new MemoryStream(png))
            using (Image source = Image.FromStream(ms))
            {
                if (scale <= 0) scale = 1;
                Bitmap b = new Bitmap(Math.Max(1, (int)(source.Width * scale)), Math.Max(1, (int)(source.Height * scale)), PixelFormat.Format24bppRgb);
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.DrawImage(source, new Rectangle(0, 0, b.Width, b.Height));
                }
                return b;
            }
        }
    }

    public class FindLocationRequest
    {
        /// <summary>
        /// The searched image (PNG).
        /// </summary>
        public byte[] FixedImage { get; set; }
        public int ConfidenceLevelThreshold { get; set; }
        public List<ImageDef> MovingImages { get; set; }
    }

    public class ImageDef
    {
        /// <summary>
        /// The image looked for (PNG), resized by Scale before matching.
        /// </summary>
        public byte[] MovingImage { get; set; }
        public double Scale { get; set; }
    }

    public class FindLocationResult
    {
        public FindLocationMatch[] Matches { get; set; }
    }

    public class FindLocationMatch
    {
        /// <summary>
        /// Relative to the fixed image.
        /// </summary>
        public Rectangle FoundRectangle { get; set; }
        public double FoundConfidenceLevel { get; set; }
        public int MatchStrength { get; set; }
        /// <summary>
        /// Index into the request's MovingImages.
        /// </summary>
        public int OriginalListIndex { get; set; }
    }
}
