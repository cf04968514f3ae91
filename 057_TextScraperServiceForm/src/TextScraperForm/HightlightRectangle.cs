/*
 * Shows a borderless, topmost window with a transparent background and a thin brown border that
 * outlines a screen rectangle. The constructor shows the window offscreen at zero size so that it
 * has a window handle. Each assignment to Rect scales the rectangle by the system DPI, divides it
 * by DPiHelpers.GetScreenScale, and then moves and resizes the window to match.
 */
using System;
using System.Windows;
using System.Drawing;
using RenneVo.DMS.Utilities;
using System.Windows.Interop;
using System.Windows.Media;

namespace TextScraperForm
{
    public class HightlightRectangle : Window
    {
        /// <summary>
        /// After each set, holds the converted rectangle, so the Rect getter returns the scaled
        /// value rather than the one assigned.
        /// </summary>
        Rectangle _rect = Rectangle.Empty;

        IntPtr _handle = IntPtr.Zero;

        public HightlightRectangle()
        {
            BorderBrush = System.Windows.Media.Brushes.Brown;
            BorderThickness = new Thickness(1.5);
            Background = System.Windows.Media.Brushes.Transparent;
            WindowStyle = System.Windows.WindowStyle.None;
            ShowInTaskbar = false;
            AllowsTransparency = true;
            Topmost = true;
            // Starts offscreen at zero size; Show is needed so DrawRect can get a window handle.
            Left = -100;
            Top = -100;
            Width = 0;
            Height = 0;

            Show();
        }

        public IntPtr Handle { get; set; }

        public Rectangle Rect
        {
            get
            {
                return _rect;
            }

            set
            {
                _rect = value;

                DrawRect();
            }
        }
        /// <summary>
        /// 当系统DPI设置为非100%时，获取系统里真正的坐标（获取高亮的方法，附加到GetWindowRect之后，用于解决高亮框大小不对的问题）
        /// </summary>
        public static void GetPhysicalRectForSystemDPI(IntPtr hwnd, ref Rectangle rc)
        {
            // Divides by DPI/96 for the given window: at 120 DPI, an X of 500 becomes 400.
            double screenScaleX = 0, screenScaleY = 0;
            using (Graphics gx = Graphics.FromHwnd(hwnd))
            {
                screenScaleX = gx.DpiX;
                screenScaleY = gx.DpiY;
            }
            rc.X = (int)(rc.X * 96 / screenScaleX);
            rc.Y = (int)(rc.Y * 96 / screenScaleY);
            rc.Width = (int)(rc.Width * 96 / screenScaleX);
            rc.Height = (int)(rc.Height * 96 / screenScaleY);
        }

        private void DrawRect()
        {
            Handle = new WindowInteropHelper(this).Handle;
            GetPhysicalRectForSystemDPI(Handle, ref _rect);//高亮框的大小缩放问题是由于系统的DPI设置不为100%而引起的
            double scale =   DPiHelpers.GetScreenScale(Handle);
            // Each corner is scaled and truncated on its own, and the size is their difference:
            // with a scale of 1.5, left 10 and right 40 give 6 and 26, so the width is 20.
            RenneVo.Common.POINT screenP1 = new RenneVo.Common.POINT()
             {
                 X = (int)(_rect.Left / scale),
                 Y = (int)(_rect.Top / scale)
             };
            RenneVo.Common.POINT screenP2 = new RenneVo.Common.POINT()
            {
                X = (int)(_rect.Right /  scale),
                Y = (int)(_rect.Bottom / scale)
            };
            {
                _rect.X = screenP1.X;
                _rect.Y = screenP1.Y;

                _rect.Width = screenP2.X - screenP1.X;
                _rect.Height = screenP2.Y - screenP1.Y;
			}

            // The converted values are used directly as the window's WPF position and size.
            Left = _rect.Left;
            Top = _rect.Top;
            Width = _rect.Width;
            Height = _rect.Height;
        }
    }
}
