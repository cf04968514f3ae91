using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace RenneVo.DMS.Utilities
{
    /// <summary>
    /// Per-monitor DPI conversions (Windows 8.1 and later user32/shcore calls).
    /// </summary>
    public static class DPiHelpers
    {
        private const int LOGPIXELSX = 88;
        private const int MONITOR_DEFAULTTONEAREST = 2;
        private const int MDT_EFFECTIVE_DPI = 0;
        private const int PROCESS_QUERY_INFORMATION = 0x0400;

        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        private static extern bool LogicalToPhysicalPointForPerMonitorDPI(IntPtr hWnd, ref POINT point);

        [DllImport("user32.dll")]
        private static extern bool PhysicalToLogicalPointForPerMonitorDPI(IntPtr hWnd, ref POINT point);

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromWindow(IntPtr hwnd, int flags);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        [DllImport("shcore.dll")]
        private static extern int GetDpiForMonitor(IntPtr hmonitor, int dpiType, out uint dpiX, out uint dpiY);

        [DllImport("shcore.dll")]
        private static extern int GetProcessDpiAwareness(IntPtr hprocess, out PROCESS_DPI_AWARENESS value);

        [DllImport("kernel32.dll")]
        private static extern IntPtr OpenProcess(int access, bool inheritHandle, uint processId);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr handle);

        public static bool GetLogicalPointForPerMonitorDPI(IntPtr hWnd, ref Point point)
        {
            POINT p = new POINT { X = point.X, Y = point.Y };
            bool result = PhysicalToLogicalPointForPerMonitorDPI(hWnd, ref p);
            point = new Point(p.X, p.Y);
            return result;
        }

        public static bool GetPhysicalPointForPerMonitorDPI(IntPtr hWnd, ref Point point)
        {
            POINT p = new POINT { X = point.X, Y = point.Y };
            bool result = LogicalToPhysicalPointForPerMonitorDPI(hWnd, ref p);
            point = new Point(p.X, p.Y);
            return result;
        }

        public static bool GetLogicalRectForPerMonitorDPI(IntPtr hWnd, ref Rectangle rect)
        {
            Point topLeft = rect.Location;
            Point bottomRight = new Point(rect.Right, rect.Bottom);
            bool result = GetLogicalPointForPerMonitorDPI(hWnd, ref topLeft) & GetLogicalPointForPerMonitorDPI(hWnd, ref bottomRight);
            rect = Rectangle.FromLTRB(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y);
            return result;
        }

        public static bool GetPhysicalRectForPerMonitorDPI(IntPtr hWnd, ref Rectangle rect)
        {
            Point topLeft = rect.Location;
            Point bottomRight = new Point(rect.Right, rect.Bottom);
            bool result = GetPhysicalPointForPerMonitorDPI(hWnd, ref topLeft) & GetPhysicalPointForPerMonitorDPI(hWnd, ref bottomRight);
            rect = Rectangle.FromLTRB(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y);
            return result;
        }

        /// <summary>
        /// System (logical) DPI of the screen, 96 at 100 %.
        /// </summary>
        public static int GetSystemDPI()
        {
            IntPtr hdc = GetDC(IntPtr.Zero);
            try
            {
                return GetDeviceCaps(hdc, LOGPIXELSX);
            }
            finally
            {
                ReleaseDC(IntPtr.Zero, hdc);
            }
        }

        /// <summary>
        /// Effective DPI of the monitor showing hWnd (the primary one for IntPtr.Zero) over 96.
        /// </summary>
        public static double GetScreenScale(IntPtr hWnd)
        {
            uint dpiX, dpiY;
            IntPtr monitor = MonitorFromWindow(hWnd, MONITOR_DEFAULTTONEAREST);
            if (GetDpiForMonitor(monitor, MDT_EFFECTIVE_DPI, out dpiX, out dpiY) != 0)
            {
                return 1.0;
            }
            return dpiX / 96.0;
        }

        /// <summary>
        /// DPI awareness of the process owning hWnd.
        /// </summary>
        public static PROCESS_DPI_AWARENESS GetDpiState(IntPtr hWnd)
        {
            uint processId;
            GetWindowThreadProcessId(hWnd, out processId);
            IntPtr process = OpenProcess(PROCESS_QUERY_INFORMATION, false, processId);
            try
            {
                PROCESS_DPI_AWARENESS awareness;
                if (GetProcessDpiAwareness(process, out awareness) != 0)
                {
                    return PROCESS_DPI_AWARENESS.PROCESS_DPI_UNAWARE;
                }
                return awareness;
            }
            finally
            {
                CloseHandle(process);
            }
        }

        /// <summary>
        /// Windows of a DPI-unaware process see coordinates divided by the screen scale: a point of
        /// such a window is multiplied by it to reach the screen.
        /// </summary>
        public static void GetScaledPoint(IntPtr hWnd, ref Point point)
        {
            if (GetDpiState(hWnd) == PROCESS_DPI_AWARENESS.PROCESS_DPI_UNAWARE)
            {
                double scale = GetScreenScale(hWnd);
                point = new Point((int)(point.X * scale), (int)(point.Y * scale));
            }
        }

        public static void GetScaledRect(IntPtr hWnd, ref Rectangle rect)
        {
            if (GetDpiState(hWnd) == PROCESS_DPI_AWARENESS.PROCESS_DPI_UNAWARE)
            {
                double scale = GetScreenScale(hWnd);
                rect = new Rectangle((int)(rect.X * scale), (int)(rect.Y * scale), (int)(rect.Width * scale), (int)(rect.Height * scale));
            }
        }
    }
}
