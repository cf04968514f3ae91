/*
 * Wraps one native window handle and exposes its position, show state, text, class, owning process
 * and thread, z-order, flashing and screen captures through P/Invoke calls into user32 and gdi32.
 * An instance holds only the handle plus process name, upper-case process name and class name,
 * which are cached on first read, so equality and hashing go by handle alone. Most members forward
 * the stored handle to one native function. The capture properties first raise the window and
 * sleep so it is drawn, then copy its device context into a new bitmap. Children fills a
 * per-instance list field from an enumeration callback and clears it afterwards.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;


namespace RenneVo.Core
{
    /// <summary>
    /// Fields in left, top, right, bottom order match the native rectangle filled by GetWindowRect
    /// and GetClientRect. Width and Height are edge differences, so left 10 and right 110 give
    /// Width 100.
    /// </summary>
    public struct Rect
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        public int Width
        {
            get { return right - left; }
        }

        public int Height
        {
            get { return bottom - top; }
        }
    }

    [Serializable]
    public class Win32Window
    {
        /// <summary>
        /// Public and the sole identity of the instance; Equals, GetHashCode and every wrapper read
        /// it directly.
        /// </summary>
        public IntPtr hWnd;

        /// <summary>
        /// Non-null only while Children is enumerating; EnumerateChildProc appends to it.
        /// </summary>
        private ArrayList windowList;

        /// <summary>
        /// Show commands for ShowWindow; Restore, Maximize, Minimize and Normalize pass SW_RESTORE,
        /// SW_MAXIMIZE, SW_MINIMIZE and SW_NORMAL.
        /// </summary>
        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_NORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_MAXIMIZE = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_SHOW = 5;
        private const int SW_MINIMIZE = 6;
        private const int SW_SHOWMINNOACTIVE = 7;
        private const int SW_SHOWNA = 8;
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;
        private const int SW_FORCEMINIMIZE = 11;
        private const int SW_MAX = 11;
        private const uint SWP_NOACTIVATE = 0x0010;


		/// <summary>
		/// Filled on first read by the matching properties and never cleared afterwards, so later
		/// reads return the first value.
		/// </summary>
		private string _processNameUpperCase = null;
		private string _processName = null;
		private string _className = null;

        /// <summary>
        /// Extended-style index for Get/SetWindowLong; MakeToolWindow ORs WS_EX_TOOLWINDOW into
        /// that style.
        /// </summary>
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_TOOLWINDOW = 0x0080;

        /// <summary>
        /// Insert-after values for the int overload of SetWindowPos; ShowNoActivate passes
        /// HWND_TOPMOST.
        /// </summary>
        public const int HWND_BOTTOM = 1;
        public const int HWND_TOP = 0;
        public const int HWND_TOPMOST = -1;

        /// <summary>
        /// Bit flags combined with OR; Move passes SWP_NOSIZE | SWP_SHOWWINDOW | SWP_NOOWNERZORDER,
        /// which is 0x0241.
        /// </summary>
        public const uint SWP_NOSIZE = 0x0001;
        public const uint SWP_NOMOVE = 0x0002;
        public const uint SWP_SHOWWINDOW = 0x0040;
        public const uint SWP_NOOWNERZORDER = 0x0200;



        [DllImport("user32.dll", SetLastError = true, EntryPoint = "SetFocus", CharSet = CharSet.Unicode)]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        /// <summary>
        /// Takes the handle as int, so callers pass HWnd.ToInt32().
        /// </summary>
        [DllImport("user32")]
        public static extern int ShowWindow(int hwnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll", EntryPoint = "ScreenToClient")]
        public static extern bool ScreenToClient(IntPtr hWnd, ref Point lpPoint);

        [DllImport("user32.dll", EntryPoint = "GetTopWindow")]
        private static extern IntPtr GetTopWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetWindow", SetLastError = true)]
        private static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        [DllImport("user32.dll", EntryPoint = "BringWindowToTop")]
        private static extern bool BringWindowToTop(IntPtr window);

        [DllImport("user32.dll", EntryPoint = "FindWindowEx")]
        private static extern IntPtr FindWindowEx(IntPtr parent, IntPtr childAfter, string className, string windowName);

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindowWin32(string className, string windowName);

        /// <summary>
        /// Overload taking the insert-after window as int, so Move and ShowNoActivate can pass
        /// constants such as 0, -1 and -2 directly.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        public static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr window, int message, int wparam, int lparam);

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern int PostMessage(IntPtr window, int message, int wparam, int lparam);

        [DllImport("user32.dll", EntryPoint = "GetParent")]
        private static extern IntPtr GetParent(IntPtr window);

        [DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
        private static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern IntPtr SetForegroundWindow(IntPtr hwnd);

        [DllImport("user32.dll", EntryPoint = "GetLastActivePopup")]
        private static extern IntPtr GetLastActivePopup(IntPtr window);

        /// <summary>
        /// copyCount includes room for the terminating null, which is why Text sizes its buffer at
        /// length + 1.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int GetWindowText(IntPtr window, [In, Out]StringBuilder text, int copyCount);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool SetWindowText(IntPtr window, [MarshalAs(UnmanagedType.LPTStr)] string text);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int GetClassName(IntPtr hwnd, StringBuilder buffer, int bufferLen);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int GetWindowTextLength(IntPtr window);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr window, int index, int value);

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        private static extern int GetWindowLong(IntPtr window, int index);

        [DllImport("user32.dll", EntryPoint = "FlashWindowEx", CharSet = CharSet.Unicode)]
        private static extern bool FlashWindowEx(IntPtr fi);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "SetActiveWindow")]
        private static extern IntPtr SetActiveWindow(IntPtr hwnd);

        /// <summary>
        /// Callback for EnumChildWindows; returning true keeps the enumeration going.
        /// </summary>
        private delegate bool EnumWindowsProc(IntPtr window, int i);

        [DllImport("user32.dll", EntryPoint = "EnumChildWindows")]
        private static extern bool EnumChildWindows(IntPtr window, EnumWindowsProc callback, int i);

        /// <summary>
        /// Both overloads return the thread ID; this one also writes the process ID into processId,
        /// while the IntPtr overload lets ThreadId pass IntPtr.Zero to skip it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern int GetWindowThreadProcessId(IntPtr window, ref int processId);
        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern int GetWindowThreadProcessId(IntPtr window, IntPtr ptr);

        [DllImport("user32.dll", EntryPoint = "GetWindowPlacement")]
        private static extern bool GetWindowPlacement(IntPtr window, ref WindowPlacement position);

        [DllImport("user32.dll", EntryPoint = "SetWindowPlacement")]
        private static extern bool SetWindowPlacement(IntPtr window, ref WindowPlacement position);

        [DllImport("user32.dll", EntryPoint = "IsChild")]
        private static extern bool IsChild(IntPtr parent, IntPtr window);

        [DllImport("user32.dll", EntryPoint = "IsIconic")]
        private static extern bool IsIconic(IntPtr window);

        [DllImport("user32.dll", EntryPoint = "IsZoomed")]
        private static extern bool IsZoomed(IntPtr window);

        [DllImport("user32.dll", EntryPoint = "IsWindowVisible")]
        public static extern bool IsWindowVisible(IntPtr hwnd);

        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        private static extern IntPtr GetWindowDC(IntPtr hwnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDC(IntPtr hwnd, IntPtr dc);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        private static extern bool GetWindowRect(IntPtr hwnd, ref Rect rectangle);

        [DllImport("user32.dll", EntryPoint = "GetClientRect")]
        private static extern bool GetClientRect(IntPtr hwnd, ref Rect rectangle);

        /// <summary>
        /// Raster operation that copies source pixels unchanged; every BitBlt call here uses it.
        /// </summary>
        private static int SRCCOPY = 0x00CC0020;

        [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        private static extern ulong BitBlt(IntPtr hDestDC, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int dwRop);

        [DllImport("user32.dll", EntryPoint = "GetWindowInfo")]
        private static extern bool GetWindowInfo(IntPtr hwnd, ref WindowInfo info);

        /// <summary>
        /// Mirrors the native window-info block; size must be set to the struct size before
        /// GetWindowInfo, which the capture properties do with sizeof. The Rectangle fields take
        /// four ints each, so X and Y receive the left and top edges, and only X and Y are read.
        /// </summary>
        private struct WindowInfo
        {
            public int size;
            public Rectangle window;
            public Rectangle client;
            public int style;
            public int exStyle;
            public int windowStatus;
            public uint xWindowBorders;
            public uint yWindowBorders;
            public short atomWindowtype;
            public short creatorVersion;
        }

      

		#region Minimize Flashing

		/// <summary>
		/// ALL is CAPTION | TRAY (1 | 2 = 3), and TIMERNOFG (0x0C) includes the TIMER bit 0x04.
		/// </summary>
		public enum FlashWINFOFlags : uint
		{
			FLASHW_STOP = 0,
			FLASHW_CAPTION = 0x00000001,
			FLASHW_TRAY = 0x00000002,
			FLASHW_ALL = 0x00000003,
			FLASHW_TIMER = 0x00000004,
			FLASHW_TIMERNOFG = 0x0000000C
		}

        /// <summary>
        /// A sequential-layout class, because Flash marshals it by hand into unmanaged memory for
        /// FlashWindowEx, which takes an IntPtr; cbSize must equal its marshalled size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint flags;
            public uint count;
            public uint timeout;
        }

		#endregion

		#region Modal Dialog Support

		[DllImport("user32.dll", EntryPoint = "GetClassLongA", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int GetClassLong(IntPtr hWnd, int Index);

		/// <summary>
		/// IsBlockedModally treats a disabled window as blocked by a modal dialog.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "IsWindowEnabled", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern bool IsWindowEnabled(IntPtr hWnd);

		#endregion


		/// <summary>
		/// VK_LCONTROL: 0xA2 
		/// </summary>
		private const int VK_LCONTROL = 0xA2;

		/// <summary>
		/// The result is negative when the high bit is set, which IsControlKeyPressed reads as the
		/// key being down.
		/// </summary>
		[DllImport("user32", EntryPoint = "GetKeyState")]
		public static extern short GetKeyState(int nVirtKey);




        /// <summary>
        /// Stores the handle without checking it; a zero handle is allowed and reported by IsNull.
        /// </summary>
        public Win32Window(IntPtr window)
        {
            hWnd = window;
        }

        /// <summary>
        /// Looks up the owning process by ID and waits for it to go idle; any exception, for
        /// example an exited process or one without a message loop, is swallowed and the call
        /// returns at once.
        /// </summary>
        public void WaitForInputIdle(int timeoutInMS)
        {
            try
            {
                Process p = Process.GetProcessById(ProcessId);
                p.WaitForInputIdle(timeoutInMS);
            }
            catch
            {
            }
        }

        public IntPtr HWnd
        {
            get { return hWnd; }
        }

        public void SetFocus()
        {
            Win32Window.SetFocus(HWnd);
        }

        public string DisplayHWnd
        {
            get { return this.ToString(); }
        }

        /// <summary>
        /// Hex text of the handle, so a handle of 0x1A2B gives "1A2B"; DisplayHWnd uses this.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0:X}", HWnd.ToInt32());
        }

        /// <summary>
        /// IntPtr.Zero is the top insert position, and since SWP_NOZORDER is not set the window is
        /// also raised to the top of the z-order.
        /// </summary>
        public void SetWindowPosition(Point location, Size size)
        {
            Win32Window.SetWindowPos(HWnd, IntPtr.Zero, location.X, location.Y, size.Width, size.Height, SWP_SHOWWINDOW);
        }

        public void Restore()
        {
            Win32Window.ShowWindow(HWnd.ToInt32(), SW_RESTORE);
        }

        public void Maximize()
        {
            Win32Window.ShowWindow(HWnd.ToInt32(), SW_MAXIMIZE);
        }

        public void Minimize()
        {
            Win32Window.ShowWindow(HWnd.ToInt32(), SW_MINIMIZE);
        }

        public void Normalize()
        {
            Win32Window.ShowWindow(HWnd.ToInt32(), SW_NORMAL);
        }

        public bool ScreenToClient(ref Point p)
        {
            return Win32Window.ScreenToClient(HWnd, ref p);
        }

        /// <summary>
        /// Two wrappers made separately for the same handle compare equal, which matches
        /// GetHashCode hashing the handle.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is Win32Window && ((Win32Window)obj).hWnd == hWnd);
        }

        public override int GetHashCode()
        {
            return hWnd.GetHashCode();
        }

        /// <summary>
        /// With SWP_NOSIZE the 0, 0 size is ignored; insert-after 0 still applies because z-order
        /// is not suppressed.
        /// </summary>
        public void Move(Point point)
        {
            SetWindowPos(hWnd, 0, point.X, point.Y, 0, 0, SWP_NOSIZE | SWP_SHOWWINDOW | SWP_NOOWNERZORDER);
        }

        public bool IsNull
        {
            get { return hWnd == IntPtr.Zero; }

        }

        public bool IsVisible
        {
            get { return IsWindowVisible(hWnd); }
        }

        /// <summary>
        /// True only when this handle is the main window of its owning process; GetProcessById
        /// throws if that process no longer exists.
        /// </summary>
        public bool IsMainModule
        {
            get
            {
                return MainModuleHandle == hWnd;
            }
        }

        public IntPtr MainModuleHandle
        {
            get
            {
                Process p = Process.GetProcessById(ProcessId);
                p.Refresh();
                return p.MainWindowHandle;
            }
        }

        public Win32Window MainModule
        {
            get
            {
                return new Win32Window(MainModuleHandle);
            }
        }

        /// <summary>
        /// EnumChildWindows calls EnumerateChildProc synchronously for every descendant, so the
        /// list is complete when it returns. The field is then reset to null, and the caller gets a
        /// fresh list on each read.
        /// </summary>
        public ArrayList Children // of Win32Window
        {
            get
            {
                windowList = new ArrayList();
                EnumChildWindows(hWnd, new EnumWindowsProc(EnumerateChildProc), 0);
                ArrayList temp = windowList;
                windowList = null;

                return temp;
            }
        }

        private bool EnumerateChildProc(IntPtr window, int i)
        {
            windowList.Add(new Win32Window(window));
            return true;
        }

        /// <summary>
        /// Returns the icon of the owning process's main window rather than of this handle; any
        /// failure, such as an exited process, falls back to the NoIcon.ico resource.
        /// </summary>
        public Icon GetIcon(IconSize size)
        {
            try
            {
                Process p = Process.GetProcessById(ProcessId);
                string s = p.ProcessName;

                return AppIcon.GetAppIcon(p.MainWindowHandle);
            }
            catch (Exception e)
            {
                return ResourceManager.GetIcon("NoIcon.ico");
            }
        }

        /// <summary>
        /// Gets the window with highest z order from the provided list.
        /// </summary>
        /// <param name="targets"></param>
        /// <returns></returns>
        public static Win32Window GetWindowWithHighestZOrder(Win32Window[] targets)
        {
			// Copies the handles out and defers to the IntPtr overload; returns null when no
			// target is found, including for an empty array.
			IntPtr hr = IntPtr.Zero;
			IntPtr[] w = new IntPtr[targets.Length];

			for( int i = 0; i < w.Length; i++ )
			{
				w[i] = targets[i].hWnd;
			}

			hr = GetWindowWithHighestZOrder(w);

            if (hr == IntPtr.Zero)
                return null;

            return new Win32Window(hr);
        }


        /// <summary>
        /// Gets the window with highest z order from the provided list.
        /// </summary>
        /// <param name="targets"></param>
        /// <returns></returns>
        public static IntPtr GetWindowWithHighestZOrder(IntPtr[] targets)
        {

            // Walks top-level windows from the top of the z-order downward and returns the first
            // one in targets. With z-order A, B, C and targets {C, B}, B is returned; child
            // windows never match, and zero comes back when the chain ends without a match.
            const uint GW_HWNDNEXT = 2;
            IntPtr curWindow = GetTopWindow(IntPtr.Zero);

            while (true)
            {
                if (curWindow == IntPtr.Zero)
                {
                    return IntPtr.Zero;
                }

                int index = Array.IndexOf(targets, curWindow);

                if (index >= 0)
                {
                    return targets[index];
                }

                curWindow = GetWindow(curWindow, GW_HWNDNEXT);
            }
        }


        /// <summary>
        /// Lets ShowNoActivate re-invoke itself on the active form's UI thread.
        /// </summary>
        public delegate void ShowNoActivateDel();

        /// <summary>
        /// Shows window but does not allow it to grab focus
        /// </summary>
        public void ShowNoActivate()
        {
            // Needs an active form of this application to choose where the window goes; if none is
            // active, nothing happens.
            Form frm = System.Windows.Forms.Form.ActiveForm;

            if (frm == null)
                return;

            if (frm.InvokeRequired)
            {
                frm.Invoke(new ShowNoActivateDel(ShowNoActivate));
                return;
            }


            // A minimized window is not raised; Flash(true) flashes only its taskbar button unless
            // it is already the foreground window.
            if (Minimized)
            {
                this.Flash(true);
                return;
            }

            // Places the window just below the active topmost form, then clears topmost. In the
            // other branch it is made topmost and then cleared at once, which lifts it above
            // normal windows. The flag value 19 is 16 + 2 + 1 (no activate, no move, no size), so
            // neither branch activates, moves or resizes it.
            if (frm.TopMost)
            {
                SetWindowPos(HWnd, frm.Handle.ToInt32(), 0, 0, 0, 0, 19 /* SWP_NOACTIVATE | SWP_NOMOVE | SWP_NOSIZE */);
                SetWindowPos(HWnd, -2 /* HWND_NOTOPMOST */, 0, 0, 0, 0, 19 /* SWP_NOACTIVATE | SWP_NOMOVE | SWP_NOSIZE */);
            }
            else
            {
                SetWindowPos(HWnd, HWND_TOPMOST/*-1*/, 0, 0, 0, 0, 19 /* SWP_NOACTIVATE | SWP_NOMOVE | SWP_NOSIZE */);
                SetWindowPos(HWnd, -2 /* HWND_NOTOPMOST */, 0, 0, 0, 0, 19 /* SWP_NOACTIVATE | SWP_NOMOVE | SWP_NOSIZE */);
            }

            // Tells the window it is inactive, so it does not behave as the focused window after
            // being raised.
            SendMessage(6 /* WM_ACTIVATE */, 0 /* WA_INACTIVE */, 0);

        }


        public static Win32Window DesktopWindow
        {
            get { return new Win32Window(GetDesktopWindow()); }
        }

        /// <summary>
        /// The getter always returns a wrapper, possibly of a zero handle; the setter asks the
        /// system to foreground value's handle and throws on null.
        /// </summary>
        public static Win32Window ForegroundWindow
        {
            get { return new Win32Window(GetForegroundWindow()); }
            set { SetForegroundWindow(value.hWnd); }
        }

        /// <summary>
        /// The native call is skipped when the window is already foreground, but the 50 ms sleep
        /// always happens, giving the window time to repaint.
        /// </summary>
        public void BringWindowToTop()
        {
            if (Win32Window.ForegroundWindow.hWnd != hWnd)
                BringWindowToTop(hWnd);

            System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// Searches direct children only and never returns null; a failed search yields a wrapper
        /// whose IsNull is true, unlike the static FindWindow.
        /// </summary>
        public Win32Window FindChild(string className, string windowName)
        {
            return new Win32Window(FindWindowEx(hWnd, IntPtr.Zero, className, windowName));
        }

        public static Win32Window FindWindow(string className, string windowName)
        {
            IntPtr handle = FindWindowWin32(className, windowName);

            if (handle == IntPtr.Zero)
                return null;

            return new Win32Window(handle);
        }

        /// <summary>
        /// Also true for deeper descendants, not just direct children.
        /// </summary>
        public static bool IsChild(Win32Window parent, Win32Window window)
        {
            return IsChild(parent.hWnd, window.hWnd);
        }

        public bool IsChildHandle(IntPtr handle)
        {
            return IsChild(HWnd, handle);
        }

        /// <summary>
        /// Blocks until the target window processes the message; PostMessage below only queues it
        /// and returns.
        /// </summary>
        public int SendMessage(int message, int wparam, int lparam)
        {
            return Win32Window.SendMessage(hWnd, message, wparam, lparam);
        }

        public int PostMessage(int message, int wparam, int lparam)
        {
            return Win32Window.PostMessage(hWnd, message, wparam, lparam);
        }

        /// <summary>
        /// Returns null rather than a zero-handle wrapper when there is no parent.
        /// </summary>
        public Win32Window Parent
        {
            get
            {
                if (GetParent(hWnd) == IntPtr.Zero)
                {
                    return null;
                }
                else
                {
                    return new Win32Window(GetParent(hWnd));
                }
            }
        }

        /// <summary>
        /// The native call returns the window itself when it has no active popup; that case becomes
        /// a zero-handle wrapper (IsNull true), not null.
        /// </summary>
        public Win32Window LastActivePopup
        {
            get
            {
                IntPtr ptr = Win32Window.GetLastActivePopup(hWnd);
                if (ptr == hWnd)
                    return new Win32Window(IntPtr.Zero);

                return new Win32Window(ptr);
            }
        }

        public String Text
        {
            get
            {
                try
                {
                    // Capacity is the length plus one for the terminating null; any exception
                    // yields an empty string.
                    StringBuilder sb = new StringBuilder(GetWindowTextLength(hWnd) + 1);
                    GetWindowText(hWnd, sb, sb.Capacity);
                    return sb.ToString();
                }
                catch
                {
                    return "";
                }

            }

            set { SetWindowText(hWnd, value); }
        }

        public int TextLength
        {
            get { return GetWindowTextLength(hWnd); }
        }

        public int GetWindowLong(int index)
        {
            return GetWindowLong(hWnd, index);
        }

        /// <summary>
        /// Returns the previous value at index.
        /// </summary>
        public int SetWindowLong(int index, int value)
        {
            return SetWindowLong(hWnd, index, value);
        }

        /// <summary>
        /// Zero when the handle is not a window, which IsValid relies on.
        /// </summary>
        public int ThreadId
        {
            get
            {
                return GetWindowThreadProcessId(hWnd, IntPtr.Zero);
            }
        }

        public bool IsValid()
        {
            return (ThreadId > 0);
        }

        /// <summary>
        /// Stays zero if the handle is not a window, since the native call then writes nothing.
        /// </summary>
        public int ProcessId
        {
            get
            {
                int id = 0;
                Win32Window.GetWindowThreadProcessId(hWnd, ref id);
                return id;
            }
        }

		public string ProcessNameUpperCase
		{
			get
			{
				if( _processNameUpperCase == null )
					_processNameUpperCase = ProcessName.ToUpper();
				
				return _processNameUpperCase;
			}
		}

		public string ProcessName
		{
			get
			{
				// GetProcessById throws if the process has exited; the cache stays null in that
				// case, so the next read tries again.
				if( _processName == null )
					_processName = System.Diagnostics.Process.GetProcessById( this.ProcessId ).ProcessName;

				return _processName;
			}
		}

		public string ClassName
		{
			get
			{
				if( _className == null )
				{
					// 256 characters covers the longest class name; if the call fails the empty
					// result is cached and returned from then on.
					StringBuilder ClassName = new StringBuilder(256);
					GetClassName(hWnd, ClassName, ClassName.Capacity);
					_className =  ClassName.ToString();
				}
				return _className;
			}
		}

        public WindowPlacement WindowPlacement
        {
            get
            {
                // The getter passes a default-filled struct and returns whatever the native call
                // writes into it; the setter applies value as given.
                WindowPlacement p = new WindowPlacement();
                Win32Window.GetWindowPlacement(hWnd, ref p);
                return p;
            }
            set
            {
                Win32Window.SetWindowPlacement(hWnd, ref value);
            }
        }

        public void Flash(bool newScenario)
        {
			if( hWnd == IntPtr.Zero )
				return;

            // The foreground window is read up front so the newScenario branch can stop flashing
            // when this window already has focus.
            IntPtr foregroundWindow = Win32Window.GetForegroundWindow();
            IntPtr inPtrHwnd = this.hWnd;

            Win32Window.FLASHWINFO fInfo = new Win32Window.FLASHWINFO();

            fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(fInfo));
            fInfo.hwnd = inPtrHwnd;
            // One flash, and a zero timeout uses the system's default blink rate.
            fInfo.count = 1;
            fInfo.timeout = 0;
            IntPtr fInfoPtr = Marshal.AllocHGlobal(
                Marshal.SizeOf(fInfo));

            // Without newScenario the caption and tray both flash; with it, a foreground window
            // gets STOP and any other window flashes only its taskbar button.
            if (!newScenario)
            {
                fInfo.flags = (uint)Win32Window.FlashWINFOFlags.FLASHW_ALL;
            }
            else if (foregroundWindow == inPtrHwnd)
            {
                fInfo.flags = (uint)Win32Window.FlashWINFOFlags.FLASHW_STOP;
            }
            else
            {
                fInfo.flags = (uint)Win32Window.FlashWINFOFlags.FLASHW_TRAY;
            }

            try
            {
                // FlashWindowEx takes a pointer here, so the struct is copied into the unmanaged
                // buffer before the call and its marshalled copy destroyed afterwards.
                Marshal.StructureToPtr(fInfo, fInfoPtr, true);
                Win32Window.FlashWindowEx(fInfoPtr);
                Marshal.DestroyStructure(fInfoPtr, typeof(FLASHWINFO));
            }
            catch
            {
                // something like flash window is not a crtical event,
                // alow us to succeed without bringing down the house
            }
        }

        public bool Minimized
        {
            get
            {
                return Win32Window.IsIconic(hWnd);
            }
        }

        public bool Maximized
        {
            get
            {
                return Win32Window.IsZoomed(hWnd);
            }
        }

        /// <summary>
        /// Reads the extended style and ORs in the tool-window bit, keeping every other bit; a
        /// second call changes nothing.
        /// </summary>
        public void MakeToolWindow()
        {
            int wl = GetWindowLong(GWL_EXSTYLE);
            SetWindowLong(GWL_EXSTYLE, wl | WS_EX_TOOLWINDOW);
        }

        public void SetActiveWindow()
        {
            Win32Window.SetActiveWindow(HWnd);
        }

        public bool IsBlockedModally
        {
            get
            {
                return !Win32Window.IsWindowEnabled(HWnd);
            }
        }

        /// <summary>
        /// Only the left Control key is tested, so holding only the right Control key reads false.
        /// </summary>
        public static bool IsControlKeyPressed()
        {
            // only the most-significant bit of GetKeyState tells whether the key is down

            return (GetKeyState(VK_LCONTROL) < 0);

        }

        /// <summary>
        /// Screen coordinates including the frame; the rectangle stays all zero if the call fails.
        /// </summary>
        public Rect GetWindowRect()
        {
            Rect rectangle = new Rect();
            Win32Window.GetWindowRect(this.hWnd, ref rectangle);
            return rectangle;
        }

        /// <summary>
        /// Uses the restored position from the placement, so a maximized or minimized window
        /// reports its normal bounds, not its current ones.
        /// </summary>
        public System.Drawing.Rectangle GetWindowRectangle()
        {
            WindowPlacement wp = this.WindowPlacement;

            return new System.Drawing.Rectangle(new System.Drawing.Point(wp.normalPosition.X, wp.normalPosition.Y), new System.Drawing.Size(wp.normalPosition.Width, wp.normalPosition.Height));
        }

        /// <summary>
        /// GetClientRect puts left and top at zero, so the location is (0, 0) and the size is the
        /// client area.
        /// </summary>
        public System.Drawing.Rectangle GetClientRectangle()
        {
            Rect rect = this.GetClientRect();
            return new System.Drawing.Rectangle(new System.Drawing.Point(rect.left, rect.top), new System.Drawing.Size(rect.Width, rect.Height));
        }

        public Rect GetClientRect()
        {
            Rect rectangle = new Rect();
            Win32Window.GetClientRect(this.hWnd, ref rectangle);
            return rectangle;
        }

        /// <summary>
        /// Copies a screen region from the desktop window's DC into a new 24-bit bitmap. Rectangle
        /// (100, 50, 200, 80) yields a 200 by 80 image taken from screen point (100, 50). Both HDCs
        /// are released before the Graphics is disposed, and the caller owns the returned image.
        /// </summary>
        public static Image GetScreenBitmap(Rectangle screenRect)
        {
            Bitmap bitmap = new Bitmap(screenRect.Width, screenRect.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            Graphics g = Graphics.FromImage(bitmap);

            IntPtr hdcDest = g.GetHdc();

            IntPtr hDesktopWindow = Win32Window.GetDesktopWindow();
            IntPtr hdcSrc = Win32Window.GetWindowDC(hDesktopWindow);


            Win32Window.BitBlt(hdcDest, 0, 0, screenRect.Width, screenRect.Height, hdcSrc, screenRect.X, screenRect.Y, Win32Window.SRCCOPY);

            Win32Window.ReleaseDC(hDesktopWindow, hdcSrc);
            g.ReleaseHdc(hdcDest);
            g.Dispose();

            return bitmap;
        }

        /// <summary>
        /// Same copy as GetScreenBitmap for the primary screen's full bounds, read from the origin.
        /// </summary>
        public static Image DesktopAsBitmap
        {
            get
            {
                Bitmap bitmap = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                Graphics g = Graphics.FromImage(bitmap);

                IntPtr hdcDest = g.GetHdc();

                IntPtr hDesktopWindow = Win32Window.GetDesktopWindow();
                IntPtr hdcSrc = Win32Window.GetWindowDC(hDesktopWindow);


                Win32Window.BitBlt(hdcDest, 0, 0, Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height, hdcSrc, 0, 0, Win32Window.SRCCOPY);

                Win32Window.ReleaseDC(hDesktopWindow, hdcSrc);
                g.ReleaseHdc(hdcDest);
                g.Dispose();


                return bitmap;
            }
        }

        /// <summary>
        /// unsafe is needed for sizeof on WindowInfo. The window is raised and given about 550 ms
        /// in total (50 in BringWindowToTop plus 500 here) to draw. Null comes back for a zero
        /// handle or a failed query. The whole window, frame included, is copied from its own DC
        /// starting at 0, 0.
        /// </summary>
        public unsafe Image WindowAsBitmap
        {
            get
            {
                if (this.IsNull)
                    return null;

                // make the window active
                this.BringWindowToTop();

                // delay to ensure the window is completly drawn on the screen
                System.Threading.Thread.Sleep(500);

                Rect rect = new Rect();
                if (GetWindowRect(hWnd, ref rect) == false)
                    return null;

                WindowInfo desk = new WindowInfo();
                desk.size = sizeof(WindowInfo);
                if (Win32Window.GetWindowInfo(hWnd, ref desk) == false)
                    return null;

                Bitmap bitmap = new Bitmap(rect.Width, rect.Height);

                Graphics g = Graphics.FromImage(bitmap);

                IntPtr hdcDest = g.GetHdc();

                IntPtr hdcSrc = Win32Window.GetWindowDC(hWnd);

                Win32Window.BitBlt(hdcDest, 0, 0, rect.Width, rect.Height, hdcSrc, 0, 0, Win32Window.SRCCOPY);

                Win32Window.ReleaseDC(hWnd, hdcSrc);

                g.ReleaseHdc(hdcDest);

                g.Dispose();

                return bitmap;
            }
        }

        public unsafe Image WindowClientAsBitmap
        {
            get
            {
                if (this.IsNull)
                    return null;

                // make the window active
                this.BringWindowToTop();

                // delay to ensure the window is completly drawn on the screen
                System.Threading.Thread.Sleep(500);

                Rect rect = new Rect();
                if (GetClientRect(hWnd, ref rect) == false)
                    return null;

                WindowInfo desk = new WindowInfo();
                desk.size = sizeof(WindowInfo);
                if (Win32Window.GetWindowInfo(hWnd, ref desk) == false)
                    return null;

                // The client origin's offset inside the window DC; a window left edge of 100 and
                // client left of 108 give xOffset 8, so the frame is skipped.
                int xOffset = desk.client.X - desk.window.X;
                int yOffset = desk.client.Y - desk.window.Y;

                // The size comes from GetClientRect, so only the client area is copied.
                Size s = new Size(rect.Width, rect.Height);

                Bitmap bitmap = new Bitmap(s.Width, s.Height);

                Graphics g = Graphics.FromImage(bitmap);

                IntPtr hdcDest = g.GetHdc();

                IntPtr hdcSrc = Win32Window.GetWindowDC(hWnd);

                Win32Window.BitBlt(hdcDest, 0, 0, s.Width, s.Height, hdcSrc, xOffset, yOffset, Win32Window.SRCCOPY);

                Win32Window.ReleaseDC(hWnd, hdcSrc);

                g.ReleaseHdc(hdcDest);

                g.Dispose();

                return bitmap;
            }
        }



        /// <summary>
        /// Compared against a fresh foreground lookup on every read.
        /// </summary>
        public bool IsForegound
        {
            get { return hWnd == Win32Window.ForegroundWindow.hWnd; }
        }

    }
}
