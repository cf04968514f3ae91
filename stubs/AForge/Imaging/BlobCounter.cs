// Stand-in for AForge.Imaging.BlobCounter and Blob: finds the connected objects (blobs) of an image, where black
// is background and every other pixel is object, and gives their rectangles, edge points and images.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace AForge.Imaging
{
    /// <summary>One object found by a BlobCounter.</summary>
    public class Blob
    {
        public int ID { get; }
        public Rectangle Rectangle { get; }
        public int Area { get; }

        /// <summary>The blob's image, set by BlobCounter.ExtractBlobsImage.</summary>
        public UnmanagedImage Image { get; internal set; }

        internal Blob(int id, Rectangle rectangle, int area)
        {
            ID = id;
            Rectangle = rectangle;
            Area = area;
        }
    }

    /// <summary>
    /// Labels 8-connected non-black pixels. Blobs are numbered from 1 in the order their first pixel
    /// is met scanning rows from the top left.
    /// </summary>
    public class BlobCounter
    {
        private int[] _labels;
        private int _width, _height;
        private Blob[] _blobs = new Blob[0];

        public BlobCounter(Bitmap image)
        {
            ProcessImage(image);
        }

        internal BlobCounter(UnmanagedImage image)
        {
            ProcessImage(image);
        }


        public void ProcessImage(Bitmap image)
        {
            BitmapData data = ImageTools.Lock(image, ImageLockMode.ReadOnly);
            try
            {
                ProcessImage(new UnmanagedImage(data));
            }
            finally
            {
                image.UnlockBits(data);
            }
        }

        internal unsafe void ProcessImage(UnmanagedImage image)
        {
            _width = image.Width;
            _height = image.Height;
            int pixelSize = ImageTools.PixelSize(image.PixelFormat);
            _labels = new int[_width * _height];
            var parent = new List<int> { 0 };

            // first pass: provisional labels from the already visited neighbours (left, and the
            // three above), recording which labels touch
            for (int y = 0; y < _height; y++)
            {
                byte* p = (byte*)image.ImageData + (long)y * image.Stride;
                for (int x = 0; x < _width; x++, p += pixelSize)
                {
                    bool isObject = pixelSize == 1 ? p[0] != 0 : (p[0] | p[1] | p[2]) != 0;
                    if (!isObject)
                        continue;
                    int label = 0;
                    int i = y * _width + x;
                    if (x > 0)
                        label = Join(parent, label, _labels[i - 1]);
                    if (y > 0)
                    {
                        int up = i - _width;
                        if (x > 0)
                            label = Join(parent, label, _labels[up - 1]);
                        label = Join(parent, label, _labels[up]);
                        if (x < _width - 1)
                            label = Join(parent, label, _labels[up + 1]);
                    }
                    if (label == 0)
                    {
                        label = parent.Count;
                        parent.Add(label);
                    }
                    _labels[i] = label;
                }
            }

            // second pass: final labels numbered in scan order, with rectangles and areas
            int[] final = new int[parent.Count];
            var minX = new List<int>();
            var minY = new List<int>();
            var maxX = new List<int>();
            var maxY = new List<int>();
            var area = new List<int>();
            for (int y = 0; y < _height; y++)
            {
                for (int x = 0; x < _width; x++)
                {
                    int i = y * _width + x;
                    if (_labels[i] == 0)
                        continue;
                    int root = Find(parent, _labels[i]);
                    if (final[root] == 0)
                    {
                        final[root] = area.Count + 1;
                        minX.Add(x);
                        minY.Add(y);
                        maxX.Add(x);
                        maxY.Add(y);
                        area.Add(0);
                    }
                    int label = final[root];
                    _labels[i] = label;
                    int b = label - 1;
                    if (x < minX[b]) minX[b] = x;
                    if (x > maxX[b]) maxX[b] = x;
                    if (y > maxY[b]) maxY[b] = y;
                    area[b]++;
                }
            }
            _blobs = new Blob[area.Count];
            for (int b = 0; b < area.Count; b++)
                _blobs[b] = new Blob(b + 1, new Rectangle(minX[b], minY[b], maxX[b] - minX[b] + 1, maxY[b] - minY[b] + 1), area[b]);
        }

        private static int Find(List<int> parent, int label)
        {
            while (parent[label] != label)
            {
                parent[label] = parent[parent[label]];
                label = parent[label];
            }
            return label;
        }

        private static int Join(List<int> parent, int label, int neighbour)
        {
            if (neighbour == 0)
                return label;
            int root = Find(parent, neighbour);
            if (label == 0)
                return root;
            int own = Find(parent, label);
            if (own == root)
                return own;
            int low = System.Math.Min(own, root);
            parent[own] = low;
            parent[root] = low;
            return low;
        }

        public Rectangle[] GetObjectsRectangles()
        {
            Rectangle[] rectangles = new Rectangle[_blobs.Length];
            for (int i = 0; i < _blobs.Length; i++)
                rectangles[i] = _blobs[i].Rectangle;
            return rectangles;
        }

        public Blob[] GetObjectsInformation()
        {
            return (Blob[])_blobs.Clone();
        }

        /// <summary>The blob's outline points: the leftmost and rightmost pixel of each row and the topmost and bottommost pixel of each column.</summary>
        public List<IntPoint> GetBlobsEdgePoints(Blob blob)
        {
            Rectangle r = blob.Rectangle;
            var seen = new HashSet<long>();
            var points = new List<IntPoint>();
            void Add(int x, int y)
            {
                if (seen.Add((long)y * _width + x))
                    points.Add(new IntPoint(x, y));
            }
            for (int y = r.Top; y < r.Bottom; y++)
            {
                int left = -1, right = -1;
                for (int x = r.Left; x < r.Right; x++)
                {
                    if (_labels[y * _width + x] != blob.ID)
                        continue;
                    if (left < 0)
                        left = x;
                    right = x;
                }
                if (left >= 0)
                {
                    Add(left, y);
                    Add(right, y);
                }
            }
            for (int x = r.Left; x < r.Right; x++)
            {
                int top = -1, bottom = -1;
                for (int y = r.Top; y < r.Bottom; y++)
                {
                    if (_labels[y * _width + x] != blob.ID)
                        continue;
                    if (top < 0)
                        top = y;
                    bottom = y;
                }
                if (top >= 0)
                {
                    Add(x, top);
                    Add(x, bottom);
                }
            }
            return points;
        }

        /// <summary>
        /// Sets blob.Image to the blob's pixels taken from the image (the one this counter processed),
        /// everything else black; the image has the source's size or, if not extractInOriginalSize, the blob's rectangle.
        /// </summary>
        public unsafe void ExtractBlobsImage(Bitmap image, Blob blob, bool extractInOriginalSize)
        {
            BitmapData data = ImageTools.Lock(image, ImageLockMode.ReadOnly);
            try
            {
                int pixelSize = ImageTools.PixelSize(image.PixelFormat);
                Rectangle r = blob.Rectangle;
                UnmanagedImage result = extractInOriginalSize
                    ? UnmanagedImage.Create(image.Width, image.Height, image.PixelFormat)
                    : UnmanagedImage.Create(r.Width, r.Height, image.PixelFormat);
                int offsetX = extractInOriginalSize ? 0 : r.Left, offsetY = extractInOriginalSize ? 0 : r.Top;
                for (int y = r.Top; y < r.Bottom; y++)
                {
                    byte* s = (byte*)data.Scan0 + (long)y * data.Stride;
                    byte* d = (byte*)result.ImageData + (long)(y - offsetY) * result.Stride;
                    for (int x = r.Left; x < r.Right; x++)
                    {
                        if (_labels[y * _width + x] != blob.ID)
                            continue;
                        for (int c = 0; c < pixelSize; c++)
                            d[(x - offsetX) * pixelSize + c] = s[x * pixelSize + c];
                    }
                }
                blob.Image?.Dispose();
                blob.Image = result;
            }
            finally
            {
                image.UnlockBits(data);
            }
        }

        internal bool IsLabel(int x, int y, int label)
        {
            return _labels[y * _width + x] == label;
        }
    }
}
