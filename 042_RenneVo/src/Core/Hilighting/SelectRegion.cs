/*
 * Lets the user drag out a screen rectangle with the mouse and returns it, and separately draws or
 * erases a rectangle outline straight onto the desktop. SelectRegion's Start subscribes to global
 * mouse and key hooks, sets a cross cursor and pumps messages until a release or Escape sets
 * _completed. A press fixes the start point, each move highlights the rectangle from there to the
 * cursor, and the release returns the last highlighted rectangle. DesktopRectangle paints its
 * outline with a GDI pen on the desktop window's device context and erases it by asking Windows to
 * repaint the area around it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using RenneVo.Imaging;
using System.Runtime.InteropServices;
using WindowsHook;

namespace RenneVo.Core.Hilighting
{
     public class SelectRegion
    {
        #region Variables
        private static readonly CrossCursorManager cursorMgr = new CrossCursorManager();

        /// <summary>
        /// When this is non-zero, presses and moves are accepted only while the cursor is over this
        /// window. Start(out IntPtr) sets it to zero, so the whole screen counts.
        /// </summary>
        private IntPtr _trackingWindow = IntPtr.Zero;  
        private IntPtr _targetWindow = IntPtr.Zero;   //the window selected for target

        /// <summary>
        /// The rectangle last passed to the highlighter. It becomes the result on release, and it
        /// stays Rectangle.Empty if the mouse never moved after the press.
        /// </summary>
        private Rectangle _nowShowingRect = Rectangle.Empty;
        private Rectangle _onDeckRect = Rectangle.Empty;

        private Point _regionStartPoint = Point.Empty;
        private Point _regionEndPoint = Point.Empty;
        private Point _onDeckPoint = Point.Empty;

        private readonly HilightManager _hilightManager = new HilightManager(Color.Firebrick, false, 30000);

        private bool _hooked=false;

        private bool _completed = false;
        private Rectangle _result;
        #endregion

        #region Event Handling

        public event EventHandler RegionStartPointSelected;
        public event EventHandler RegionEndPointSelected;

        #endregion

        #region public methods
        /// <summary>
        /// Blocks the caller by calling Application.DoEvents in a loop until a mouse release or
        /// Escape ends the selection, with the region limited to targetWindow. The finally block
        /// removes the hooks and restores the cursor even if a handler throws. Returns
        /// Rectangle.Empty on Escape.
        /// </summary>
        public Rectangle Start(IntPtr targetWindow)
        {
            HookInstall();
            CrossCursorOn();
            _trackingWindow = targetWindow;

            try
            {
                while (!_completed)
                {
                    Application.DoEvents();
                }
            }
            finally
            {
                HookUninstall();
                CrossCursorOff();
            }

            return _result;
        }

        /// <summary>
        /// Runs the same loop as the other overload but with no window limit. foundWindow receives
        /// the window that was under the cursor at the press, or IntPtr.Zero if no press happened.
        /// </summary>
        public Rectangle Start(out IntPtr foundWindow)
        {
            HookInstall();
            CrossCursorOn();
            _trackingWindow = IntPtr.Zero;
            try
            {
                while (!_completed)
                {
                    Application.DoEvents();
                }
            }
            finally
            {
                HookUninstall();
                CrossCursorOff();
            }
            foundWindow = _targetWindow;
            return _result;
        }

        public bool Hooked
        {
            get { return _hooked; }
            set { _hooked = value; }
        }


        public Point RegionEndPoint
        {
            get
            {
                return _regionEndPoint;
            }

        }
        public Point RegionStartPoint
        {
            get
            {
                return _regionStartPoint;
            }
        }
        #endregion

        #region Mouse Event Handling
        private void HookInstall()
        {
            HookManager.MouseDown += new MouseEventHandler(OnMouseDown);
            HookManager.MouseUp += new MouseEventHandler(OnMouseUp);
            HookManager.MouseMove += new MouseEventHandler(OnMouseMove);
            HookManager.KeyPress += new KeyPressEventHandler(OnKeyPress);
        }

        /// <summary>
        /// Removal with new delegates works because delegate equality compares target and method,
        /// so each one matches the handler added in HookInstall.
        /// </summary>
        private void HookUninstall()
        {
            HookManager.MouseDown -= new MouseEventHandler(OnMouseDown);
            HookManager.MouseUp -= new MouseEventHandler(OnMouseUp);
            HookManager.MouseMove -= new MouseEventHandler(OnMouseMove);
            HookManager.KeyPress -= new KeyPressEventHandler(OnKeyPress);
       
        }

       
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            _onDeckPoint.X = e.X;
            _onDeckPoint.Y = e.Y;

            TrackRegion();
        }

        /// <summary>
        /// Any button release ends the selection, whether or not a press was recorded inside the
        /// tracking window.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            ((MouseEventExtArgs)(e)).Handled = true;
            RegionComplete();
        }

        private void OnMouseDown(object sender , MouseEventArgs e)
        {
            ((MouseEventExtArgs)(e)).Handled = true;
           RegionStart();
        }

        /// <summary>
        /// Every key is marked handled. Only Escape (character 27) cancels, which hides the
        /// highlight and returns an empty rectangle.
        /// </summary>
        public void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                _hilightManager.Hide();
                _result = Rectangle.Empty;
                _completed = true;
            }
            e.Handled = true;
        }

    #endregion

    #region Private Methods

        /// <summary>
        /// Turns two corners into a rectangle with non-negative size whatever the drag direction.
        /// Anchor (100,50) and current (40,80) give X 40, Y 50, width 60 and height 30.
        /// </summary>
        private static Rectangle CalcRegion(Point anchor, Point current)
        {
            return new Rectangle(Math.Min(anchor.X, current.X),
                Math.Min(anchor.Y, current.Y),
                Math.Max(anchor.X, current.X) - Math.Min(anchor.X, current.X),
                Math.Max(anchor.Y, current.Y) - Math.Min(anchor.Y, current.Y));
        }

        private void TrackRegion()
        {
            // Skips moves outside the tracking window and moves before any press. The window test
            // uses the event's coordinates, while the rectangle below uses Cursor.Position. A
            // press exactly at screen point (0,0) equals Point.Empty, so it also counts as no
            // press.
            if (((_trackingWindow != IntPtr.Zero) && !Utility.IsPointOverWindow(_trackingWindow, _onDeckPoint.X, _onDeckPoint.Y, true)) || RegionStartPoint == Point.Empty)
            {
                return;
            }

            _onDeckRect = CalcRegion(RegionStartPoint, Cursor.Position);

            // An unchanged rectangle is not sent again, so the highlighter is redrawn only when
            // the selection changes.
            if (_onDeckRect == _nowShowingRect)
            {
                return;
            }

            _nowShowingRect = _onDeckRect;

            _hilightManager.Hilight(new Rectangle(_nowShowingRect.X, _nowShowingRect.Y, _nowShowingRect.Width, _nowShowingRect.Height));
        }

        private static void CrossCursorOn()
        {
            cursorMgr.SetToCross();
        }

        private static void CrossCursorOff()
        {
            cursorMgr.Restore();
        }

    #endregion

        private void RegionStart()
        {
            if (_trackingWindow != IntPtr.Zero)
            {
                if (!Utility.IsPointOverWindow(_trackingWindow, Cursor.Position.X, Cursor.Position.Y, true))
                {
                    return;
                }
            }

            _targetWindow = Utility.WindowFromPoint(Cursor.Position);
            _regionStartPoint = new Point(Cursor.Position.X, Cursor.Position.Y);

            if (RegionStartPointSelected != null)
            {
                RegionStartPointSelected(this, EventArgs.Empty);
            }
        }

        private void RegionComplete()
        {
            _regionEndPoint = new Point(Cursor.Position.X, Cursor.Position.Y);

            if (RegionEndPointSelected != null)
            {
                RegionEndPointSelected(this, EventArgs.Empty);
            }

            _hilightManager.Hide();
            // The result is the last highlighted rectangle, not one built from the end point just
            // stored.
            _result = _nowShowingRect;
            _completed = true;
            // Lets pending messages, such as those from hiding the highlight, be processed right
            // away.
            Application.DoEvents();
        }
    }

  }

namespace RenneVo.Core.Hilighting
{
    public class DesktopRectangle: IDisposable
    {
        /// <summary>
        /// The field order matches the Win32 RECT layout (left, top, right, bottom), which
        /// RedrawWindow and DrawFocusRect take by reference.
        /// </summary>
        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// Set by Clear and reset by each draw, so repeated Clear or Dispose calls repaint the
        /// screen only once per drawing.
        /// </summary>
        private bool _beenCleared;
        

        private const int PS_SOLID = 0;

        private const int RDW_INVALIDATE = 0x0001;
        private const int RDW_INTERNALPAINT = 0x0002;
        private const int RDW_ERASE = 0x0004;

        private const int RDW_VALIDATE = 0x0008;
        private const int RDW_NOINTERNALPAINT = 0x0010;
        private const int RDW_NOERASE = 0x0020;

        private const int RDW_NOCHILDREN = 0x0040;
        private const int RDW_ALLCHILDREN = 0x0080;

        private const int RDW_UPDATENOW = 0x0100;
        private const int RDW_ERASENOW = 0x0200;

        private const int RDW_FRAME = 0x0400;
        private const int RDW_NOFRAME = 0x0800;

        private Color _color;
        private int _thickness;
        private Rectangle _rectangle;

        [DllImport("user32", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        static extern int GetWindowDC(int hwnd);

        [DllImport("user32", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        static extern int GetDesktopWindow();

        [DllImport("user32", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        static extern int ReleaseDC(int hWnd, int hDC);

        [DllImport("gdi32", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        static extern int CreatePen(int nPenStyle, int nWidth, int crColor);

        [DllImport("gdi32", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        static extern int SelectObject(int hDC, int hObject);

        [DllImport("gdi32", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        static extern int DeleteObject(int hObject);

        [DllImport("gdi32", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        static extern int MoveToEx(int hdc, int x, int y, int lpPoint);

        [DllImport("gdi32", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        static extern int LineTo(int hdc, int x, int y);

        [DllImport("user32", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        static extern bool RedrawWindow(int hwnd, ref RECT rect, int region, int flags);

        [DllImport("user32", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        static extern bool DrawFocusRect(IntPtr hDC, [In()] ref RECT lprc);

        [DllImport("gdi32.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern uint SetTextColor(IntPtr hdc, int crColor);

        /// <summary>
        /// Draws at once on construction. There is no window here, so nothing erases the outline
        /// until Clear or Dispose asks Windows to repaint that area.
        /// </summary>
        public DesktopRectangle(Rectangle rect, int thickness, Color color)
        {
            _rectangle = rect;
            _thickness = thickness;
            _color = color;

            DrawRectangle(rect, _thickness, _color);
        }

        public void RedrawRectangle()
        {
            Clear();
            DrawRectangle(_rectangle, _thickness, _color);
        }

        public void Clear()
        {
            if (_beenCleared)
            {
                return;
            }

            _beenCleared = true;

            // Rebuilds the area the outline covered and widens it by one more thickness on each
            // side. With rectangle (10,10,100,50) and thickness 3, the drawn rectangle is
            // (7,7,106,56) and the erased RECT runs from (4,4) to (119,69).
            Rectangle drawRect = GetOffsetRect(_rectangle, Thickness);

            RECT rect = new RECT();

            rect.left = drawRect.Left - Thickness;
            rect.top = drawRect.Top - Thickness;
            rect.right = drawRect.Right + 2 * Thickness;
            rect.bottom = drawRect.Bottom + 2 * Thickness;

            // A zero window handle makes RedrawWindow work on the desktop. The flags erase and
            // invalidate the area and repaint it and its child windows at once. A successful call
            // is followed by a DoEvents pass to process the resulting messages.
            if (RedrawWindow(0, ref rect, 0, RDW_ERASE | RDW_INVALIDATE | RDW_UPDATENOW | RDW_ERASENOW | RDW_ALLCHILDREN))
            { Application.DoEvents(); }
        }

        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
                RedrawRectangle();
            }
        }

        public int Thickness
        {
            get
            {
                return _thickness;
            }
            // Changing thickness does not redraw. It takes effect at the next draw or Clear, and
            // Clear uses the current value to size the erased area.
            set
            {
                _thickness = value;
            }
        }

        public Rectangle Rectangle
        {
            get
            {
                return _rectangle;
            }
            set
            {
                _rectangle = value;
                RedrawRectangle();
            }
        }

        private static Rectangle GetOffsetRect(Rectangle rect, int offset)
        {
            return new Rectangle(rect.X - offset, rect.Y - offset, rect.Width + offset * 2, rect.Height + offset * 2);
        }

        private void DrawRectangle(Rectangle rect, int thickness, Color color)
        {
            _beenCleared = false;

            rect = GetOffsetRect(rect, thickness);
            // The variable holds a device context for the whole desktop window, not a window
            // handle, and it is released at the end.
            int hwnd = GetWindowDC(GetDesktopWindow());
            // Packs the color into a Win32 COLORREF, with red in the low byte, then green, then
            // blue. Pure red gives 255 and pure blue gives 16711680.
            int ip = (color.R+(color.G *256)+(color.B *65536));

            int hPen = CreatePen(PS_SOLID, thickness, ip);
            // SelectObject returns the previously selected pen, which is kept so it can be put
            // back before the new pen is deleted.
            int hOPen = SelectObject(hwnd, hPen);

            Point upperLeft = new Point(rect.Left, rect.Top);
            MoveToEx(hwnd, upperLeft.X, upperLeft.Y, 0);
            LineTo(hwnd, upperLeft.X + rect.Width, upperLeft.Y);
            LineTo(hwnd, upperLeft.X + rect.Width, upperLeft.Y + rect.Height);
            LineTo(hwnd, upperLeft.X, upperLeft.Y + rect.Height);
            LineTo(hwnd, upperLeft.X, upperLeft.Y);
            
            // A GDI object should not be deleted while it is selected into a device context, so
            // the old pen is restored before DeleteObject.
            SelectObject(hwnd, hOPen); 

            DeleteObject(hPen);
            ReleaseDC(GetDesktopWindow(), hwnd);
        }

        #region IDisposable Members

        public  void Dispose()
        {
            Clear();
        }

        #endregion
    }
}
