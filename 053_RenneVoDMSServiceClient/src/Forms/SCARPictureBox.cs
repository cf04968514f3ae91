/*
 * A PictureBox that draws a one-pixel red rectangle over its image. The rectangle is kept in
 * unscaled coordinates and scaled by Zoom when painted.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.DMS.ServiceClient.Forms
{
    public class SCARPictureBox : PictureBox
    {
        public static int ImageBorder = 40;

        private System.ComponentModel.IContainer components;

        private Rectangle _rect = Rectangle.Empty;

        private float _zoom = 1f;

        public SCARPictureBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Divides by the current zoom before storing, and OnPaint multiplies back. At zoom 2,
        /// (100, 50, 40, 20) is stored as (50, 25, 20, 10) and drawn at (100, 50, 40, 20); int
        /// casts truncate, so 101 comes back as 100.
        /// </summary>
        public Rectangle RectWithZoom
        {
            set
            {
                Rectangle temp = value;
                _rect = new Rectangle((int)(temp.X / _zoom), (int)(temp.Y / _zoom), (int)(temp.Width / _zoom), (int)(temp.Height / _zoom));
                Invalidate();
            }
        }

        public Rectangle Rect
        {
            get { return _rect; }
            set
            {
                _rect = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Changing Zoom rescales the stored rectangle on the next paint; set it before
        /// RectWithZoom, since that setter divides by the zoom in effect.
        /// </summary>
        public float Zoom
        {
            get { return _zoom; }
            set
            {
                _zoom = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // An empty rectangle, the default, draws nothing over the image.
            if (!_rect.IsEmpty)
            {
                Rectangle temp = new Rectangle((int)(_rect.X * _zoom), (int)(_rect.Y * Zoom), (int)(_rect.Width * _zoom), (int)(_rect.Height * _zoom));
                Pen pen = new Pen(Color.Red, 1);
                pe.Graphics.DrawRectangle(pen, temp);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
