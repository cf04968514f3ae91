using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Accessibility;

namespace RenneVo.AccessibleObject {
    /// <summary>
    /// MSAA (oleacc) calls. The Safe* forms return null or a default instead of throwing when the
    /// element is gone or does not support the call.
    /// </summary>
    public static class AccessibilityAPI {
        private const uint OBJID_CLIENT = 0xFFFFFFFC;
        private static Guid IID_IAccessible = new Guid("618736E0-3C3D-11CF-810C-00AA00389B71");

        [StructLayout(LayoutKind.Sequential)]
        private struct POINT {
            public int X;
            public int Y;
        }

        [DllImport("oleacc.dll")]
        public static extern int AccessibleChildren(IAccessible paccContainer, int iChildStart, int cChildren, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] object[] rgvarChildren, out int pcObtained);

        [DllImport("oleacc.dll")]
        private static extern int AccessibleObjectFromWindow(IntPtr hwnd, uint dwObjectID, ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out IAccessible ppvObject);

        [DllImport("oleacc.dll")]
        private static extern int AccessibleObjectFromPoint(POINT pt, [MarshalAs(UnmanagedType.Interface)] out IAccessible ppacc, out object pvarChild);

        [DllImport("oleacc.dll")]
        private static extern int WindowFromAccessibleObject(IAccessible pacc, out IntPtr phwnd);

        public static IAccessible SafeAccessibleObjectFromWindow(IntPtr hwnd) {
            try {
                IAccessible acc;
                if (AccessibleObjectFromWindow(hwnd, OBJID_CLIENT, ref IID_IAccessible, out acc) == 0)
                    return acc;
            }
            catch { }
            return null;
        }

        public static IAccessible SafeAccessibleObjectFromPoint(Point point, out object childId) {
            childId = null;
            try {
                IAccessible acc;
                if (AccessibleObjectFromPoint(new POINT { X = point.X, Y = point.Y }, out acc, out childId) == 0)
                    return acc;
            }
            catch { }
            return null;
        }

        public static IntPtr SafeWindowFromAccessibleObject(IAccessible acc) {
            try {
                IntPtr hwnd;
                if (acc != null && WindowFromAccessibleObject(acc, out hwnd) == 0)
                    return hwnd;
            }
            catch { }
            return IntPtr.Zero;
        }

        public static int? AsInt(object value) {
            if (value is int)
                return (int)value;
            return null;
        }

        public static IAccessible SafeAccChild(IAccessible acc, int childId) {
            try {
                return acc.get_accChild(childId) as IAccessible;
            }
            catch {
                return null;
            }
        }

        public static object SafeAccNavigate(IAccessible acc, int childId, AccessibleNavigation direction) {
            try {
                return acc.accNavigate((int)direction, childId);
            }
            catch {
                return null;
            }
        }

        public static IAccessible SafeAccParent(IAccessible acc) {
            try {
                return acc.accParent as IAccessible;
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// The focused element as an interface: child id 0 is acc itself, another id its child.
        /// </summary>
        public static IAccessible SafeAccFocus(IAccessible acc) {
            try {
                object focus = acc.accFocus;
                int? id = AsInt(focus);
                if (id != null)
                    return id.Value == 0 ? acc : SafeAccChild(acc, id.Value);
                return focus as IAccessible;
            }
            catch {
                return null;
            }
        }

        public static int SafeAccChildCount(IAccessible acc) {
            try {
                return acc.accChildCount;
            }
            catch {
                return 0;
            }
        }

        public static object SafeAccHitTest(IAccessible acc, Point point) {
            try {
                return acc.accHitTest(point.X, point.Y);
            }
            catch {
                return null;
            }
        }

        public static string SafeName(IAccessible acc, int childId) {
            try { return acc.get_accName(childId); } catch { return null; }
        }

        public static string SafeValue(IAccessible acc, int childId) {
            try { return acc.get_accValue(childId); } catch { return null; }
        }

        public static string SafeDescription(IAccessible acc, int childId) {
            try { return acc.get_accDescription(childId); } catch { return null; }
        }

        public static string SafeHelp(IAccessible acc, int childId) {
            try { return acc.get_accHelp(childId); } catch { return null; }
        }

        public static string SafeHelpFile(IAccessible acc, int childId) {
            try {
                string file;
                acc.get_accHelpTopic(out file, childId);
                return file;
            }
            catch {
                return null;
            }
        }

        public static int? SafeHelpTopic(IAccessible acc, int childId) {
            try {
                string file;
                return acc.get_accHelpTopic(out file, childId);
            }
            catch {
                return null;
            }
        }

        public static string SafeKeyboardShortcut(IAccessible acc, int childId) {
            try { return acc.get_accKeyboardShortcut(childId); } catch { return null; }
        }

        public static string SafeDefaultAction(IAccessible acc, int childId) {
            try { return acc.get_accDefaultAction(childId); } catch { return null; }
        }

        public static Rectangle? SafeLocation(IAccessible acc, int childId) {
            try {
                int left, top, width, height;
                acc.accLocation(out left, out top, out width, out height, childId);
                return new Rectangle(left, top, width, height);
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// A role given as a string (an application's own role) comes back in nativeRole, with role
        /// None.
        /// </summary>
        public static AccessibleRole SafeRole(IAccessible acc, int childId, out string nativeRole) {
            nativeRole = null;
            try {
                object role = acc.get_accRole(childId);
                int? id = AsInt(role);
                if (id != null)
                    return (AccessibleRole)id.Value;
                nativeRole = role as string;
            }
            catch { }
            return AccessibleRole.None;
        }

        public static AccessibleStates SafeState(IAccessible acc, int childId) {
            try {
                int? state = AsInt(acc.get_accState(childId));
                return state != null ? (AccessibleStates)state.Value : AccessibleStates.None;
            }
            catch {
                return AccessibleStates.None;
            }
        }

        public static void SafeSetValue(IAccessible acc, int childId, string value) {
            try { acc.set_accValue(childId, value); } catch { }
        }

        public static void SafeSelect(IAccessible acc, int childId, AccessibleSelection selection) {
            try { acc.accSelect((int)selection, childId); } catch { }
        }

        public static void SafeDoDefaultAction(IAccessible acc, int childId) {
            try { acc.accDoDefaultAction(childId); } catch { }
        }
    }

    /// <summary>
    /// Walks a COM IEnumVARIANT (an MSAA container's children) one item at a time.
    /// </summary>
    public class EnumerableVARIANTProxy : System.Collections.Generic.IEnumerable<object> {
        private readonly System.Runtime.InteropServices.ComTypes.IEnumVARIANT _enum;

        public EnumerableVARIANTProxy(System.Runtime.InteropServices.ComTypes.IEnumVARIANT enumVariant) {
            _enum = enumVariant;
        }

        public System.Collections.Generic.IEnumerator<object> GetEnumerator() {
            _enum.Reset();
            object[] item = new object[1];
            while (_enum.Next(1, item, IntPtr.Zero) == 0) {
                yield return item[0];
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }
}
