using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace RenneVo.AccessibleObject {
    /// <summary>
    /// user32 window calls used by path evaluation.
    /// </summary>
    public static class NativeMethods {
        public enum GetAncestorFlags : uint {
            GA_PARENT = 1,
            GA_ROOT = 2,
            GA_ROOTOWNER = 3
        }

        [Flags]
        public enum ChildWindowFromPointFlags : uint {
            CWP_ALL = 0,
            CWP_SKIPINVISIBLE = 1,
            CWP_SKIPDISABLED = 2,
            CWP_SKIPTRANSPARENT = 4
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        [DllImport("user32.dll", ExactSpelling = true)]
        public static extern IntPtr GetAncestor(IntPtr hwnd, GetAncestorFlags flags);

        [DllImport("user32.dll")]
        public static extern int MapWindowPoints(IntPtr hWndFrom, IntPtr hWndTo, ref Point lpPoints, int cPoints);

        [DllImport("user32.dll")]
        public static extern IntPtr ChildWindowFromPointEx(IntPtr hWndParent, Point pt, ChildWindowFromPointFlags uFlags);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        public static uint GetWindowProcessId(IntPtr hWnd) {
            uint processId;
            GetWindowThreadProcessId(hWnd, out processId);
            return processId;
        }
    }
}
