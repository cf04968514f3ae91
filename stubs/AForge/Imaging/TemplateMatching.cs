// Stand-in for AForge.Imaging.ExhaustiveTemplateMatching and TemplateMatch: finds a template image in an image by
// comparing it at every position.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AForge.Imaging
{
    /// <summary>A place where the template was found, with its similarity (0..1).</summary>
    public class TemplateMatch
    {
        public Rectangle Rectangle { get; }
        public float Similarity { get; }

        public TemplateMatch(Rectangle rectangle, float similarity)
        {
            Rectangle = rectangle;
            Similarity = similarity;
        }
    }

    /// <summary>
    /// Compares the template with the image at every position where it fits in the search zone.
    /// Similarity is 1 less the mean absolute channel difference over 255 (1 = identical). Positions
    /// at or above the threshold are matches; best first, and a match overlapping a better one is
    /// dropped, so each instance is reported once. Image and template must both be grayscale (8bpp)
    /// or both colour (24/32bpp, alpha ignored).
    /// </summary>
    public class ExhaustiveTemplateMatching
    {
        private readonly float _similarityThreshold;

        public ExhaustiveTemplateMatching(float similarityThreshold)
        {
            _similarityThreshold = similarityThreshold;
        }

        public TemplateMatch[] ProcessImage(Bitmap image, Bitmap template)
        {
            return ProcessImage(image, template, new Rectangle(0, 0, image.Width, image.Height));
        }

        public unsafe TemplateMatch[] ProcessImage(Bitmap image, Bitmap template, Rectangle searchZone)
        {
            byte[] img = ImageTools.ReadChannels(image, out int channels);
            byte[] tpl = ImageTools.ReadChannels(template, out int templateChannels);
            if (channels != templateChannels)
                throw new ArgumentException("Source and template images must have the same pixel format (grayscale or colour).");
            Rectangle zone = Rectangle.Intersect(searchZone, new Rectangle(0, 0, image.Width, image.Height));
            int tw = template.Width, th = template.Height;
            if (tw > zone.Width || th > zone.Height)
                throw new ArgumentException("Template's size should be smaller or equal to search zone.");

            int imageWidth = image.Width, imageLine = imageWidth * channels, templateLine = tw * channels;
            long maxDiff = (long)templateLine * th * 255;
            // a position is dropped as soon as its difference passes this bound
            long limit = (long)System.Math.Floor((1.0 - _similarityThreshold) * maxDiff);

            // The difference of the sums over any block of the template is a lower bound of the
            // summed difference there, so a position whose blocks (quadrants, per channel) differ
            // by more than the bound in their sums is dropped without comparing pixels.
            int[][] integral = new int[channels][];
            for (int c = 0; c < channels; c++)
                integral[c] = Integral(img, imageWidth, image.Height, channels, c);
            int halfW = System.Math.Max(1, tw / 2), halfH = System.Math.Max(1, th / 2);
            var blocks = new List<Rectangle>();
            foreach (Rectangle block in new[]
                     {
                         new Rectangle(0, 0, halfW, halfH), new Rectangle(halfW, 0, tw - halfW, halfH),
                         new Rectangle(0, halfH, halfW, th - halfH), new Rectangle(halfW, halfH, tw - halfW, th - halfH)
                     })
            {
                if (block.Width > 0 && block.Height > 0)
                    blocks.Add(block);
            }
            long[,] templateSums = new long[blocks.Count, channels];
            for (int b = 0; b < blocks.Count; b++)
            {
                for (int c = 0; c < channels; c++)
                {
                    for (int y = blocks[b].Top; y < blocks[b].Bottom; y++)
                        for (int x = blocks[b].Left; x < blocks[b].Right; x++)
                            templateSums[b, c] += tpl[y * templateLine + x * channels + c];
                }
            }

            var candidates = new List<TemplateMatch>();
            fixed (byte* imgPtr = img, tplPtr = tpl)
            {
                for (int y = zone.Top; y + th <= zone.Bottom; y++)
                {
                    for (int x = zone.Left; x + tw <= zone.Right; x++)
                    {
                        long bound = 0;
                        for (int b = 0; b < blocks.Count && bound <= limit; b++)
                        {
                            Rectangle block = blocks[b];
                            for (int c = 0; c < channels; c++)
                                bound += System.Math.Abs(BlockSum(integral[c], imageWidth, x + block.Left, y + block.Top, block.Width, block.Height) - templateSums[b, c]);
                        }
                        if (bound > limit)
                            continue;
                        long diff = 0;
                        for (int ty = 0; ty < th && diff <= limit; ty++)
                        {
                            byte* i = imgPtr + (y + ty) * imageLine + x * channels;
                            byte* t = tplPtr + ty * templateLine;
                            for (int k = 0; k < templateLine; k++)
                            {
                                int d = i[k] - t[k];
                                diff += d < 0 ? -d : d;
                            }
                        }
                        if (diff <= limit)
                            candidates.Add(new TemplateMatch(new Rectangle(x, y, tw, th), 1f - (float)diff / maxDiff));
                    }
                }
            }
            candidates.Sort((a, b) => a.Similarity != b.Similarity ? b.Similarity.CompareTo(a.Similarity)
                : a.Rectangle.Y != b.Rectangle.Y ? a.Rectangle.Y.CompareTo(b.Rectangle.Y) : a.Rectangle.X.CompareTo(b.Rectangle.X));
            var matches = new List<TemplateMatch>();
            foreach (TemplateMatch candidate in candidates)
            {
                if (!matches.Exists(m => m.Rectangle.IntersectsWith(candidate.Rectangle)))
                    matches.Add(candidate);
            }
            return matches.ToArray();
        }
    
        /// <summary>Summed-area table of one channel, with a leading row and column of zeros.</summary>
        private static int[] Integral(byte[] values, int width, int height, int channels, int channel)
        {
            int[] sums = new int[(width + 1) * (height + 1)];
            for (int y = 0; y < height; y++)
            {
                int row = 0;
                for (int x = 0; x < width; x++)
                {
                    row += values[(y * width + x) * channels + channel];
                    sums[(y + 1) * (width + 1) + x + 1] = unchecked(sums[y * (width + 1) + x + 1] + row);
                }
            }
            return sums;
        }

        /// <summary>A block's sum; int arithmetic wraps, which keeps it right on very large images.</summary>
        private static int BlockSum(int[] sums, int width, int x, int y, int w, int h)
        {
            int stride = width + 1;
            return unchecked(sums[(y + h) * stride + x + w] - sums[y * stride + x + w] - sums[(y + h) * stride + x] + sums[y * stride + x]);
        }
    }
}
