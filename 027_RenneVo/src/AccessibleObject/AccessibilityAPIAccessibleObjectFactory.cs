using System;
using System.Drawing;
using Accessibility;

namespace RenneVo.AccessibleObject {
    /// <summary>
    /// MSAA entry points: the client object of a window, or the element under a screen point.
    /// </summary>
    public class AccessibilityAPIAccessibleObjectFactory : IAccessibleObjectFactory {
        public IAccessibleObject AccessibleObjectFromWindow(IntPtr hwnd) {
            IAccessible acc = AccessibilityAPI.SafeAccessibleObjectFromWindow(hwnd);
            if (acc == null)
                return null;
            return new AccessibilityAPIAccessibleObject(acc);
        }

        public IAccessibleObject AccessibleObjectFromPoint(Point point) {
            object childId;
            IAccessible acc = AccessibilityAPI.SafeAccessibleObjectFromPoint(point, out childId);
            if (acc == null)
                return null;
            int? id = AccessibilityAPI.AsInt(childId);
            return new AccessibilityAPIAccessibleObject(acc, id ?? 0);
        }
    }
}
