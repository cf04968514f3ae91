using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;

namespace RenneVo.SCARCommon
{
    /// <summary>
    /// Folders and image helpers of the SCAR (OCR) service.
    /// </summary>
    public static class Utility
    {
        private static string _dataFolder;

        /// <summary>
        /// Root folder of the OCR data; by default the per-user application data folder of SCAR.
        /// </summary>
        public static string DataFolder
        {
            get
            {
                if (_dataFolder == null)
                {
                    _dataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Constants.APPDATA_LOCATION;
                }
                return _dataFolder;
            }
            set { _dataFolder = value; }
        }

        /// <summary>
        /// Parent folder of the tessdata folder (training files) and of the screenshots.
        /// </summary>
        public static string TessdataPath
        {
            get { return DataFolder; }
        }

        public static void CreateTessdataFolder()
        {
            string folder = TessdataPath + "\\tessdata";
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }

        public static int GetSessionID()
        {
            return RenneVo.Common.Utility.GetSessionID();
        }

        public static bool IsProcessIsRunning(string processName)
        {
            return RenneVo.Common.Utility.IsProcessIsRunning(processName);
        }

        /// <summary>
        /// Distinct colors of the image, most frequent first.
        /// </summary>
        public static Color[] GetAvailableColors(Bitmap image)
        {
            Dictionary<int, int> counts = new Dictionary<int, int>();
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    int argb = image.GetPixel(x, y).ToArgb();
                    int count;
                    counts.TryGetValue(argb, out count);
                    counts[argb] = count + 1;
                }
            }

            return counts.OrderByDescending(p => p.Value).Select(p => Color.FromArgb(p.Key)).ToArray();
        }

        /// <summary>
        /// The image resized by zoom (1 keeps its size).
        /// </summary>
        public static Bitmap ScaleImage(Bitmap image, double zoom)
        {
            int width = Math.Max(1, (int)(image.Width * zoom));
            int height = Math.Max(1, (int)(image.Height * zoom));
            Bitmap scaled = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(scaled))
            {
                graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                graphics.DrawImage(image, 0, 0, width, height);
            }
            return scaled;
        }
    }
}
