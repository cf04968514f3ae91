/*
 * Wraps a Win32Window and passes each query and command straight to it. It exposes the handle,
 * visibility, text, thread, process, class and window state, along with focus, sizing, messaging
 * and rectangle calls. Parent and MainModule return new wrappers, or null when the inner window
 * has none.
 */
using System;
using System.Drawing;

namespace RenneVo.Scripting.Actions
{
	public class WindowInfo
	{
		/// <summary>
		/// Never null: the internal constructor rejects null, and the handle constructor always
		/// builds a new Win32Window.
		/// </summary>
		private readonly RenneVo.Core.Win32Window _win;
		internal WindowInfo(Core.Win32Window win)
		{
			if(win == null)
			{
				throw new ArgumentNullException("win");
			}
			_win = win;
		}

		public WindowInfo(IntPtr hwnd)
		{
			_win = new Core.Win32Window(hwnd);
		}

		public IntPtr HWnd
		{
			get
			{
				return _win.HWnd;
			}
		}

		public bool IsNull
		{
			get
			{
				return _win.IsNull;
			}
		}

		public bool IsVisible
		{
			get
			{
				return _win.IsVisible;
			}
		}

		public bool IsMainModule
		{
			get
			{
				return _win.IsMainModule;
			}
		}

		public WindowInfo MainModule
		{
			get
			{
				if(_win.MainModule == null)
				{
					return null;
				}
				return new WindowInfo(_win.MainModule);
			}
		}

		public WindowInfo Parent
		{
			get
			{
				if(_win.Parent != null)
				{
					return new WindowInfo(_win.Parent);
				}
				return null;
			}
		}

		public string Text
		{
			get
			{
				return _win.Text;
			}
		}

		public int ThreadId
		{
			get {return _win.ThreadId;}
		}

		public int ProcessId
		{
			get { return _win.ProcessId; }
		}

		public string ProcessName
		{
			get { return _win.ProcessName; }
		}

		public string ClassName
		{
			get { return _win.ClassName; }
		}

		public bool Minimized
		{
			get {return _win.Minimized;}
		}

		public bool Maximized
		{
			get {return _win.Maximized;}
		}

		public bool IsForegound
		{
			get { return _win.IsForegound; }
		}

		public void SetFocus()
		{
			_win.SetFocus();
		}

		public void SetWindowPosition(Point location, Size size)
		{
			_win.SetWindowPosition(location, size);
		}

		public void Restore()
		{
			_win.Restore();
		}

		public void Maximize()
		{
			_win.Maximize();
		}

		public void Minimize()
		{
			_win.Minimize();
		}

		public void Normalize()
		{
			_win.Normalize();
		}

		/// <summary>
		/// The inner call changes p in place, and its bool result is passed back unchanged.
		/// </summary>
		public bool ScreenToClient(ref Point p)
		{
			return _win.ScreenToClient(ref p);
		}

		public void BringWindowToTop()
		{
			_win.BringWindowToTop();
		}

		/// <summary>
		/// Unlike Parent and MainModule, this never returns null; if the inner FindChild returns
		/// null, the constructor throws ArgumentNullException.
		/// </summary>
		public WindowInfo FindChild(string className, string windowName)
		{
			return new WindowInfo(_win.FindChild(className, windowName));
		}

		public int SendMessage(int message, int wparam, int lparam)
		{
			return _win.SendMessage(message, wparam, lparam);
		}

		public int PostMessage(int message, int wparam, int lparam)
		{
			return _win.PostMessage(message, wparam, lparam);
		}

		/// <summary>
		/// Always passes true to the inner Flash call.
		/// </summary>
		public void Flash()
		{
			_win.Flash(true);
		}

		public void SetActiveWindow()
		{
			_win.SetActiveWindow();
	    }

        public Rectangle GetWindowRectangle()
        {
            return _win.GetWindowRectangle();
        }

        public Rectangle GetClientRectangle()
		{
			return _win.GetClientRectangle();
		}
    }
}
