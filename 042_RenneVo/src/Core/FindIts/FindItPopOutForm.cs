/*
 * Lets a user mark a sub-rectangle and a click point on a target image in a modal tool window.
 * Edit builds the form around a FindItTarget and sizes the window to the image plus a BORDERWIDTH
 * margin on every side. It lays a transparent panel over the current rectangle and hands that
 * panel to a PickBox for moving and resizing. When the dialog closes, Edit copies the image,
 * rectangle and point back into the target. A Ctrl+click records the point, which PaintHandler
 * draws as a cross, and moving, resizing or clicking the panel shows its coordinates in a tooltip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.Core.FindIts
{
    public class FindItPopOutForm : Form
    {
        public PanelTransparent TargetPanel;
        /// <summary>
        /// Margin in client pixels between the form edge and the drawn image; Edit,
        /// FormClickHandler and PaintCross add or subtract it to convert between image and form
        /// coordinates.
        /// </summary>
        public static int BORDERWIDTH = 20;

        public FindItPopOutForm()
        {
            this.InitializeComponent();
            TopMost = true;
        }

        private Image _searchImage;
        private Rectangle _targetZone;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Semi-transparent dark layer that Edit sizes to cover exactly the drawn image.
        /// </summary>
        private PanelTransparent panelHaze;

        public static bool Edit(FindItTarget fit, UserControl c)
        {
            FindItPopOutForm drFindItShrinkwrap = new FindItPopOutForm();

            drFindItShrinkwrap.BackgroundImageLayout = ImageLayout.Center;
            drFindItShrinkwrap.TargetImage = fit.Image;
            // An empty InnerRectangle means the whole image, so it is expanded to a rectangle at
            // 0,0 with the image's size; a 120x40 image gives (0,0,120,40).
            drFindItShrinkwrap.TargetRectangle = fit.InnerRectangle == Rectangle.Empty
                ? new Rectangle(0, 0, fit.Image.Width, fit.Image.Height)
                : fit.InnerRectangle;
            drFindItShrinkwrap.TargetClick = fit.InnerPoint;
            drFindItShrinkwrap.PickBox = new PickBox();

            // This must come after the TargetImage assignment, because that setter resizes
            // ClientSize and the haze size is derived from it.
            drFindItShrinkwrap.panelHaze.Location = new Point(FindItPopOutForm.BORDERWIDTH, FindItPopOutForm.BORDERWIDTH); // Sets the miniature view zone
            // For a 120x40 image the client area is 160x80, so the haze becomes 120x40 at (20,20)
            // and covers the image exactly.
            drFindItShrinkwrap.panelHaze.Size = new Size(drFindItShrinkwrap.ClientSize.Width - FindItPopOutForm.BORDERWIDTH * 2,
                drFindItShrinkwrap.ClientSize.Height - FindItPopOutForm.BORDERWIDTH * 2); // same as clientArea

            FindItPopOutForm edit = drFindItShrinkwrap;
            var targetPanel = new PanelTransparent();
            drFindItShrinkwrap.TargetPanel = targetPanel;
            targetPanel.SizeChanged +=
                new EventHandler(edit.TargetResized);
            targetPanel.Move +=
                new EventHandler(edit.TargetMoved);

            // Places the window 20 pixels in from the left and bottom of the working area of the
            // screen that contains the form's current location.
            drFindItShrinkwrap.Location = FindItPopOutForm.CalculateStartingLocation(20, drFindItShrinkwrap);
            targetPanel.Click += new EventHandler(edit.TargetClicked);
            targetPanel.BackColor = Color.Transparent;

            drFindItShrinkwrap.Controls.Add(targetPanel);

            // The target rectangle is in image coordinates, so it is shifted by BORDERWIDTH to sit
            // over the image drawn inside the margin.
            targetPanel.SetBounds(drFindItShrinkwrap.TargetRectangle.X + FindItPopOutForm.BORDERWIDTH,
                drFindItShrinkwrap.TargetRectangle.Y + FindItPopOutForm.BORDERWIDTH, drFindItShrinkwrap.TargetRectangle.Width,
                drFindItShrinkwrap.TargetRectangle.Height);

            // Puts the panel above panelHaze in z-order so the panel, not the haze, is on top
            // where they overlap.
            targetPanel.BringToFront();

            drFindItShrinkwrap.PickBox.WireControl(targetPanel);
            drFindItShrinkwrap.PickBox.SelectControl(targetPanel);

            // KeyPreview lets the form see Ctrl presses even while a child control has focus,
            // which drives the cross cursor.
            drFindItShrinkwrap.KeyPreview = true;
            drFindItShrinkwrap.PreviewKeyDown += new PreviewKeyDownEventHandler(edit.TargetKeyDown);
            drFindItShrinkwrap.KeyUp += new KeyEventHandler(edit.TargetKeyUp);
            drFindItShrinkwrap.Paint += new PaintEventHandler(edit.PaintHandler);

            drFindItShrinkwrap.panelHaze.Click += new EventHandler(drFindItShrinkwrap.FormClickHandler);

            targetPanel.Click += new EventHandler(drFindItShrinkwrap.FormClickHandler);

            // Blocks until the user closes the window; only then are the edited values read back.
            drFindItShrinkwrap.ShowDialog();

            fit.Image = drFindItShrinkwrap.TargetImage;
            // Comes back as Rectangle.Empty when the panel is the same size as the image, which
            // the next call to Edit expands to the full image again.
            fit.InnerRectangle = drFindItShrinkwrap.GetTargetRectangle();
            fit.InnerPoint = drFindItShrinkwrap.TargetClick;

            // Always true; the dialog's result is not consulted.
            return true;
        }
        // Closing the form does NOT dispose it because some calling code may
        // access properties after it is closed, and we want those to still work.

        public static Point CalculateStartingLocation(int offset, Form f)
        {
            // Aligns the form's bottom edge offset pixels above the working area's bottom; with a
            // working-area bottom of 1040, a form height of 500 and an offset of 20, Y is 520.
            var s = Screen.FromPoint(f.Location);
            return new Point(s.WorkingArea.Left + offset, s.WorkingArea.Bottom - (f.Height + offset));

        }


        void FormClickHandler(object sender, EventArgs e)
        {
            // Only Ctrl-clicks set the point; plain clicks leave TargetClick unchanged.
            if ((Control.ModifierKeys & Keys.Control) != 0)
            {
                // Cursor.Position is in screen coordinates, and subtracting BORDERWIDTH before
                // PointToClient makes the point image-relative: 50,30 client pixels in becomes
                // 30,10. A click on the image's exact top-left equals Point.Empty and is treated
                // as unset.
                TargetClick = this.PointToClient(new Point(Cursor.Position.X - BORDERWIDTH, Cursor.Position.Y - BORDERWIDTH));
                // Refresh forces the cross to be redrawn at the new point.
                this.Refresh();
            }
        }


        private void PaintHandler(object sender, PaintEventArgs e)
        {
            PaintCross(e.Graphics, TargetClick, ClientSize, BORDERWIDTH);
        }

        public static void PaintCross(Graphics g, Point p, Size s, int borderWidth)
        {
            // Point.Empty means no click point is set, so nothing is drawn.
            if (p != Point.Empty)
            {
                int left = borderWidth;
                int right = s.Width - borderWidth;
                int top = borderWidth;
                int bottom = s.Height - borderWidth;

                // The point is image-relative, so borderWidth is added back. With borderWidth 20,
                // a 140x90 client area and point (30,10), the horizontal line runs from (20,30) to
                // (120,30) and the vertical line from (50,20) to (50,70), both spanning only the
                // image area.
                g.DrawLine(new Pen(Color.FromArgb(100, 0x66, 0x00, 0xcc), Pens.Red.Width + 1.2f),
                      new Point(left, p.Y + borderWidth), new Point(right, p.Y + borderWidth));
                g.DrawLine(new Pen(Color.FromArgb(100, 0x66, 0x00, 0xcc), Pens.Red.Width + 1.2f),
                     new Point(p.X + borderWidth, top), new Point(p.X + borderWidth, bottom));
            }
        }

        /// <summary>
        /// Any key release restores the default cursor, not only Ctrl.
        /// </summary>
        void TargetKeyUp(object sender, KeyEventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        void TargetKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ctrl switches to a cross cursor to signal that a click will set the point.
            if (e.KeyCode == Keys.ControlKey)
            {
                this.Cursor = Cursors.Cross;
            }
        }

        void TargetClicked(object sender, EventArgs e)
        {
            ShowToolTip();
        }
        public Point TargetClick { get; set; }

        void TargetMoved(object sender, EventArgs e)
        {
            ShowToolTip();
        }

        void TargetResized(object sender, EventArgs e)
        {
            ShowToolTip();
        }
        public void ShowToolTip()
        {
            // For a panel the size of the image this rectangle is Rectangle.Empty, so the tooltip
            // shows all zeros.
            Rectangle drNewTargetRect = GetTargetRectangle();
            toolTip1.Show(string.Format("X={0}, Y={1}, W={2}, H={3}", drNewTargetRect.Left, drNewTargetRect.Top, drNewTargetRect.Width, drNewTargetRect.Height),
                this, new Point(TargetPanel.Right + 10, TargetPanel.Bottom + 10), 4000);

        }



        public Rectangle GetTargetRectangle()
        {
            var panel = TargetPanel;
            // The panel offset is removed with PickBox.BORDERWIDTH, not this form's BORDERWIDTH.
            Rectangle rznew = new Rectangle(panel.Left - PickBox.BORDERWIDTH, panel.Top - PickBox.BORDERWIDTH, panel.Width, panel.Height);
            // Only size is compared, so a panel as large as the image yields Rectangle.Empty
            // wherever it sits.
            if (rznew.Size != TargetImage.Size)
            {
                return rznew;
            }
            else
            {
                return Rectangle.Empty;
            }
        }

        public PickBox PickBox { get; set; }
        public Image TargetImage
        {
            get
            {
                return _searchImage;
            }
            set
            {
                _searchImage = value;
                // Keeps the BORDERWIDTH margin around any image; a 120x40 image makes the client
                // area 160x80.
                this.ClientSize = new Size(value.Width + (2 * BORDERWIDTH), value.Height + (2 * BORDERWIDTH));
                this.BackgroundImage = value;
            }
        }
        public Rectangle TargetRectangle
        {
            get
            {
                return _targetZone;
            }
            set
            {
                _targetZone = value;
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panelHaze_Click(object sender, EventArgs e)
        {
            // With no PickBox handles showing, a haze click reports the image size; otherwise it
            // hides the handles and the tooltip.
            if (this.PickBox.HandlesShowing == false)
            {
                var widthAndHeight = TargetImage.Size;
                toolTip1.Show(string.Format("W={0}, H={1}", widthAndHeight.Width, widthAndHeight.Height),
                this, new Point(panelHaze.Right + 10, panelHaze.Bottom + 10), 4000);
            }
            else
            {
                this.PickBox.HideHandles();
                toolTip1.Hide(this);
            }
        }

        private void FindItPopOutForm_DoubleClick(object sender, EventArgs e)
        {
            panelHaze.Visible = true; // equivelent to showhandles
            // The panel's top-left jumps to the double-clicked point, and PickBox then selects it
            // again.
            TargetPanel.Location = this.PointToClient(Cursor.Position);
            TargetPanel.Visible = true;
            this.PickBox.SelectControl(TargetPanel);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindItPopOutForm));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelHaze = new PanelTransparent();
            this.SuspendLayout();
            //
            // toolTip1
            //
            this.toolTip1.ShowAlways = true;
            //
            // panelHaze
            //
            this.panelHaze.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.panelHaze.Location = new System.Drawing.Point(37, 42);
            this.panelHaze.Name = "panelHaze";
            this.panelHaze.Size = new System.Drawing.Size(200, 100);
            this.panelHaze.TabIndex = 2;
            this.panelHaze.Click += new System.EventHandler(this.panelHaze_Click);
            //
            // FindItPopOutForm
            //
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(282, 451);
            this.Controls.Add(this.panelHaze);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FindItPopOutForm";
            this.Padding = new System.Windows.Forms.Padding(20);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FindIt Zone Editor";
            this.Click += new System.EventHandler(this.FormClickHandler);
            this.DoubleClick += new System.EventHandler(this.FindItPopOutForm_DoubleClick);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
