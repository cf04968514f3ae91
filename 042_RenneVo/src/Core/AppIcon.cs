using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace RenneVo.Core
{
    /// <summary>
    /// The icon an application shows for a window: the one the window was given, else its window class's.
    /// </summary>
    public static class AppIcon
    {
        private const int WM_GETICON = 0x007F;
        private const int ICON_BIG = 1;
        private const int ICON_SMALL2 = 2;
        private const int GCL_HICON = -14;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "GetClassLong")]
        private static extern uint GetClassLong32(IntPtr hWnd, int index);

        [DllImport("user32.dll", EntryPoint = "GetClassLongPtr")]
        private static extern IntPtr GetClassLong64(IntPtr hWnd, int index);

        /// <summary>
        /// Throws when the window has no icon.
        /// </summary>
        public static Icon GetAppIcon(IntPtr window)
        {
            IntPtr icon = SendMessage(window, WM_GETICON, (IntPtr)ICON_BIG, IntPtr.Zero);
            if (icon == IntPtr.Zero)
                icon = SendMessage(window, WM_GETICON, (IntPtr)ICON_SMALL2, IntPtr.Zero);
            if (icon == IntPtr.Zero)
                icon = IntPtr.Size == 8 ? GetClassLong64(window, GCL_HICON) : (IntPtr)GetClassLong32(window, GCL_HICON);
            if (icon == IntPtr.Zero)
                throw new Exception("The window has no icon");
            return Icon.FromHandle(icon);
        }
    }
}
