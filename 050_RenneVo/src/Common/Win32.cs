using System;
using System.Runtime.InteropServices;

namespace RenneVo.Common
{
    public static class Win32
    {
        private const uint GA_ROOT = 2;

        [DllImport("user32.dll", ExactSpelling = true)]
        private static extern IntPtr GetAncestor(IntPtr hwnd, uint flags);

        /// <summary>
        /// Root window of hWnd, or hWnd itself when it has none.
        /// </summary>
        public static IntPtr GetMainWindow(IntPtr hWnd)
        {
            if (hWnd == IntPtr.Zero)
                return IntPtr.Zero;

            IntPtr ancestor = GetAncestor(hWnd, GA_ROOT);
            return ancestor != IntPtr.Zero ? ancestor : hWnd;
        }
    }

    public struct POINT
    {
        public Int32 X;
        public Int32 Y;
    }

    /// <summary>
    /// One log line carried in a service result.
    /// </summary>
    public class VisionLog
    {
    }
}
