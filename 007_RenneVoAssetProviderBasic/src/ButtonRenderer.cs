/*
 * Derives four button-state images from one source bitmap. Each state is a copy of the source,
 * optionally shifted in brightness per channel, then given a one-pixel border and optional
 * two-color bevel lines. Each state is cached in its own field, so later Create calls return the
 * same Bitmap instance and ignore any new color arguments until Reset clears the cache.
 */
using System;
using System.Drawing;

namespace RenneVo.AssetProviderBasic
{
    public class ButtonRenderer
    {
        private Bitmap _pBitmap;
        private Bitmap _pBitmapNormal = null;
        private Bitmap _pBitmapPressed = null;
        private Bitmap _pBitmapHovered = null;
        private Bitmap _pBitmapExcited = null;

        /// <summary>
        /// A null source throws at once, so CreateBitmap can always read its size.
        /// </summary>
        public ButtonRenderer(Bitmap bitmap)
        {
            if (bitmap == null)
                throw new Exception();
            _pBitmap = bitmap;
        }

        public void Reset()
        {
            Reset(_pBitmap);
        }

        /// <summary>
        /// Clears all four cached states so the next Create calls redraw from the new source.
        /// </summary>
        public void Reset(Bitmap bitmap)
        {
            if (bitmap == null)
                throw new Exception();
            _pBitmapNormal = null;
            _pBitmapPressed = null;
            _pBitmapHovered = null;
            _pBitmapExcited = null;
            _pBitmap = bitmap;
        }

        public Bitmap CreateNormal()
        {
            return CreateNormal(Color.FromArgb(239, 247, 253));
        }
        /// <summary>
        /// Normal keeps the source pixels and draws only the border, with no shift and no bevel.
        /// </summary>
        public Bitmap CreateNormal(Color pColorAround)
        {
            return CreateBitmap(ref _pBitmapNormal, pColorAround, Color.Transparent, Color.Transparent, 0);
        }
        /// <summary>
        /// Pressed darkens each channel by 60, and its two bevel colors are the reverse of those
        /// used by CreateHovered.
        /// </summary>
        public Bitmap CreatePressed()
        {
            return CreatePressed(Color.FromArgb(239, 247, 253), Color.FromArgb(4, 5, 26), Color.FromArgb(182, 211, 239), -60);
        }
        public Bitmap CreatePressed(Color pColorAround, Color pColorLeftTop, Color pColorRightButtom, int iAdjustColor)
        {
            return CreateBitmap(ref _pBitmapPressed, pColorAround, pColorLeftTop, pColorRightButtom, iAdjustColor);
        }
        public Bitmap CreateHovered()
        {
            return CreateHovered(Color.FromArgb(239, 247, 253), Color.FromArgb(182, 211, 239), Color.FromArgb(4, 5, 26), 30);
        }
        public Bitmap CreateHovered(Color pColorAround, Color pColorLeftTop, Color pColorRightButtom, int iAdjustColor)
        {
            return CreateBitmap(ref _pBitmapHovered, pColorAround, pColorLeftTop, pColorRightButtom, iAdjustColor);
        }
        public Bitmap CreateExcited()
        {
            return CreateExcited(Color.FromArgb(239, 247, 253), 60);
        }
        /// <summary>
        /// Excited brightens each channel and draws only the border.
        /// </summary>
        public Bitmap CreateExcited(Color pColorAround, int iAdjustColor)
        {
            return CreateBitmap(ref _pBitmapExcited, pColorAround, Color.Transparent, Color.Transparent, iAdjustColor);
        }

        /// <summary>
        /// The ref parameter lets this fill the caller's cache field, and nothing is drawn when
        /// that field is already set. The order matters: the brightness shift runs before the
        /// border and bevel are drawn, so those lines keep their exact colors. Color.Transparent
        /// means "draw no line".
        /// </summary>
        private Bitmap CreateBitmap(ref Bitmap pBitmap, Color pColorAround, Color pColorLeftTop, Color pColorRightButtom, int iAdjustColor)
        {
            if (pBitmap == null)
            {
                Rectangle rect = new Rectangle(0, 0, _pBitmap.Width, _pBitmap.Height);
                pBitmap = new Bitmap(_pBitmap.Width, _pBitmap.Height);
                Graphics g = Graphics.FromImage(pBitmap);
                g.DrawImage(_pBitmap, rect, rect, GraphicsUnit.Pixel);
                if (iAdjustColor != 0) AdjustColor(pBitmap, iAdjustColor);
                g.DrawRectangle(new Pen(pColorAround), new Rectangle(0, 0, _pBitmap.Width - 1, _pBitmap.Height - 1));
                if (pColorLeftTop != Color.Transparent)
                    g.DrawLines(new Pen(pColorLeftTop), new Point[] { new Point(_pBitmap.Width - 3, 1), new Point(1, 1), new Point(1, _pBitmap.Height - 3) });
                if (pColorRightButtom != Color.Transparent)
                    g.DrawLines(new Pen(pColorRightButtom), new Point[] { new Point(_pBitmap.Width - 2, 1), new Point(_pBitmap.Width - 2, _pBitmap.Height - 2), new Point(1, _pBitmap.Height - 2) });
            }
            return pBitmap;
        }

        /// <summary>
        /// Visits every pixel with GetPixel and SetPixel. The three-argument Color.FromArgb sets
        /// alpha to 255, so any transparency in the copy becomes opaque.
        /// </summary>
        private static void AdjustColor(Bitmap pBitmap, int iAdjustColor)
        {
            for (int x = 0; x < pBitmap.Width; x++)
            {
                for (int y = 0; y < pBitmap.Height; y++)
                {
                    Color clrSrc = pBitmap.GetPixel(x, y);
                    pBitmap.SetPixel(x, y, Color.FromArgb(AdjustColor(clrSrc.R, iAdjustColor), AdjustColor(clrSrc.G, iAdjustColor), AdjustColor(clrSrc.B, iAdjustColor)));
                }
            }
        }

        /// <summary>
        /// Clamps to the 0..255 channel range: 230 + 60 gives 255, and 40 - 60 gives 0.
        /// </summary>
        private static int AdjustColor(int iIn, int iOffset)
        {
            int iOut = iIn + iOffset;
            if (iOut < 0) iOut = 0;
            if (iOut > 255) iOut = 255;
            return iOut;
        }
    }
}
