// Stand-in for the AForge.NET core types (AForge namespace): integer points and ranges used by the imaging stand-in.
namespace AForge
{
    /// <summary>A point with integer coordinates.</summary>
    public struct IntPoint
    {
        public int X;
        public int Y;

        public IntPoint(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>An inclusive range of integers.</summary>
    public struct IntRange
    {
        public int Min;
        public int Max;

        public IntRange(int min, int max)
        {
            Min = min;
            Max = max;
        }

        public bool IsInside(int x)
        {
            return x >= Min && x <= Max;
        }
    }

    /// <summary>An inclusive range of floats.</summary>
    public struct Range
    {
        public float Min;
        public float Max;

        public Range(float min, float max)
        {
            Min = min;
            Max = max;
        }

        public bool IsInside(float x)
        {
            return x >= Min && x <= Max;
        }
    }
}
