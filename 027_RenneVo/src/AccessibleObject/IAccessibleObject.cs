using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.AccessibleObject {
    /// <summary>
    /// One element of another application's accessibility tree (MSAA or the Java Access Bridge).
    /// </summary>
    public interface IAccessibleObject {
        IAccessibleObjectFactory Factory { get; }

        IAccessibleObject NavigateUp();
        IAccessibleObject NavigateDown();
        IAccessibleObject NavigateLeft();
        IAccessibleObject NavigateRight();
        IAccessibleObject NavigatePrevious();
        IAccessibleObject NavigateNext();
        IAccessibleObject NavigateParent();
        IAccessibleObject NavigateFocused();
        IAccessibleObject NavigateTop();
        IAccessibleObject NavigateChild(int index);
        void SetSafeParent(IAccessibleObject obj);
        bool IsAlive();

        int ChildCount { get; }
        List<IAccessibleObject> Children { get; }
        IAccessibleObject HitTest(Point point, out bool sameObject);
        IntPtr Window { get; }

        string accDefaultAction { get; }
        string accDescription { get; }
        string accHelp { get; }
        string accHelpFile { get; }
        int? accHelpTopic { get; }
        string accKeyboardShortcut { get; }
        string accName { get; }
        Rectangle? accLocation { get; }
        AccessibleRole accRole { get; }
        AccessibleStates accState { get; }
        string accValue { get; set; }

        void accSelect(AccessibleSelection selection);
        void accExecuteDefaultAction();
    }

    public interface IAccessibleObjectFactory {
        IAccessibleObject AccessibleObjectFromWindow(IntPtr hwnd);
        IAccessibleObject AccessibleObjectFromPoint(Point point);
    }

    /// <summary>
    /// The FindIt (image/zone search) service that a path's FindIt step asks.
    /// </summary>
    public interface IFindItHost {
        bool Find(string id, Rectangle area, out Rectangle found, out Point centre, out IAccessibleObject foundIt);
        bool IsFindItTypeInnerMatchRectangle(string id);
    }

    /// <summary>
    /// A path that cannot be parsed; the message names the position where parsing stopped.
    /// </summary>
    public class ParserException : Exception {
        public ParserException(string message, string input, int index)
            : base(message + " at position " + index + " in path: " + input) {
        }
    }
}
