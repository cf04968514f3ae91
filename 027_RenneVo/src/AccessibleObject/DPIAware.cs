/*
 * Converts points and rectangles between logical and physical coordinates for per-monitor DPI,
 * using DPiHelpers on the window's root ancestor. IsWin81AndAbove probes once by running the
 * rectangle conversion on the first open form: an exception caches false, anything else caches
 * true. When the probe is false, values pass through unchanged.
 */
using Accessibility;
using RenneVo.Logging;
using RenneVo.DMS.Utilities;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RenneVo.AccessibleObject {
    public static class DPIAware {
        /// <summary>
        /// Null until the first probe; after that it caches the probe result for the process.
        /// </summary>
        private static bool? _isWindows81AndAbove;

        [DllImport("user32.dll", ExactSpelling = true)]
        public static extern IntPtr GetAncestor(IntPtr hwnd, GetAncestorFlags flags);
        public enum GetAncestorFlags : uint
        {
            GetParent = 1,
            GetRoot = 2,
            GetRootOwner = 3
        }

        //Use the following to get the handle of a point, then get the true window
        [DllImport("user32.dll")]
        public static extern IntPtr WindowFromPoint(int xPoint, int yPoint);

        /// <summary>
        /// Finds the window under the point and its root, converts to logical coordinates, then
        /// applies GetScaledPoint even when the conversion returned false.
        /// </summary>
        public static Point ScalePoint(Point point) {
            var hWnd = WindowFromPoint(point.X, point.Y);
            hWnd = GetMainWindow(hWnd);

            if (!IsWin81AndAbove()) {
                Log("No conversion required: " + point);
            } else {
                Point src = point;
                if (DPiHelpers.GetLogicalPointForPerMonitorDPI(hWnd, ref src)) {
                    Log("Converted from : " + point + " to " + src);
                } else {
                    Log("Conversion returned false : " + point);
                }
                DPiHelpers.GetScaledPoint(hWnd, ref src);
                return src;
            }
            return point;
        }

        /// <summary>
        /// Converts to physical coordinates and then scales; any exception returns the original
        /// rectangle.
        /// </summary>
        public static Rectangle ScaleRectangle(IntPtr hWnd, Rectangle rect) {
            if (!IsWin81AndAbove()) {
                Log("No conversion required: " + rect);
                return rect;
            } else {
                hWnd = GetMainWindow(hWnd);
                Rectangle converted = rect;
                try {
                    if (DPiHelpers.GetPhysicalRectForPerMonitorDPI(hWnd, ref converted)) {
                        Log("Converted from : " + rect + " to " + converted);
                    } else {
                        Log("Conversion returned false : " + rect);
                    }

                    DPiHelpers.GetScaledRect(hWnd, ref converted);
                    return converted;
                }
                catch (Exception ex) {
                    Log("Conversion exception: " + ex);
                    return rect;
                }
            }
        }

        public static Point CursorPosition {
            get {
                var position = Cursor.Position;
                return ScalePoint(position);
            }
        }

        private static void Log(string msg) {
            Logger.Log("DPI", msg);
        }

        public static bool IsWin81AndAbove() {
            if (_isWindows81AndAbove.HasValue) return _isWindows81AndAbove.Value;

            Log($"{Environment.OSVersion.Version.Major}.{Environment.OSVersion.Version.Minor}");

            try {
                // With no open forms this indexing throws, so the cached result becomes false.
                Rectangle source = Application.OpenForms[0].Bounds;
                if (!DPiHelpers.GetPhysicalRectForPerMonitorDPI(Application.OpenForms[0].Handle, ref source)) {
                    Log("** IsWin81AndAbove check failed but did not throw exception so DLLImport did not fail");
                }
            }
            catch {
                _isWindows81AndAbove = false;
                return false;
            }

            _isWindows81AndAbove = true;
            return true;
        }

        /// <summary>
        /// A zero handle stays zero; a root ancestor of Zero falls back to the window passed in.
        /// </summary>
        public static IntPtr GetMainWindow(IntPtr hWnd) {
            //Incoming hWnd check
            if (hWnd == IntPtr.Zero)
                return IntPtr.Zero;

            var ancestor = GetAncestor(hWnd, GetAncestorFlags.GetRoot);

            //Sometimes GetAncestor returns IntPtr.Zero, so fall back to the original window.
            if (ancestor != IntPtr.Zero)
                return ancestor;
            return hWnd;
        }
    }
}
