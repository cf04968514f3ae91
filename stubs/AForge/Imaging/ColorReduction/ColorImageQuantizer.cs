// Stand-in for AForge.Imaging.ColorReduction (ColorImageQuantizer, IColorQuantizer, MedianCutQuantizer): picks a
// small palette for an image and redraws the image with it.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace AForge.Imaging.ColorReduction
{
    /// <summary>Collects colours and makes a palette of at most a given size from them.</summary>
    public interface IColorQuantizer
    {
        void AddColor(Color color);
        Color[] GetPalette(int colorCount);
        void Clear();
    }

    /// <summary>
    /// Median cut: starting from one box holding all colours, the box with the widest channel range
    /// is split at the median of that channel until there are enough boxes; each box gives the mean
    /// of its colours.
    /// </summary>
    public class MedianCutQuantizer : IColorQuantizer
    {
        private readonly List<int> _colors = new List<int>();

        public void AddColor(Color color)
        {
            _colors.Add((color.R << 16) | (color.G << 8) | color.B);
        }

        public void Clear()
        {
            _colors.Clear();
        }

        public Color[] GetPalette(int colorCount)
        {
            var boxes = new List<List<int>>();
            if (_colors.Count > 0)
                boxes.Add(new List<int>(_colors));
            while (boxes.Count < colorCount)
            {
                int bestBox = -1, bestShift = 0, bestRange = 0;
                for (int b = 0; b < boxes.Count; b++)
                {
                    foreach (int shift in new[] { 16, 8, 0 })
                    {
                        int min = 255, max = 0;
                        foreach (int c in boxes[b])
                        {
                            int v = (c >> shift) & 0xFF;
                            if (v < min) min = v;
                            if (v > max) max = v;
                        }
                        if (max - min > bestRange)
                        {
                            bestRange = max - min;
                            bestBox = b;
                            bestShift = shift;
                        }
                    }
                }
                if (bestBox < 0)
                    break; // every box holds a single colour
                List<int> box = boxes[bestBox];
                int s = bestShift;
                box.Sort((x, y) => ((x >> s) & 0xFF).CompareTo((y >> s) & 0xFF));
                int median = box.Count / 2;
                // keep equal values on one side so that both halves differ
                int cut = median;
                while (cut > 0 && ((box[cut - 1] >> s) & 0xFF) == ((box[cut] >> s) & 0xFF))
                    cut--;
                if (cut == 0)
                {
                    cut = median;
                    while (cut < box.Count && ((box[cut - 1] >> s) & 0xFF) == ((box[cut] >> s) & 0xFF))
                        cut++;
                }
                boxes[bestBox] = box.GetRange(0, cut);
                boxes.Add(box.GetRange(cut, box.Count - cut));
            }
            var palette = new Color[boxes.Count];
            for (int b = 0; b < boxes.Count; b++)
            {
                long r = 0, g = 0, bl = 0;
                foreach (int c in boxes[b])
                {
                    r += (c >> 16) & 0xFF;
                    g += (c >> 8) & 0xFF;
                    bl += c & 0xFF;
                }
                int n = boxes[b].Count;
                palette[b] = Color.FromArgb((int)(r / n), (int)(g / n), (int)(bl / n));
            }
            return palette;
        }
    }

    /// <summary>Calculates an image's palette with a quantizer and redraws the image with the nearest palette colours.</summary>
    public class ColorImageQuantizer
    {
        private readonly IColorQuantizer _quantizer;

        public ColorImageQuantizer(IColorQuantizer quantizer)
        {
            _quantizer = quantizer;
        }

        public Color[] CalculatePalette(Bitmap image, int paletteSize)
        {
            byte[] values = ImageTools.ReadChannels(image, out int channels);
            _quantizer.Clear();
            for (int i = 0; i < values.Length; i += channels)
            {
                _quantizer.AddColor(channels == 1
                    ? Color.FromArgb(values[i], values[i], values[i])
                    : Color.FromArgb(values[i], values[i + 1], values[i + 2]));
            }
            return _quantizer.GetPalette(paletteSize);
        }

        public Bitmap ReduceColors(Bitmap image, int paletteSize)
        {
            return ReduceColors(image, CalculatePalette(image, paletteSize));
        }

        /// <summary>A new 24bpp image in which each pixel has the palette colour nearest to it.</summary>
        public unsafe Bitmap ReduceColors(Bitmap image, Color[] palette)
        {
            byte[] values = ImageTools.ReadChannels(image, out int channels);
            Bitmap result = ImageTools.NewBitmap(image.Width, image.Height, PixelFormat.Format24bppRgb, image);
            BitmapData data = ImageTools.Lock(result, ImageLockMode.WriteOnly);
            try
            {
                var cache = new Dictionary<int, Color>();
                int i = 0;
                for (int y = 0; y < image.Height; y++)
                {
                    byte* p = (byte*)data.Scan0 + (long)y * data.Stride;
                    for (int x = 0; x < image.Width; x++, p += 3, i += channels)
                    {
                        int r = values[i], g = values[i + (channels == 1 ? 0 : 1)], b = values[i + (channels == 1 ? 0 : 2)];
                        int key = (r << 16) | (g << 8) | b;
                        if (!cache.TryGetValue(key, out Color nearest))
                        {
                            int best = int.MaxValue;
                            foreach (Color c in palette)
                            {
                                int d = (c.R - r) * (c.R - r) + (c.G - g) * (c.G - g) + (c.B - b) * (c.B - b);
                                if (d < best)
                                {
                                    best = d;
                                    nearest = c;
                                }
                            }
                            cache[key] = nearest;
                        }
                        p[2] = nearest.R;
                        p[1] = nearest.G;
                        p[0] = nearest.B;
                    }
                }
            }
            finally
            {
                result.UnlockBits(data);
            }
            return result;
        }
    }
}
