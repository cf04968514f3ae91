/*
 * Decides whether two accessible objects stand for the same element from their own properties
 * only. Two Application roles match at once; otherwise role, location presence and value, name,
 * window handle, child count and state must all agree. A differing window handle is allowed when
 * the first object's process is named chrome or msedge, found through GetWindowThreadProcessId.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RenneVo.AccessibleObject {
    public static class AccessibleObjects {
        [DllImport("user32.dll")]
        private static extern int GetWindowThreadProcessId(IntPtr window, ref int processId);

        //Doesn't account for parent, only knowledge of this object
        public static bool AccMatch(IAccessibleObject a, IAccessibleObject b) {
            if (a == null || b == null)
                return false;

            //loose
            if (a.accRole == AccessibleRole.Application && b.accRole == AccessibleRole.Application)
                return true;

            if (a.accRole != b.accRole) //Never OK
                return false;

            var rect_a = a.accLocation;
            var rect_b = b.accLocation;

            // Both locations must be present or both missing before their values are compared.
            if ((rect_a != null) != (rect_b != null)) //One but not both are null
                return false;
            if (rect_a != null && rect_b != null && rect_a.Value != rect_b.Value)
                return false;
            if (a.accName != b.accName)
                return false;
            // Only a's process is checked, so the outcome can depend on the argument order.
            if (a.Window != b.Window && !IsChrome(a) && !IsEdge(a)) //Chrome messes this up. It does go back to old handles.
                return false;

            if (a.ChildCount != b.ChildCount)
                return false;
            if (a.accState != b.accState)
                return false;

            return true;
        }

        public static bool IsChrome(IAccessibleObject acc) {
            try {
                var processId = 0;

                // Any failure, such as a process that has ended, counts as not a match.
                GetWindowThreadProcessId(acc.Window, ref processId);
                return Process.GetProcessById(processId).ProcessName.ToLower() == "chrome";
            }
            catch {
                return false;
            }
        }

        public static bool IsEdge(IAccessibleObject acc) {
            try {
                var processId = 0;
                GetWindowThreadProcessId(acc.Window, ref processId);
                return Process.GetProcessById(processId).ProcessName.ToLower() == "msedge";
            }
            catch {
                return false;
            }
        }
    }
}
