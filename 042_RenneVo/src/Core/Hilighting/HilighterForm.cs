/*
 * Shows an outline around a screen rectangle as a borderless, non-activating, topmost, layered
 * tool window. The constructor makes the form 8 px larger than the target on every side. ShowRect
 * draws a thick outline and a 1 px border, in a brightness-modified color, into a transparent
 * bitmap and hands it to SetBitmap. SetBitmap pushes the bitmap to the window with
 * UpdateLayeredWindow, so per-pixel alpha leaves everything but the lines see-through. Paint
 * repeats the push with only the thick outline.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// ReSharper disable IdentifierTypo
// ReSharper disable InconsistentNaming

namespace RenneVo.Core.Hilighting
{
    public class HilighterForm : Form
    {
        // ReSharper restore InconsistentNaming

        #region Style constants

        private const int WS_EX_TOOLWINDOW = 0x00000080;
        /// <summary>
        /// WS_EX_NOACTIVATE keeps the outline from taking focus from the window under it.
        /// WS_EX_TOOLWINDOW keeps it off the taskbar and Alt+Tab. WS_EX_TOPMOST keeps it above
        /// normal windows.
        /// </summary>
        private const int WS_EX_NOACTIVATE = 0x08000000;
        private const int WS_EX_TOPMOST = 0x00000008;

        #endregion

        #region Window style override

        protected override CreateParams CreateParams
        {
            get
            {
                var p = base.CreateParams;
                // 0x00080000 makes the window layered
                p.ExStyle |= 0x00080000 | WS_EX_TOOLWINDOW | WS_EX_NOACTIVATE | WS_EX_TOPMOST;
                // A zero parent makes the form a top-level window, so it can cover any part of the
                // screen.
                p.Parent = IntPtr.Zero;
                return p;
            }
        }

        #endregion

        #region Win32

        // ReSharper disable InconsistentNaming
        private class Win32s
        {
            // ReSharper restore InconsistentNaming

            #region Structures

            public enum Bool
            {
                // ReSharper disable UnusedMember.Global
                // ReSharper disable InconsistentNaming
                False = 0,
                True = 1
                // ReSharper restore InconsistentNaming
                // ReSharper restore UnusedMember.Global
            }

            /// <summary>
            /// This and Size match the layout of the native POINT and SIZE structures that
            /// UpdateLayeredWindow takes by reference.
            /// </summary>
            public struct Point
            {
                public int x;
                public int y;

                public Point(int x, int y)
                {
                    this.x = x;
                    this.y = y;
                }
            }

            public struct Size
            {
                public int cx;
                public int cy;

                public Size(int cx, int cy)
                {
                    this.cx = cx;
                    this.cy = cy;
                }
            }

            public struct ARGB
            {
                public byte Blue;
                public byte Green;
                public byte Red;
                public byte Alpha;
            }

            // ReSharper disable UnusedMember.Global
            public const byte AC_SRC_OVER = 0;
            public const byte AC_SRC_ALPHA = 1;
            public const int ULW_COLORKEY = 1;
            public const int ULW_ALPHA = 2;
            public const int ULW_OPAQUE = 4;
            // ReSharper restore UnusedMember.Global

            public struct BLENDFUNCTION
            {
                public byte BlendOp;
                public byte BlendFlags;
                public byte SourceConstantAlpha;
                public byte AlphaFormat;
            }

            #endregion

            #region Methods

            [DllImport("user32.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            // ReSharper disable once IdentifierTypo
            // ReSharper disable once InconsistentNaming
            public static extern Bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pprSrc, int crKey,
                                                          ref BLENDFUNCTION pblend, int dwFlags);

            [DllImport("user32.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            public static extern IntPtr GetDC(IntPtr hWnd);

            [DllImport("user32.dll", ExactSpelling = true)]
            public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

            [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
            public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

            [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
            public static extern Bool DeleteDC(IntPtr hdc);

            [DllImport("gdi32.dll", ExactSpelling = true)]
            public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

            [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
            public static extern Bool DeleteObject(IntPtr hObject);

            #endregion
        }

        #endregion

        [DllImport("user32", CharSet=CharSet.Auto, ExactSpelling=true)]
        private static extern int SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32", CharSet=CharSet.Auto, ExactSpelling=true)]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        #region Fields

        private int _thick;
        private Rectangle _rect;
        private Color _color;
        private IContainer components;

        #endregion

        #region Constructors

        public HilighterForm()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Setting this does not redraw; the new color appears on the next ShowRect or Paint.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public HilighterForm(Rectangle rect, Color color, int thickness)
        {
            this.InitializeComponent();
            // For a target of (100, 50, 200, 30), the form sits at (92, 42) and measures 216 by
            // 46. ShowRect then draws at (5, 5, 206, 36) inside it, which is screen (97, 47) to
            // (303, 83), so the lines hug the target about 3 px outside.
            this.Width = rect.Width + 16;
            this.Height = rect.Height + 16;
            this.Left = rect.X - 8;
            this.Top = rect.Y - 8;
            _rect = rect;
            _thick = thickness;
            _color = color;
        }

        #endregion

        #region Core

        public void ShowRect()
        {
            // A new Bitmap starts fully transparent, so only the drawn lines are visible after the
            // layered update.
            var backingImage = new Bitmap(this.Width, this.Height);
            var graphics = Graphics.FromImage(backingImage);
            graphics.DrawRectangle(new Pen(_color, _thick), new Rectangle(5, 5, Width - 10, Height - 10));
            // The thin line is drawn over the middle of the thick one in a brighter or darker
            // shade of the same color, so the outline stands out on backgrounds close to that
            // color.
            graphics.DrawRectangle(new Pen(GetBorderColor(_color), 1), new Rectangle(5, 5, Width - 10, Height - 10));
            this.SetBitmap(backingImage, 255);
            // ShowWindow with command 8 is called directly instead of Form.Show.
            ShowWindow(this.Handle, 8);
            this.Refresh();
        }

        private void frmRect_Load(object sender, EventArgs e)
        {
        }

        public void SetBitmap(Bitmap bitmap, byte opacity)
        {
            // Returns early once the form is disposed, since the handle would no longer be valid.
            if (this.IsDisposed)
                return;
            var screenDc = Win32s.GetDC(IntPtr.Zero);
            var memDc = Win32s.CreateCompatibleDC(screenDc);
            var hNewSelection = IntPtr.Zero;
            var hOldSelection = IntPtr.Zero;
            try
            {
                hNewSelection = bitmap.GetHbitmap(Color.FromArgb(0));
                hOldSelection = Win32s.SelectObject(memDc, hNewSelection);
                var size = new Win32s.Size(bitmap.Width, bitmap.Height);
                var sourceLocation = new Win32s.Point(0, 0);
                var newLocation = new Win32s.Point(this.Left, this.Top);
                var blend = new Win32s.BLENDFUNCTION
                            {
                                BlendOp = Win32s.AC_SRC_OVER,
                                BlendFlags = 0,
                                SourceConstantAlpha = opacity,
                                AlphaFormat = Win32s.AC_SRC_ALPHA
                            };
                // With ULW_ALPHA and AC_SRC_ALPHA, each pixel's own alpha is used, scaled by
                // SourceConstantAlpha; ShowRect and Paint pass 255, so the bitmap's own alpha
                // alone decides what shows. The call also moves the window to Left and Top.
                Win32s.UpdateLayeredWindow(this.Handle, screenDc, ref newLocation, ref size, memDc, ref sourceLocation, 0, ref blend, Win32s.ULW_ALPHA);
            }
            finally
            {
                // Cleanup order matters: the screen DC is released, and the original bitmap is put
                // back into the memory DC before the new one is deleted, because a bitmap still
                // selected into a DC should not be deleted. The memory DC goes last.
                Win32s.ReleaseDC(IntPtr.Zero, screenDc);
                if (hNewSelection != IntPtr.Zero)
                {
                    Win32s.SelectObject(memDc, hOldSelection);
                    Win32s.DeleteObject(hNewSelection);
                }
                Win32s.DeleteDC(memDc);
            }
        }

        /// <summary>
        /// Returns the color with its brightness shifted by 0.2 through RGBHSL.ModifyBrightness.
        /// </summary>
        private static Color GetBorderColor(Color color)
        {
            return RGBHSL.ModifyBrightness(color, .2);
        }

        #endregion

        #region Event Handlers

        private void frmRect_Paint(object sender, PaintEventArgs e)
        {
            // This repaints only the thick outline, without the thin border that ShowRect adds.
            var backingImage = new Bitmap(this.Width, this.Height);
            Graphics.FromImage(backingImage).DrawRectangle(new Pen(_color, _thick), new Rectangle(5, 5, Width - 10, Height - 10));
            this.SetBitmap(backingImage, 255);
        }

        #endregion

        #region Clean-up Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmRect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(292, 160);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "HilighterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "HilighterForm";
            this.Load += new System.EventHandler(this.frmRect_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmRect_Paint);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
