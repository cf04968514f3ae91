using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// A top-level desktop window, by its handle.
	/// </summary>
	public class MtWindow
	{
		private const int SW_MAXIMIZE = 3;
		private const int SW_MINIMIZE = 6;
		private const int SW_RESTORE = 9;
		private const int GWL_EXSTYLE = -20;
		private const int WS_EX_TOOLWINDOW = 0x80;
		private const int WM_CLOSE = 0x10;
		private const uint SWP_NOSIZE = 0x1;
		private const uint SWP_NOMOVE = 0x2;
		private const uint SWP_NOZORDER = 0x4;
		private const uint SWP_NOACTIVATE = 0x10;
		private static readonly IntPtr HWND_TOP = IntPtr.Zero;
		private static readonly IntPtr HWND_BOTTOM = new IntPtr(1);

		private IntPtr m_Handle;

		public MtWindow(IntPtr handle)
		{
			m_Handle = handle;
		}

		public IntPtr Handle { get { return m_Handle; } }

		/// <summary>
		/// The foreground window, or null when there is none.
		/// </summary>
		public static MtWindow ActiveWindow
		{
			get
			{
				IntPtr handle = GetForegroundWindow();
				return (handle == IntPtr.Zero) ? null : new MtWindow(handle);
			}
		}

		/// <summary>
		/// Gets the top-level windows, front to back, whose title is the given one (or starts with it
		/// when partialMatch) and whose kind is among the styles: Visible/NotVisible, and Normal/Tool.
		/// </summary>
		public static MtWindow[] GetWindows(string title, bool partialMatch, bool ignoreCase, MtWindowStyles styles)
		{
			ArrayList wins = new ArrayList();
			EnumWindows(delegate(IntPtr hWnd, IntPtr lParam)
			{
				MtWindow win = new MtWindow(hWnd);
				string text = win.Text;
				bool titleMatches = partialMatch ? (string.Compare(text, 0, title, 0, title.Length, ignoreCase) == 0 && text.Length >= title.Length) :
					(string.Compare(text, title, ignoreCase) == 0);
				MtWindowStyles kind = (IsWindowVisible(hWnd) ? MtWindowStyles.Visible : MtWindowStyles.NotVisible) |
					(((GetWindowLong(hWnd, GWL_EXSTYLE) & WS_EX_TOOLWINDOW) != 0) ? MtWindowStyles.Tool : MtWindowStyles.Normal);
				if (titleMatches && (kind & styles) == kind)
					wins.Add(win);
				return true;
			}, IntPtr.Zero);
			return (MtWindow[]) wins.ToArray(typeof(MtWindow));
		}

		public void Activate() { SetForegroundWindow(m_Handle); }
		public void BringToFront() { SetWindowPos(m_Handle, HWND_TOP, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE); }
		public void SendToBack() { SetWindowPos(m_Handle, HWND_BOTTOM, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE); }
		public void Close() { PostMessage(m_Handle, WM_CLOSE, IntPtr.Zero, IntPtr.Zero); }
		public void Maximize() { ShowWindow(m_Handle, SW_MAXIMIZE); }
		public void Minimize() { ShowWindow(m_Handle, SW_MINIMIZE); }
		public void Restore() { ShowWindow(m_Handle, SW_RESTORE); }

		public Point Location
		{
			get { return Bounds.Location; }
			set { SetWindowPos(m_Handle, IntPtr.Zero, value.X, value.Y, 0, 0, SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE); }
		}

		public Size Size
		{
			get { return Bounds.Size; }
			set { SetWindowPos(m_Handle, IntPtr.Zero, 0, 0, value.Width, value.Height, SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE); }
		}

		public string Text
		{
			get
			{
				StringBuilder text = new StringBuilder(GetWindowTextLength(m_Handle) + 1);
				GetWindowText(m_Handle, text, text.Capacity);
				return text.ToString();
			}
			set { SetWindowText(m_Handle, (value == null) ? "" : value); }
		}

		private Rectangle Bounds
		{
			get
			{
				RECT r;
				GetWindowRect(m_Handle, out r);
				return Rectangle.FromLTRB(r.Left, r.Top, r.Right, r.Bottom);
			}
		}

		private struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}

		private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

		[DllImport("user32.dll")]
		private static extern IntPtr GetForegroundWindow();
		[DllImport("user32.dll")]
		private static extern bool EnumWindows(EnumWindowsProc callback, IntPtr lParam);
		[DllImport("user32.dll")]
		private static extern bool IsWindowVisible(IntPtr hWnd);
		[DllImport("user32.dll")]
		private static extern int GetWindowLong(IntPtr hWnd, int index);
		[DllImport("user32.dll")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);
		[DllImport("user32.dll")]
		private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);
		[DllImport("user32.dll")]
		private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll")]
		private static extern bool ShowWindow(IntPtr hWnd, int cmdShow);
		[DllImport("user32.dll")]
		private static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int GetWindowTextLength(IntPtr hWnd);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int maxCount);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern bool SetWindowText(IntPtr hWnd, string text);
	}
}
