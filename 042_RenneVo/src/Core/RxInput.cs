using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace RenneVo.Core
{
    /// <summary>
    /// Input sent straight to windows through the window API (mouse clicks and characters as window messages), or as
    /// keyboard input to whatever window has the focus.
    /// </summary>
    public static class RxInput
    {
        public enum MouseClickMessageType
        {
            /// <summary>Waits until the window has handled each message.</summary>
            Send,
            /// <summary>Queues the messages and returns at once.</summary>
            Post
        }

        private const int WM_CHAR = 0x0102;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int MK_LBUTTON = 0x0001;
        private const int EM_SETSEL = 0x00B1;

        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(POINT point);

        [DllImport("user32.dll")]
        private static extern bool ScreenToClient(IntPtr hWnd, ref POINT point);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Clicks the left button at a screen point, on the window under it.
        /// </summary>
        public static void MouseClick(Point screenPoint, MouseClickMessageType type)
        {
            POINT point = new POINT { X = screenPoint.X, Y = screenPoint.Y };
            IntPtr window = WindowFromPoint(point);
            if (window == IntPtr.Zero)
                return;
            ScreenToClient(window, ref point);
            IntPtr position = (IntPtr)((point.Y << 16) | (point.X & 0xFFFF));
            Message(type, window, WM_LBUTTONDOWN, (IntPtr)MK_LBUTTON, position);
            Message(type, window, WM_LBUTTONUP, IntPtr.Zero, position);
        }

        /// <summary>
        /// Types the text into the window, one character message each.
        /// </summary>
        public static void SendKeys(IntPtr window, string text)
        {
            foreach (char c in text)
                SendMessage(window, WM_CHAR, (IntPtr)c, IntPtr.Zero);
        }

        /// <summary>
        /// Types the text as keyboard input to the focused window; with wait, returns once it was handled.
        /// </summary>
        public static void SendKeys2(string text, bool wait)
        {
            string keys = Escape(text);
            if (wait)
                System.Windows.Forms.SendKeys.SendWait(keys);
            else
                System.Windows.Forms.SendKeys.Send(keys);
        }

        /// <summary>
        /// Selects all the text of an edit window.
        /// </summary>
        public static void SelectAll(IntPtr window)
        {
            SendMessage(window, EM_SETSEL, IntPtr.Zero, (IntPtr)(-1));
        }

        private static void Message(MouseClickMessageType type, IntPtr window, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (type == MouseClickMessageType.Post)
                PostMessage(window, msg, wParam, lParam);
            else
                SendMessage(window, msg, wParam, lParam);
        }

        /// <summary>
        /// Text for SendKeys: the characters it treats as commands are sent as themselves.
        /// </summary>
        private static string Escape(string text)
        {
            StringBuilder keys = new StringBuilder();
            foreach (char c in text)
            {
                if ("+^%~(){}[]".IndexOf(c) >= 0)
                    keys.Append('{').Append(c).Append('}');
                else
                    keys.Append(c);
            }
            return keys.ToString();
        }
    }
}
