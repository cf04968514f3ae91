using System.Drawing;

namespace RenneVo.DMS.ServiceClient.Properties
{
    /// <summary>
    /// Button images of the OCR settings editor, drawn once on first use.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap _fit;
        private static Bitmap _processedOriginal;
        private static Bitmap _capture;

        /// <summary>
        /// A frame with arrows pointing at its corners.
        /// </summary>
        internal static Bitmap Fit
        {
            get
            {
                return _fit ?? (_fit = Draw(g =>
                {
                    g.DrawRectangle(Pens.Black, 5, 5, 14, 14);
                    g.DrawLine(Pens.Black, 1, 1, 6, 6);
                    g.DrawLine(Pens.Black, 22, 1, 17, 6);
                    g.DrawLine(Pens.Black, 1, 22, 6, 17);
                    g.DrawLine(Pens.Black, 22, 22, 17, 17);
                }));
            }
        }

        /// <summary>
        /// Half black, half white: processed against original.
        /// </summary>
        internal static Bitmap ProcessedOriginal
        {
            get
            {
                return _processedOriginal ?? (_processedOriginal = Draw(g =>
                {
                    g.FillRectangle(Brushes.Black, 2, 2, 10, 20);
                    g.DrawRectangle(Pens.Black, 2, 2, 20, 20);
                }));
            }
        }

        /// <summary>
        /// A camera.
        /// </summary>
        internal static Bitmap Capture
        {
            get
            {
                return _capture ?? (_capture = Draw(g =>
                {
                    g.FillRectangle(Brushes.DimGray, 2, 7, 20, 13);
                    g.FillRectangle(Brushes.DimGray, 8, 4, 8, 4);
                    g.FillEllipse(Brushes.White, 8, 9, 9, 9);
                }));
            }
        }

        private static Bitmap Draw(System.Action<Graphics> paint)
        {
            var bmp = new Bitmap(24, 24);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Transparent);
                paint(g);
            }
            return bmp;
        }
    }
}
