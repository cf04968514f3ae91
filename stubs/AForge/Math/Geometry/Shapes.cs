// Stand-in for AForge.Math.Geometry (SimpleShapeChecker, QuadrilateralFinder): finds the corners of a shape's
// outline and tells whether the outline is a quadrilateral.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using AForge.Imaging;

namespace AForge.Math.Geometry
{
    internal static class Corners
    {
        private static double Distance(IntPoint a, IntPoint b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y;
            return System.Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>Signed distance of p from the line a-b (its sign tells the side).</summary>
        private static double SideDistance(IntPoint a, IntPoint b, IntPoint p)
        {
            double length = Distance(a, b);
            if (length == 0)
                return Distance(a, p);
            return ((b.X - a.X) * (double)(p.Y - a.Y) - (b.Y - a.Y) * (double)(p.X - a.X)) / length;
        }

        /// <summary>Distance of p from the segment a-b.</summary>
        public static double SegmentDistance(IntPoint a, IntPoint b, IntPoint p)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, lengthSquared = dx * dx + dy * dy;
            double t = lengthSquared == 0 ? 0 : ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / lengthSquared;
            t = System.Math.Max(0, System.Math.Min(1, t));
            double ex = a.X + t * dx - p.X, ey = a.Y + t * dy - p.Y;
            return System.Math.Sqrt(ex * ex + ey * ey);
        }

        /// <summary>
        /// The corners of the quadrilateral that best encloses the points, in order round the shape:
        /// A farthest from the centre, B farthest from A, then on each side of A-B the point farthest
        /// from it. A side whose farthest point lies within the tolerance of A-B gives no corner, so
        /// a triangle gives three points (and a line two).
        /// </summary>
        public static List<IntPoint> Find(List<IntPoint> points, double tolerance)
        {
            var corners = new List<IntPoint>();
            if (points.Count == 0)
                return corners;
            double cx = 0, cy = 0;
            foreach (IntPoint p in points)
            {
                cx += p.X;
                cy += p.Y;
            }
            var centre = new IntPoint((int)System.Math.Round(cx / points.Count), (int)System.Math.Round(cy / points.Count));
            IntPoint a = Farthest(points, p => Distance(centre, p));
            IntPoint b = Farthest(points, p => Distance(a, p));
            IntPoint c = Farthest(points, p => SideDistance(a, b, p));
            IntPoint d = Farthest(points, p => -SideDistance(a, b, p));
            corners.Add(a);
            if (SideDistance(a, b, c) > tolerance)
                corners.Add(c);
            if (Distance(a, b) > 0)
                corners.Add(b);
            if (-SideDistance(a, b, d) > tolerance)
                corners.Add(d);
            return corners;
        }

        private static IntPoint Farthest(List<IntPoint> points, System.Func<IntPoint, double> measure)
        {
            IntPoint best = points[0];
            double bestValue = double.MinValue;
            foreach (IntPoint p in points)
            {
                double value = measure(p);
                if (value > bestValue)
                {
                    bestValue = value;
                    best = p;
                }
            }
            return best;
        }
    }

    /// <summary>
    /// Tells whether a shape's edge points form a quadrilateral: its four corners are found and the
    /// mean distance of the edge points from the quadrilateral's sides must stay within the allowed
    /// distortion (3% of the shape's mean size, at least half a pixel).
    /// </summary>
    public class SimpleShapeChecker
    {
        private const float MinAcceptableDistortion = 0.5f;
        private const float RelativeDistortionLimit = 0.03f;

        public bool IsQuadrilateral(List<IntPoint> edgePoints, out List<IntPoint> corners)
        {
            corners = null;
            if (edgePoints.Count < 4)
                return false;
            int minX = int.MaxValue, minY = int.MaxValue, maxX = int.MinValue, maxY = int.MinValue;
            foreach (IntPoint p in edgePoints)
            {
                minX = System.Math.Min(minX, p.X);
                maxX = System.Math.Max(maxX, p.X);
                minY = System.Math.Min(minY, p.Y);
                maxY = System.Math.Max(maxY, p.Y);
            }
            double meanSize = (maxX - minX + maxY - minY) / 2.0;
            double maxDistortion = System.Math.Max(MinAcceptableDistortion, RelativeDistortionLimit * meanSize);
            List<IntPoint> found = Corners.Find(edgePoints, maxDistortion);
            if (found.Count != 4)
                return false;
            double sum = 0;
            foreach (IntPoint p in edgePoints)
            {
                double nearest = double.MaxValue;
                for (int i = 0; i < 4; i++)
                    nearest = System.Math.Min(nearest, Corners.SegmentDistance(found[i], found[(i + 1) % 4], p));
                sum += nearest;
            }
            if (sum / edgePoints.Count > maxDistortion)
                return false;
            corners = found;
            return true;
        }
    }

    /// <summary>
    /// Finds the corners of the quadrilateral formed by an image's object (non-black) pixels, from the
    /// outermost object pixel of each row and column; fewer than four points when the object is a
    /// triangle or a line.
    /// </summary>
    public class QuadrilateralFinder
    {
        public unsafe List<IntPoint> ProcessImage(Bitmap image)
        {
            var points = new List<IntPoint>();
            BitmapData data = ImageTools.Lock(image, ImageLockMode.ReadOnly);
            try
            {
                int pixelSize = ImageTools.PixelSize(image.PixelFormat);
                int width = image.Width, height = image.Height;
                bool IsObject(int x, int y)
                {
                    byte* p = (byte*)data.Scan0 + (long)y * data.Stride + x * pixelSize;
                    return pixelSize == 1 ? p[0] != 0 : (p[0] | p[1] | p[2]) != 0;
                }
                for (int y = 0; y < height; y++)
                {
                    int x = 0;
                    while (x < width && !IsObject(x, y)) x++;
                    if (x == width)
                        continue;
                    points.Add(new IntPoint(x, y));
                    x = width - 1;
                    while (!IsObject(x, y)) x--;
                    points.Add(new IntPoint(x, y));
                }
                for (int x = 0; x < width; x++)
                {
                    int y = 0;
                    while (y < height && !IsObject(x, y)) y++;
                    if (y == height)
                        continue;
                    points.Add(new IntPoint(x, y));
                    y = height - 1;
                    while (!IsObject(x, y)) y--;
                    points.Add(new IntPoint(x, y));
                }
            }
            finally
            {
                image.UnlockBits(data);
            }
            return Corners.Find(points, 0.5);
        }
    }
}
