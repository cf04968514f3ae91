using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using RenneVo.Java;

namespace RenneVo.AccessibleObject.Java
{
    /// <summary>
    /// Java elements of a Java window, or under a screen point; null for other windows.
    /// </summary>
    public class JABAccessibleObjectFactory : IAccessibleObjectFactory
    {
        private static JABAccessibleObjectFactory _instance;

        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(Point point);

        public static JABAccessibleObjectFactory GetInstance()
        {
            if (_instance == null)
                _instance = new JABAccessibleObjectFactory();
            return _instance;
        }

        public IAccessibleObject AccessibleObjectFromWindow(IntPtr hwnd)
        {
            int vmID;
            long ac;
            if (JABWrapper.IsJavaWindow(hwnd) == 0 || !JABWrapper.GetAccessibleContextFromHWND(hwnd, out vmID, out ac) || ac == 0)
                return null;
            return new JABAccessibleObject(vmID, ac);
        }

        /// <summary>
        /// The deepest element whose bounds (clipped by its scroll pane) hold the point.
        /// </summary>
        public IAccessibleObject AccessibleObjectFromPoint(Point point)
        {
            IntPtr hwnd = WindowFromPoint(point);
            int vmID;
            long ac;
            if (JABWrapper.IsJavaWindow(hwnd) == 0 || !JABWrapper.GetAccessibleContextFromHWND(hwnd, out vmID, out ac) || ac == 0)
                return null;
            AccessibleContextInfo? info = JABWrapper.GetAccessibleContextInfo(vmID, ac);
            if (info == null)
                return null;

            IntPtr smallest = IntPtr.Zero;
            long smallest64 = 0;
            List<IntPtr> visited = new List<IntPtr>();
            List<long> visited64 = new List<long>();
            JABUtility.GetJabFromPoint(point, vmID, IntPtr.Zero, ac, info.Value, new RenneVo.Java.RECT(), ref smallest, ref smallest64, ref visited, ref visited64);
            foreach (long context in visited64)
            {
                if (context != smallest64)
                    JABWrapper.ReleaseJavaObject(vmID, context);
            }
            return smallest64 != 0 ? new JABAccessibleObject(vmID, smallest64) : null;
        }
    }
}
