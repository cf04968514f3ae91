// Stand-in for the WindowsHook global mouse/keyboard hook library (HookManager, MouseEventExtArgs). Global hooks need
// the Windows desktop, a host these machines lack: handlers can be added and removed, and no event is ever raised.
using System;
using System.Windows.Forms;

namespace WindowsHook
{
    /// <summary>Mouse event data that a handler can mark as handled, to keep the event from other windows.</summary>
    public class MouseEventExtArgs : MouseEventArgs
    {
        public MouseEventExtArgs(MouseButtons buttons, int clicks, int x, int y, int delta)
            : base(buttons, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }
    }

    /// <summary>System-wide mouse and keyboard events (never raised by this stand-in).</summary>
    public static class HookManager
    {
        public static event MouseEventHandler MouseDown;
        public static event MouseEventHandler MouseUp;
        public static event MouseEventHandler MouseMove;
        public static event EventHandler<MouseEventExtArgs> MouseMoveExt;
        public static event MouseEventHandler MouseWheel;
        public static event KeyPressEventHandler KeyPress;
        public static event KeyEventHandler KeyDown;
        public static event KeyEventHandler KeyUp;

        /// <summary>The system's double-click time in milliseconds.</summary>
        public static int GetDoubleClickTime()
        {
            return SystemInformation.DoubleClickTime;
        }
    }
}
