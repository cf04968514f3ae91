/*
 * Shows a borderless, transparent, topmost window over one screen on which the user drags out a
 * rectangle with the mouse. The constructor scales the screen's pixel bounds to 96-DPI units and
 * sizes the window to match. Mouse moves place two guide lines at the cursor, a press records the
 * start point, and further moves rebuild the selection rectangle. Release or Escape closes the
 * window and raises OnDrawFormClosed. Positions are kept in 96-DPI units and turned back into
 * pixels only by GetDrawLocation.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Forms;
using System.Drawing;


namespace RenneVo.DMS
{
    /// <summary>
    /// DrawForm.xaml の相互作用ロジック
    /// </summary>
    public partial class DrawForm : Window
    {
        /// <summary>
        /// Set by a mouse press and cleared on release; mouse moves resize the selection only while
        /// it is set.
        /// </summary>
        private bool _isDragging = false;
        /// <summary>
        /// Drag start point in 96-DPI units and global screen coordinates, not relative to this
        /// window.
        /// </summary>
        private System.Drawing.Point _leftTopPt = new System.Drawing.Point(0, 0);

        /// <summary>
        /// Last selection in 96-DPI global coordinates; it stays all-zero if no drag happened and
        /// is reset to zero on Escape.
        /// </summary>
        private Rectangle _location = new Rectangle(0, 0, 0, 0);
        public int ScreenNum { get; set; }
        /// <summary>
        /// Screen this window covers, looked up by ScreenNum; its top-left corner is subtracted
        /// from global positions to get positions inside the window.
        /// </summary>
        Screen screen = null;

        public event EventHandler OnDrawFormClosed;

        public DrawForm(int X, int Y, int width, int height, int screenNum)
        {
            InitializeComponent();
            Rectangle rc = new Rectangle(X, Y, width, height);

            // The caller passes pixel bounds, but WPF Left, Top, Width and Height take 96-DPI
            // units, so the rectangle is scaled first; at 144 DPI a 1920x1080 screen becomes
            // 1280x720.
            rc = ApplyDpi(rc);

            X = rc.X;
            Y = rc.Y;
            width = rc.Width;
            height = rc.Height;

            WindowStartupLocation = WindowStartupLocation.Manual;
            WindowStyle = WindowStyle.None;
            ShowInTaskbar = false;
            AllowsTransparency = true;
            Topmost = true;
            this.Cursor = System.Windows.Input.Cursors.None;
            this.Left = X;
            this.Top = Y;
            this.Width = width;
            this.Height = height;
            ScreenNum = screenNum;

            // The vertical and horizontal guides span the whole window, so they form a crosshair
            // once Move positions them.
            Y_Axis.Height = height;
            X_Axis.Width = width;

            // ScreenNum must be a valid index into Screen.AllScreens or this line throws.
            screen = Screen.AllScreens[ScreenNum];

            // The guides stay hidden until the first mouse move, so they never show at a stale
            // spot.
            Y_Axis.Visibility = Visibility.Hidden;
            X_Axis.Visibility = Visibility.Hidden;

            //マスクする画像全体のジオメトリ作成
            _screenRect.Rect = new System.Windows.Rect(0, 0, width, height);
        }

        //表示領域を取得する
        public System.Drawing.Rectangle GetDrawLocation()
        {
            // Scales back to pixels, the same unit the constructor was given; a cancelled
            // selection comes back as an all-zero rectangle.
            return NotApplyDpi(_location);
        }

        //マウスのボタンを押された際に呼ばれるイベント
        private void Window_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {

            //マウスのドラック開始
            _isDragging = true;

            //描画の開始位置を取得
            _leftTopPt = System.Windows.Forms.Cursor.Position;
            // Cursor.Position is in pixels, so it is scaled to the window's 96-DPI units.
            _leftTopPt = ApplyDpi(_leftTopPt);
        }

        //マウスを動かした際に呼ばれるイベント
        private void Window_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if(Y_Axis.Visibility == Visibility.Hidden)
            {
                Y_Axis.Visibility = Visibility.Visible;
            }

            if (X_Axis.Visibility == Visibility.Hidden)
            {
                X_Axis.Visibility = Visibility.Visible;
            }

            //マウスの現在位置
            System.Drawing.Point curPoint = System.Windows.Forms.Cursor.Position;
            curPoint = ApplyDpi(curPoint);


            //ドラックしているかどうか
            if (_isDragging)
            {
                //X　Y　それぞれのドラック距離
                int wd = curPoint.X - _leftTopPt.X;
                // Signed distances; a negative value means the cursor is left of or above the
                // start point.
                int ht = curPoint.Y - _leftTopPt.Y;

                int _xpos = 0;
                int _ypos = 0;

                // Screen origin in the same units, used to turn global coordinates into offsets
                // inside this window.
                System.Drawing.Point topScreenPt = new System.Drawing.Point(screen.Bounds.Left, screen.Bounds.Top);
                topScreenPt = ApplyDpi(topScreenPt);

                //描画Rectの座標を設定
                if (ht > 0 && wd > 0)
                {
                    // The top-left corner is the smaller of start and cursor on each axis. Start
                    // (100,100) and cursor (40,160) give wd -60 and ht 60, so the wd < 0 branch
                    // picks x 40, y 100 with size 60x60.
                    _xpos = _leftTopPt.X;
                    _ypos = _leftTopPt.Y;
                }
                else if (ht < 0 && wd < 0)
                {
                    _xpos = curPoint.X;
                    _ypos = curPoint.Y;
                }
                else if (wd < 0)
                {
                    _xpos = curPoint.X;
                    _ypos = _leftTopPt.Y;
                }
                else if (ht < 0)
                {
                    _xpos = _leftTopPt.X;
                    _ypos = curPoint.Y;
                }

                // The drawn rectangle is relative to this window, while _location below keeps
                // global coordinates for GetDrawLocation.
                _selectRect.Rect = new System.Windows.Rect(_xpos - topScreenPt.X, _ypos - topScreenPt.Y, Math.Abs(wd), Math.Abs(ht));

                _location = new System.Drawing.Rectangle(_xpos, _ypos, System.Math.Abs(wd), System.Math.Abs(ht));
            }
        }

        //マウスボタンが離された時に呼ばれるイベント
        private void Window_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Release ends the selection: the window closes first and listeners are told
            // afterwards, so they can read GetDrawLocation from the closed form.
            _isDragging = false;
            //Workウィンドウが複数ある場合、このコードを入れないと次の座標が取れない
            Close();

            if (OnDrawFormClosed != null)
            {
                OnDrawFormClosed(this, EventArgs.Empty);
            }
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            Console.WriteLine(e.Key.ToString());

            if(e.Key == Key.Escape)
            {
                // Escape cancels; the zero rectangle tells the listener nothing was selected, and
                // the same closed event as on release is raised.
                _location = new System.Drawing.Rectangle(0, 0, 0, 0);
                Close();

                if (OnDrawFormClosed != null)
                {
                    OnDrawFormClosed(this, new EventArgs());
                }
            }
        }

        private void Window_MouseMove_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Move();
        }

        /// <summary>
        /// Moves the vertical guide to the cursor's X and the horizontal guide to its Y by changing
        /// their left and top margins. Offsets are measured from this screen's origin, so the
        /// guides line up on any monitor. Loaded also calls this, so the guides start at the
        /// cursor.
        /// </summary>
        private void Move()
        {
            System.Drawing.Point currentPt = System.Windows.Forms.Cursor.Position;
            currentPt = ApplyDpi(currentPt);

            System.Drawing.Point topScreenPt = new System.Drawing.Point(screen.Bounds.Left, screen.Bounds.Top);
            topScreenPt = ApplyDpi(topScreenPt);

            {
                // Dispatcher.Invoke runs the margin change on the element's UI thread and waits
                // until it finishes.
                Y_Axis.Dispatcher.Invoke(
                    new Action(() =>
                    {
                        Thickness newmargin = Y_Axis.Margin;
                        newmargin.Left = currentPt.X - topScreenPt.X;
                        Y_Axis.Margin = newmargin;
                    }
                    ),
                    System.Windows.Threading.DispatcherPriority.Normal
                );
                X_Axis.Dispatcher.Invoke(
                    new Action(() =>
                    {
                        Thickness newmargin = X_Axis.Margin;
                        newmargin.Top = currentPt.Y - topScreenPt.Y;
                        X_Axis.Margin = newmargin;
                    }
                    ),
                    System.Windows.Threading.DispatcherPriority.Normal
                );
            }

        }

        //ロードされたときに呼ばれるイベント
        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            Move();
        }

        private void Window_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Leaving the window hides the guides, so only the window under the cursor shows a
            // crosshair.
            Y_Axis.Visibility = Visibility.Hidden;
            X_Axis.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Divides pixel values by system DPI over 96 to get WPF device-independent units. The int
        /// cast truncates, so a value can lose a unit. DPI is read from a screen Graphics on each
        /// call.
        /// </summary>
        public static Rectangle ApplyDpi(Rectangle rc)
        {
            double x = 0.0;
            double y = 0.0;

            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                x = g.DpiX;
                y = g.DpiY;
            } 

            rc.X = (int)(rc.X * 96 / x);
            rc.Y = (int)(rc.Y * 96 / y);
            rc.Width = (int)(rc.Width * 96 / x);
            rc.Height = (int)(rc.Height * 96 / y);

            return rc;
        }

        /// <summary>
        /// Point form of the same pixel-to-96-DPI scaling, used for cursor and screen-origin
        /// positions.
        /// </summary>
        public static System.Drawing.Point ApplyDpi(System.Drawing.Point pt)
        {
            double x = 0.0;
            double y = 0.0;

            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                x = g.DpiX;
                y = g.DpiY;
            }

            pt.X = (int)(pt.X * 96 / x);
            pt.Y = (int)(pt.Y * 96 / y);
            
            return pt;
        }

        /// <summary>
        /// Inverse of ApplyDpi, scaling 96-DPI units back to pixels: at 144 DPI, 1280 becomes 1920.
        /// Both directions truncate, so a round trip can be off by one.
        /// </summary>
        public static Rectangle NotApplyDpi(Rectangle rc)
        {
            double x = 0.0;
            double y = 0.0;

            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                x = g.DpiX;
                y = g.DpiY;
            }

            rc.X = (int)(rc.X * x / 96);
            rc.Y = (int)(rc.Y * y / 96);
            rc.Width = (int)(rc.Width * x / 96);
            rc.Height = (int)(rc.Height * y / 96);



            return rc;
        }
    }
}
