using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.ScreenSimulator
{
    /// <summary>
    /// Lets the user drag a rectangle over a still of the desktop. The still stays up after the
    /// selection (until ImageDisplayForm.CloseImage), so the zone can be copied from the screen as
    /// it was.
    /// </summary>
    public class ZoneSelectionForm : ImageDisplayForm
    {
        Point _start;
        Rectangle _zone = Rectangle.Empty;
        bool _dragging;
        bool _done;

        ZoneSelectionForm(Image desktop) : base(desktop)
        {
            Cursor = Cursors.Cross;
        }

        /// <summary>
        /// Returns the dragged zone in screen coordinates, or Rectangle.Empty when the user
        /// pressed Escape or the right button.
        /// </summary>
        public static Rectangle SelectZone()
        {
            ZoneSelectionForm form = new ZoneSelectionForm(CaptureDesktop());
            form.ShowImage();
            while (!form._done && form.Visible)
                Application.DoEvents();
            Rectangle zone = form._zone;
            form._zone = Rectangle.Empty;
            form.Invalidate();
            if (zone.Width == 0 || zone.Height == 0)
                return Rectangle.Empty;
            zone.Offset(form.Location);
            return zone;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                _start = e.Location;
                _zone = new Rectangle(e.Location, Size.Empty);
                _dragging = true;
            }
            else
                _done = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_dragging)
                return;
            _zone = Rectangle.FromLTRB(System.Math.Min(_start.X, e.X), System.Math.Min(_start.Y, e.Y), System.Math.Max(_start.X, e.X), System.Math.Max(_start.Y, e.Y));
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_dragging)
                return;
            OnMouseMove(e);
            _dragging = false;
            _done = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                _zone = Rectangle.Empty;
                _done = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_zone.Width > 0 && _zone.Height > 0)
                using (Pen pen = new Pen(Color.Red, 1))
                    e.Graphics.DrawRectangle(pen, _zone.X, _zone.Y, _zone.Width - 1, _zone.Height - 1);
        }
    }
}
