/*
 * Covers a screen region with a borderless, topmost, nearly transparent window on which the user
 * drags out a rectangle with the mouse. Mouse down stores the start point, each move during a drag
 * rebuilds the rectangle and flashes an inverted frame, and mouse up stores the final rectangle,
 * raises OnDrawFormClosed and closes; Escape zeroes the rectangle and does the same. Cursor points
 * are converted through DPiHelpers on Windows 8.1 and above and through ApplyDpi otherwise.
 * GetDrawLocation converts the stored rectangle back, and a handler of OnDrawFormClosed can call
 * it because the event is raised before Close.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Drawing;
using System.Windows.Media;
using System.Threading;
using RenneVo.DMS.Utilities;
using RenneVo.Common;
using System.Windows.Interop;
using Point = System.Drawing.Point;
using Color = System.Drawing.Color;

namespace TextScraperForm
{
    public partial class DrawForm : Window
    {
        #region Events

        /// <summary>
        /// Raised by both mouse up and Escape, just before the window closes.
        /// </summary>
        public event EventHandler OnDrawFormClosed;

        #endregion


        public int ScreenNum { get; set; }

        public IntPtr Handle { get; set; }

        /// <summary>
        /// Applies the window styling, converts the requested region with the same DPI branch the
        /// mouse handlers use, then places the window a second time with the converted values.
        /// </summary>
        public DrawForm(int X, int Y, int width, int height, int screenNum)
        {
            InitializeComponent();

            Rectangle rc = new Rectangle(X, Y, width, height);

            Handle = new WindowInteropHelper(this).Handle;

            WindowStartupLocation = WindowStartupLocation.Manual;
            // The white background at 0.1 opacity keeps the screen visible while the window still
            // receives mouse input; AllowsTransparency needs WindowStyle None and must be set
            // before the window is shown.
            Opacity = 0.1;
            Background = System.Windows.Media.Brushes.White;
            WindowStyle = System.Windows.WindowStyle.None;
            ShowInTaskbar = false;
            AllowsTransparency = true;
            Topmost = true;
            Cursor = System.Windows.Input.Cursors.Cross;
            Left = X;
            Top = Y;
            Width = width;
            Height = height;

            ScreenNum = screenNum;
            if (Utility.IsWin81AndAbove())
            {
                DPiHelpers.GetPhysicalRectForPerMonitorDPI(Handle, ref rc);
            }
            else
            {
                // Without per-monitor support the region is divided by DPI/96: at 144 DPI a width
                // of 1920 becomes 1280.
                rc = ApplyDpi(rc);
            }

            X = rc.X;
            Y = rc.Y;
            width = rc.Width;
            height = rc.Height;
            // This second placement replaces the first one with the converted rectangle.
            Left = X;
            Top = Y;
            Width = width;
            Height = height;

            Console.WriteLine(string.Format("1.DrawForm {0} {1} {2} {3}", rc.Left, rc.Top, rc.Width, rc.Height));
        }

        /// <summary>
        /// True only between mouse down and mouse up, so move events outside a drag are ignored.
        /// </summary>
        bool _isDragging = false;

        /// <summary>
        /// Drag start in converted coordinates; every _location is built from this point and the
        /// current converted cursor point.
        /// </summary>
        Point _leftTopPt = new Point(0, 0);
        Rectangle _location = new Rectangle(0,0,0,0);

        /// <summary>
        /// On Windows 8.1 and above, converts _location to logical coordinates for this window and
        /// then to physical coordinates with no window; otherwise it multiplies by DPI/96. The
        /// result is written back into _location, so a later call starts from the converted value.
        /// </summary>
        public Rectangle GetDrawLocation()
        {
            Console.WriteLine(string.Format("GetDrawLocation"));
            Console.WriteLine(string.Format("1.GetDrawLocation {0} {1} {2} {3}", _location.Left, _location.Top, _location.Width, _location.Height));
            if (Utility.IsWin81AndAbove())
            {
                DPiHelpers.GetLogicalRectForPerMonitorDPI(Handle, ref _location);
                Console.WriteLine(string.Format("2.GetDrawLocation {0} {1} {2} {3}", _location.Left, _location.Top, _location.Width, _location.Height));
                DPiHelpers.GetPhysicalRectForPerMonitorDPI(IntPtr.Zero, ref _location);
                Console.WriteLine(string.Format("3.GetDrawLocation {0} {1} {2} {3}", _location.Left, _location.Top, _location.Width, _location.Height));

            }
            else
            {
                // Reverses ApplyDpi up to truncation: at 144 DPI, 301 becomes 200 on the way in
                // and 300 on the way back.
                _location = NotApplyDpi(_location);
            }

            Console.WriteLine(string.Format("4.GetDrawLocation {0} {1} {2} {3}", _location.Left, _location.Top, _location.Width, _location.Height));
            return _location;
        }

        /// <summary>
        /// Raw cursor positions, kept before any DPI conversion.
        /// </summary>
        Point _leftTopPtScreen = new Point(0, 0);
        Point _rightBottomPtScreen = new Point(0, 0);

        private void Window_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _isDragging = true;
            // Cursor.Position is in screen pixels, whichever element raised the event.
            _leftTopPtScreen = _leftTopPt = System.Windows.Forms.Cursor.Position;
            Console.WriteLine(string.Format("Window_PreviewMouseDown: X:{0},Y:{1}", _leftTopPt.X, _leftTopPt.Y));
            if (Utility.IsWin81AndAbove())
            {
                DPiHelpers.GetPhysicalPointForPerMonitorDPI(Handle, ref _leftTopPt);
            }
            else
            {
                _leftTopPt = ApplyDpi(_leftTopPt);
            }
        }

        private void Window_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (_isDragging)
                {
                    // Width and height come out negative when the cursor is above or left of the
                    // start point; the Rectangle keeps those signs.
                    Point rightBottomPt = _rightBottomPtScreen = System.Windows.Forms.Cursor.Position;
                    Console.WriteLine(string.Format("1.Window_PreviewMouseMove: X:{0},Y:{1}", rightBottomPt.X, rightBottomPt.Y));
                    if (Utility.IsWin81AndAbove())
                    {
                        DPiHelpers.GetPhysicalPointForPerMonitorDPI(Handle, ref rightBottomPt);
                        Console.WriteLine(string.Format("2.Window_PreviewMouseMove: X:{0},Y:{1}", rightBottomPt.X, rightBottomPt.Y));
                    }
                    else
                    {
                        rightBottomPt = ApplyDpi(rightBottomPt);
                    }
                    Console.WriteLine(string.Format("3.Window_PreviewMouseMove: X:{0},Y:{1}", rightBottomPt.X, rightBottomPt.Y));
                    _location = new Rectangle(_leftTopPt.X, _leftTopPt.Y, rightBottomPt.X - _leftTopPt.X, rightBottomPt.Y - _leftTopPt.Y);

                    // Drawing the same reversible frame twice inverts the screen and then restores
                    // it, so the frame flashes for about 10 ms and leaves no trace; the two calls
                    // must stay paired.
                    System.Windows.Forms.ControlPaint.DrawReversibleFrame(_location, Color.Black, System.Windows.Forms.FrameStyle.Thick);
                    Thread.Sleep(10);
                    System.Windows.Forms.ControlPaint.DrawReversibleFrame(_location, Color.Black, System.Windows.Forms.FrameStyle.Thick);
                }
            }
            catch (System.Exception exp)
            {
                // A failure during one move is only written to the console, so the drag carries
                // on.
                Console.WriteLine(string.Format("{0}", exp.Message));
            }
        }

        private void Window_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _isDragging = false;
            var rightBottomPt = System.Windows.Forms.Cursor.Position;
            Console.WriteLine(string.Format("Window_PreviewMouseUp: X:{0},Y:{1}", rightBottomPt.X, rightBottomPt.Y));
            if (Utility.IsWin81AndAbove())
            {
                DPiHelpers.GetPhysicalPointForPerMonitorDPI(Handle, ref rightBottomPt);
            }
            else
            {
                rightBottomPt = ApplyDpi(rightBottomPt);
            }
            // The final rectangle is rebuilt from the release point, so it does not depend on the
            // last move event.
            _location = new Rectangle(_leftTopPt.X, _leftTopPt.Y, rightBottomPt.X - _leftTopPt.X, rightBottomPt.Y - _leftTopPt.Y);

            System.Windows.Forms.ControlPaint.DrawReversibleFrame(_location, Color.Black, System.Windows.Forms.FrameStyle.Thick);
            Thread.Sleep(10);
            System.Windows.Forms.ControlPaint.DrawReversibleFrame(_location, Color.Black, System.Windows.Forms.FrameStyle.Thick);

            if (OnDrawFormClosed != null)
            {
                OnDrawFormClosed(this, EventArgs.Empty);
            }
            Close();
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                // Escape leaves an all-zero rectangle in place of a selection.
                _location = new Rectangle(0, 0, 0, 0);

                if (OnDrawFormClosed != null)
                {
                    OnDrawFormClosed(this, EventArgs.Empty);
                }
                Close();
            }
        }


        //绘制按照屏幕缩放因子置后的矩形
        public static Rectangle ApplyDpi(Rectangle rc)
        {
             // DPI is read from a Graphics on the desktop (null window handle); 96 is the 100%
             // scale, so at 96 DPI values pass through unchanged.
             double screenScaleX = 0, screenScaleY = 0;
            using (Graphics gx = Graphics.FromHwnd(IntPtr.Zero))
            {
                screenScaleX = gx.DpiX;
                screenScaleY = gx.DpiY;
            }

            //缩放后的
            rc.X = (int)(rc.X * 96 / screenScaleX);
            rc.Y = (int)(rc.Y * 96 / screenScaleY);
            rc.Width = (int)(rc.Width * 96 / screenScaleX);
            rc.Height = (int)(rc.Height * 96 / screenScaleY);
            return rc;
        }

        /// <summary>
        /// Applies the same scaling as the rectangle overload to a single cursor point.
        /// </summary>
        public static Point ApplyDpi(Point pt)
        {
            double screenScaleX = 0, screenScaleY = 0;
            using (Graphics gx = Graphics.FromHwnd(IntPtr.Zero))
            {
                screenScaleX = gx.DpiX;
                screenScaleY = gx.DpiY;
            }

            pt.X = (int)(pt.X * 96 / screenScaleX);
            pt.Y = (int)(pt.Y * 96 / screenScaleY);
            return pt;
        }

        /// <summary>
        /// Multiplies by DPI/96, and the int casts truncate each value toward zero.
        /// </summary>
        public static  Rectangle NotApplyDpi(Rectangle rc)
        {
            double screenScaleX = 0, screenScaleY = 0;
            using (Graphics gx = Graphics.FromHwnd(IntPtr.Zero))
            {
                screenScaleX = gx.DpiX;
                screenScaleY = gx.DpiY;
            }

            rc.X = (int)(rc.X * screenScaleX / 96);
            rc.Y = (int)(rc.Y * screenScaleY / 96);
            rc.Width = (int)(rc.Width * screenScaleX / 96);
            rc.Height = (int)(rc.Height * screenScaleY / 96);
            return rc;
        }
    }
}
