using System.Drawing;
using System.Runtime.InteropServices;

namespace RenneVo.Core
{
    /// <summary>
    /// The window API's WINDOWPLACEMENT (Win32Window.GetWindowPlacement/SetWindowPlacement).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WindowPlacement
    {
        public int length;
        public int flags;
        public int showCmd;
        public Point minPosition;
        public Point maxPosition;
        public RECT normalPosition;

        /// <summary>
        /// A rectangle by its edges, as the window API gives it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public int X
            {
                get { return Left; }
            }

            public int Y
            {
                get { return Top; }
            }

            public int Width
            {
                get { return Right - Left; }
            }

            public int Height
            {
                get { return Bottom - Top; }
            }
        }
    }
}
