using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RenneVo.SCARClient
{
    /// <summary>
    /// Dialog to draw the exclude zones on the captured image: drag to add a zone, right-click a
    /// zone to remove it, Clear removes all. OK keeps the zones (GetRects), in image pixels.
    /// </summary>
    public class ImageEditor : Form
    {
        private readonly PictureBox _pictureBox = new PictureBox();
        private readonly List<Rectangle> _rects;
        private Point? _dragStart;
        private Rectangle _dragRect;

        public ImageEditor(Bitmap image, Rectangle[] rects)
        {
            _rects = rects != null ? rects.ToList() : new List<Rectangle>();
            Text = "Exclude Zones";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(Math.Max(320, image != null ? image.Width + 20 : 0), (image != null ? image.Height : 200) + 60);

            var panel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            _pictureBox.Image = image;
            _pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            _pictureBox.Cursor = Cursors.Cross;
            _pictureBox.MouseDown += PictureBox_MouseDown;
            _pictureBox.MouseMove += PictureBox_MouseMove;
            _pictureBox.MouseUp += PictureBox_MouseUp;
            _pictureBox.Paint += PictureBox_Paint;
            panel.Controls.Add(_pictureBox);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var clear = new Button { Text = "Clear" };
            clear.Click += (s, e) => { _rects.Clear(); _pictureBox.Invalidate(); };
            buttons.Controls.AddRange(new Control[] { cancel, ok, clear });

            Controls.Add(panel);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public Rectangle[] GetRects()
        {
            return _rects.ToArray();
        }

        private void PictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                int index = _rects.FindLastIndex(r => r.Contains(e.Location));
                if (index >= 0)
                    _rects.RemoveAt(index);
                _pictureBox.Invalidate();
            }
            else if (e.Button == MouseButtons.Left)
            {
                _dragStart = e.Location;
                _dragRect = Rectangle.Empty;
            }
        }

        private void PictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (_dragStart == null)
                return;
            Point start = _dragStart.Value;
            _dragRect = Rectangle.FromLTRB(Math.Min(start.X, e.X), Math.Min(start.Y, e.Y), Math.Max(start.X, e.X), Math.Max(start.Y, e.Y));
            _pictureBox.Invalidate();
        }

        private void PictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (_dragStart == null)
                return;
            _dragStart = null;
            if (_dragRect.Width > 0 && _dragRect.Height > 0)
                _rects.Add(_dragRect);
            _dragRect = Rectangle.Empty;
            _pictureBox.Invalidate();
        }

        private void PictureBox_Paint(object sender, PaintEventArgs e)
        {
            using (var brush = new SolidBrush(Color.FromArgb(100, Color.Blue)))
            {
                foreach (Rectangle rect in _rects)
                {
                    e.Graphics.FillRectangle(brush, rect);
                    e.Graphics.DrawRectangle(Pens.Blue, rect);
                }
            }
            if (!_dragRect.IsEmpty)
                e.Graphics.DrawRectangle(Pens.Red, _dragRect);
        }
    }
}
