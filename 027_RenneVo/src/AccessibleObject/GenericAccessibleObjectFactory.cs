/*
 * Chooses between a Java Access Bridge factory and the standard accessibility API factory. The
 * Java factory exists only if the bridge was available when the instance was built, and it is used
 * only while UseJAB is true. For windows it also requires IsJavaWindow to be nonzero. A null Java
 * result falls through to a new standard factory.
 */
using RenneVo.AccessibleObject.Java;
using RenneVo.Java;
using System;
using System.Drawing;

namespace RenneVo.AccessibleObject {
    public class GenericAccessibleObjectFactory : IAccessibleObjectFactory {
        /// <summary>
        /// Static, so the setting applies to every instance, including Default.
        /// </summary>
        private static bool _useJAB = true;
        public static bool UseJAB {
            get {
                return _useJAB;
            }
            set {
                _useJAB = value;
            }
        }

        private AccessibilityAPIAccessibleObjectFactory AccessibilityAPIFactory;
        private JABAccessibleObjectFactory AccessibilityJavaFactory;

        public GenericAccessibleObjectFactory() {
            this.AccessibilityAPIFactory = new AccessibilityAPIAccessibleObjectFactory();
            if (JABWrapper.IsJABAvailable())
                this.AccessibilityJavaFactory = JABAccessibleObjectFactory.GetInstance();
        }

        /// <summary>
        /// Built when the type initialises, so Default checks the bridge only at that moment.
        /// </summary>
        public static GenericAccessibleObjectFactory Default = new GenericAccessibleObjectFactory();

        public IAccessibleObject AccessibleObjectFromWindow(IntPtr hwnd) {
            if (this.AccessibilityJavaFactory != null)
                if (JABWrapper.IsJavaWindow(hwnd) != 0)
                    if (UseJAB) {
                        var desc2 = AccessibilityJavaFactory.AccessibleObjectFromWindow(hwnd);
                        if (desc2 != null)
                            return desc2;
                    }
            {
                return new AccessibilityAPIAccessibleObjectFactory().AccessibleObjectFromWindow(hwnd);
            }
        }

        public IAccessibleObject AccessibleObjectFromPoint(Point point) {
            // For points there is no Java window check; the Java factory is asked first whenever
            // it exists.
            if (AccessibilityJavaFactory != null)
                if (UseJAB) {
                    var desc2 = AccessibilityJavaFactory.AccessibleObjectFromPoint(point);
                    if (desc2 != null)
                        return desc2;
                }
            {
                return new AccessibilityAPIAccessibleObjectFactory().AccessibleObjectFromPoint(point);
            }
        }
    }
}
