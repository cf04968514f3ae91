/*
 * Shows a highlight rectangle on the desktop through a HilighterForm window, and closes that
 * window when cleared or disposed. The constructor builds the form and shows it at once. Setting
 * Rectangle closes the current form and builds a new one at the new bounds. Setting Color passes
 * the color to the existing form and shows it again. The _beenCleared flag is reset on each show,
 * so Clear and Dispose can run any number of times but close the form only once per showing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace RenneVo.Core.Hilighting
{
    public class DesktopWinRectangle : IDisposable
    {
        private delegate void RectClose();

        private HilighterForm _win;
        private bool _beenCleared;

        private Color _color;
        private int _thickness;
        private Rectangle _rectangle;

        public DesktopWinRectangle(Rectangle rect, int thickness, Color color)
        {
            _rectangle = rect;
            _thickness = thickness;
            _color = color;
            _win = new HilighterForm(rect, color, thickness);
            DrawRectangle(rect, _thickness, _color);
            
        }


        public void RedrawRectangle()
        {
            DrawRectangle(_rectangle, _thickness, _color);
        }

        public Form Form
        {
            get { return _win; }
        }

        /// <summary>
        /// Closing must happen on the thread that owns the form. A call from another thread
        /// re-enters this method through Invoke on that thread and then returns. The re-entered
        /// call sees no invoke requirement and closes the form.
        /// </summary>
        private void RectCloseFunc()
        {
            if (_win.InvokeRequired)
            {
                _win.Invoke(new RectClose(RectCloseFunc));
                return;
            }
            _win.Close();
        }

        public void Clear()
        {
            if (_beenCleared)
            {
                return;
            }
            _beenCleared = true;
            RectCloseFunc();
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
                _win.Color = value;
                RedrawRectangle();
            }
        }

        public int Thickness
        {
            get
            {
                return _thickness;
            }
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
                Clear();
                // The closed form is not reused. A fresh one is made with the new bounds and the
                // current color and thickness, and RedrawRectangle shows it and resets the cleared
                // flag.
                _win = new HilighterForm(value, _color, _thickness);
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
            _win.ShowRect();
        }

        #region IDisposable Members

        public void Dispose()
        {
            Clear();
        }

        #endregion

    }
}
