/*
 * A dialog that captures a screen rectangle and lets the user choose a minimum and maximum for
 * each RGB channel with six track bars. Every bar change re-filters a fresh copy of the capture
 * and shows the result in the picture box. A picker mode fills the three maximum bars from a
 * clicked pixel, mapping the click back through the mouse-wheel zoom. OK copies the six bounds
 * into ReturnColorRange and closes with DialogResult.OK, while Cancel leaves it null. Load must
 * capture the image before filtering, zooming or picking can do anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.SCARCommon;
using AForge.Imaging;

namespace RenneVo.TesseractWrapper.Managed
{
    public class FrmColorFilter : Form
    {
        Configuration _configuration;
        /// <summary>
        /// Capture, replaced by its zoom-scaled copy in Load when the zoom factor is not 1; it is
        /// the source for every filter pass and for colour picking.
        /// </summary>
        Bitmap _capturedImage;
        /// <summary>
        /// Working copy handed to the filter, disposed and rebuilt on each Apply.
        /// </summary>
        Bitmap _processImage;
        /// <summary>
        /// Stays null until OK is clicked.
        /// </summary>
        ColorRange _filterColor;
        Rectangle _screenZone;
        bool _isPickingColor;
        Color _pickedColor;
        /// <summary>
        /// Display stretch factors, changed together in steps of 0.5 and kept at 1 or more.
        /// </summary>
        float _scaleX = 1;
        float _scaleY = 1;
        string _eyeDropperFilePath = String.Empty;

        /// <summary>
        /// Null when the dialog was cancelled or closed without OK.
        /// </summary>
        public ColorRange ReturnColorRange
        {
            get { return _filterColor; }
        }

        public FrmColorFilter()
        {
            InitializeComponent();
        }

        public FrmColorFilter(Rectangle targetScreenZone, Configuration configuration)
            : this()
        {
            this._configuration = configuration;
            this._screenZone = targetScreenZone;
            MouseWheel += new MouseEventHandler(FrmColorFilter_MouseWheel);
            // Built from the current working directory, so btnPick_Click finds the cursor file
            // only if it sits there.
            _eyeDropperFilePath = System.IO.Directory.GetCurrentDirectory() + "\\EyeDropper.cur";
        }

        /// <summary>
        /// Returns quietly before Load has captured an image; otherwise it reads all six bars as
        /// one range.
        /// </summary>
        void Apply()
        {
            if (_capturedImage == null) { return; }
            if (_processImage != null) { _processImage.Dispose(); }

            // Each pass filters a new copy of the untouched capture, so results never build on an
            // earlier filtered image.
            _processImage = new Bitmap(_capturedImage);
            var colorRangeList = new List<ColorRange>();
            var colorRange = new ColorRange();
            colorRange.RedMin = numRedMin.Value;
            colorRange.RedMax = numRedMax.Value;
            colorRange.GreenMin = numGreenMin.Value;
            colorRange.GreenMax = numGreenMax.Value;
            colorRange.BlueMin = numBlueMin.Value;
            colorRange.BlueMax = numBlueMax.Value;
            colorRangeList.Add(colorRange);

            picScreenShot.Image = ImageProcessor.FilterRGB(_processImage, colorRangeList, Color.Black);
            picScreenShot.Invalidate();
        }

        private void FrmColorFilter_Load(object sender, EventArgs e)
        {
            _capturedImage = ImageProcessor.CaptureScreen(_screenZone, false);

            if (_capturedImage != null)
            {
                // Scaling here changes the pixel grid that picking later reads from.
                if (_configuration.ZoomFactor != 1)
                {
                    _capturedImage = ImageProcessor.ScaleImage(_capturedImage, _configuration.ZoomFactor);
                }

                // Sizing the box to the image shows it at 1:1, even though the box stretches its
                // image.
                picScreenShot.Width = _capturedImage.Width;
                picScreenShot.Height = _capturedImage.Height;
                picScreenShot.Image = _capturedImage;
                picScreenShot.Invalidate();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Same six bounds that Apply uses, kept so the caller can read them after the dialog
            // closes.
            _filterColor = new ColorRange();
            _filterColor.RedMin = numRedMin.Value;
            _filterColor.RedMax = numRedMax.Value;
            _filterColor.GreenMin = numGreenMin.Value;
            _filterColor.GreenMax = numGreenMax.Value;
            _filterColor.BlueMin = numBlueMin.Value;
            _filterColor.BlueMax = numBlueMax.Value;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Example: two notches up from 1 give 2.0, so a 200x100 capture fills a 400x200 box, and
        /// the auto-scrolling panel adds scrollbars. Scrolling down never goes below 1.
        /// </summary>
        private void FrmColorFilter_MouseWheel(object sender, MouseEventArgs e)
        {
            if (_capturedImage == null) { return; }

            if (e.Delta > 0)
            {
                _scaleX = _scaleX + 0.5f;
                _scaleY = _scaleY + 0.5f;
            }
            else
            {
                _scaleX = _scaleX - 0.5f;
                _scaleY = _scaleY - 0.5f;

                if (_scaleX < 1) { _scaleX = 1; }
                if (_scaleY < 1) { _scaleY = 1; }
            }

            picScreenShot.Width = (int)(_capturedImage.Width * _scaleX);
            picScreenShot.Height = (int)(_capturedImage.Height * _scaleY);
        }

        private void picScreenShot_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void picScreenShot_MouseDown(object sender, MouseEventArgs e)
        {
            if (_isPickingColor)
            {
                int newX = -1; int newY = -1;

                // Both factors always change together. At scale 2, a click at (150, 80) reads
                // pixel (75, 40).
                if (_scaleX > 1 && _scaleY > 1)
                {
                    newX = (int)(e.X / _scaleX);
                    newY = (int)(e.Y / _scaleY);
                }
                else
                {
                    newX = e.X;
                    newY = e.Y;
                }

                _pickedColor = ImageProcessor.GetColor(_capturedImage, newX, newY);
                // Only the maximum bars are set. Each assignment raises its ValueChanged handler,
                // so Apply can run up to three times here.
                numRedMax.Value = _pickedColor.R;
                numGreenMax.Value = _pickedColor.G;
                numBlueMax.Value = _pickedColor.B;

                // Picking is one-shot, so the next click does nothing until Color Picker is
                // pressed again.
                _isPickingColor = false;
                this.Cursor = Cursors.Arrow;
            }
        }

        private void btnPick_Click(object sender, EventArgs e)
        {
            // The flag is set just before the test, so the else branch cannot run.
            _isPickingColor = true;

            if (_isPickingColor)
            {
                this.Cursor = new Cursor(_eyeDropperFilePath);
            }
            else
            {
                this.Cursor = Cursors.Arrow;
            }

        }

        /// <summary>
        /// Resets the zoom and shows the unfiltered capture without re-capturing the screen. The
        /// bars keep their values, and the filter runs again on the next bar change.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            _scaleX = 1;
            _scaleY = 1;
            if (_capturedImage == null) { return; }
            picScreenShot.Width = _capturedImage.Width;
            picScreenShot.Height = _capturedImage.Height;
            picScreenShot.Image = _capturedImage;
            picScreenShot.Invalidate();
        }

        /// <summary>
        /// Each of the six bar handlers echoes its bar's value to its label and then re-filters.
        /// </summary>
        private void numRed_ValueChanged(object sender, EventArgs e)
        {
            lbRedMin.Text = numRedMin.Value.ToString();
            Apply();
        }

        private void numGreen_ValueChanged(object sender, EventArgs e)
        {
            lbGreenMin.Text = numGreenMin.Value.ToString();
            Apply();
        }

        private void numBlue_ValueChanged(object sender, EventArgs e)
        {
            lbBlueMin.Text = numBlueMin.Value.ToString();
            Apply();
        }

        private void numRedMax_ValueChanged(object sender, EventArgs e)
        {
            lbRedMax.Text = numRedMax.Value.ToString();
            Apply();
        }

        private void numGreenMax_ValueChanged(object sender, EventArgs e)
        {
            lbGreenMax.Text = numGreenMax.Value.ToString();
            Apply();
        }

        private void numBlueMax_ValueChanged(object sender, EventArgs e)
        {
            lbBlueMax.Text = numBlueMax.Value.ToString();
            Apply();
        }

        IContainer components;
        PictureBox picScreenShot;
        Button btnPick;
        Label label2;
        Label label3;
        Label label4;
        Button btnOK;
        Button btnCancel;
        TrackBar numRedMin;
        TrackBar numGreenMin;
        TrackBar numBlueMin;
        Button btnRefresh;
        Label lbRedMin;
        Label lbGreenMin;
        Label lbBlueMin;
        Label lbBlueMax;
        Label lbGreenMax;
        Label lbRedMax;
        TrackBar numBlueMax;
        TrackBar numGreenMax;
        TrackBar numRedMax;
        Label label8;
        Label label9;
        Panel panel1;

        /// <summary>
        /// Releases only the designer's component container before the base form's disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All six bars run from 0 to 255. The picture box stretches its image inside an
        /// auto-scrolling panel, so resizing the box is how zoom is shown. The Load handler is
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmColorFilter));
            this.picScreenShot = new PictureBox();
            this.btnPick = new Button();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.numRedMin = new TrackBar();
            this.numGreenMin = new TrackBar();
            this.numBlueMin = new TrackBar();
            this.btnRefresh = new Button();
            this.lbRedMin = new Label();
            this.lbGreenMin = new Label();
            this.lbBlueMin = new Label();
            this.lbBlueMax = new Label();
            this.lbGreenMax = new Label();
            this.lbRedMax = new Label();
            this.numBlueMax = new TrackBar();
            this.numGreenMax = new TrackBar();
            this.numRedMax = new TrackBar();
            this.label8 = new Label();
            this.label9 = new Label();
            this.panel1 = new Panel();
            ((ISupportInitialize)(this.picScreenShot)).BeginInit();
            ((ISupportInitialize)(this.numRedMin)).BeginInit();
            ((ISupportInitialize)(this.numGreenMin)).BeginInit();
            ((ISupportInitialize)(this.numBlueMin)).BeginInit();
            ((ISupportInitialize)(this.numBlueMax)).BeginInit();
            ((ISupportInitialize)(this.numGreenMax)).BeginInit();
            ((ISupportInitialize)(this.numRedMax)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picScreenShot
            // 
            this.picScreenShot.Location = new Point(3, 26);
            this.picScreenShot.Name = "picScreenShot";
            this.picScreenShot.Size = new Size(557, 236);
            this.picScreenShot.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picScreenShot.TabIndex = 0;
            this.picScreenShot.TabStop = false;
            this.picScreenShot.MouseDown += new MouseEventHandler(this.picScreenShot_MouseDown);
            this.picScreenShot.MouseMove += new MouseEventHandler(this.picScreenShot_MouseMove);
            // 
            // btnPick
            // 
            this.btnPick.Location = new Point(552, 112);
            this.btnPick.Name = "btnPick";
            this.btnPick.Size = new Size(75, 23);
            this.btnPick.TabIndex = 4;
            this.btnPick.Text = "Color Picker";
            this.btnPick.UseVisualStyleBackColor = true;
            this.btnPick.Click += new EventHandler(this.btnPick_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(8, 29);
            this.label2.Name = "label2";
            this.label2.Size = new Size(30, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Red:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(8, 57);
            this.label3.Name = "label3";
            this.label3.Size = new Size(39, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Green:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(7, 89);
            this.label4.Name = "label4";
            this.label4.Size = new Size(31, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Blue:";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(476, 468);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(571, 468);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // numRedMin
            // 
            this.numRedMin.Location = new Point(44, 21);
            this.numRedMin.Maximum = 255;
            this.numRedMin.Name = "numRedMin";
            this.numRedMin.Size = new Size(138, 45);
            this.numRedMin.TabIndex = 13;
            this.numRedMin.ValueChanged += new EventHandler(this.numRed_ValueChanged);
            // 
            // numGreenMin
            // 
            this.numGreenMin.Location = new Point(44, 57);
            this.numGreenMin.Maximum = 255;
            this.numGreenMin.Name = "numGreenMin";
            this.numGreenMin.Size = new Size(138, 45);
            this.numGreenMin.TabIndex = 14;
            this.numGreenMin.ValueChanged += new EventHandler(this.numGreen_ValueChanged);
            // 
            // numBlueMin
            // 
            this.numBlueMin.Location = new Point(44, 89);
            this.numBlueMin.Maximum = 255;
            this.numBlueMin.Name = "numBlueMin";
            this.numBlueMin.Size = new Size(138, 45);
            this.numBlueMin.TabIndex = 15;
            this.numBlueMin.ValueChanged += new EventHandler(this.numBlue_ValueChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new Point(471, 111);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(75, 23);
            this.btnRefresh.TabIndex = 18;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // lbRedMin
            // 
            this.lbRedMin.AutoSize = true;
            this.lbRedMin.Location = new Point(176, 32);
            this.lbRedMin.Name = "lbRedMin";
            this.lbRedMin.Size = new Size(13, 13);
            this.lbRedMin.TabIndex = 19;
            this.lbRedMin.Text = "0";
            // 
            // lbGreenMin
            // 
            this.lbGreenMin.AutoSize = true;
            this.lbGreenMin.Location = new Point(176, 61);
            this.lbGreenMin.Name = "lbGreenMin";
            this.lbGreenMin.Size = new Size(13, 13);
            this.lbGreenMin.TabIndex = 20;
            this.lbGreenMin.Text = "0";
            // 
            // lbBlueMin
            // 
            this.lbBlueMin.AutoSize = true;
            this.lbBlueMin.Location = new Point(176, 91);
            this.lbBlueMin.Name = "lbBlueMin";
            this.lbBlueMin.Size = new Size(13, 13);
            this.lbBlueMin.TabIndex = 21;
            this.lbBlueMin.Text = "0";
            // 
            // lbBlueMax
            // 
            this.lbBlueMax.AutoSize = true;
            this.lbBlueMax.Location = new Point(341, 90);
            this.lbBlueMax.Name = "lbBlueMax";
            this.lbBlueMax.Size = new Size(13, 13);
            this.lbBlueMax.TabIndex = 27;
            this.lbBlueMax.Text = "0";
            // 
            // lbGreenMax
            // 
            this.lbGreenMax.AutoSize = true;
            this.lbGreenMax.Location = new Point(341, 60);
            this.lbGreenMax.Name = "lbGreenMax";
            this.lbGreenMax.Size = new Size(13, 13);
            this.lbGreenMax.TabIndex = 26;
            this.lbGreenMax.Text = "0";
            // 
            // lbRedMax
            // 
            this.lbRedMax.AutoSize = true;
            this.lbRedMax.Location = new Point(341, 31);
            this.lbRedMax.Name = "lbRedMax";
            this.lbRedMax.Size = new Size(13, 13);
            this.lbRedMax.TabIndex = 25;
            this.lbRedMax.Text = "0";
            // 
            // numBlueMax
            // 
            this.numBlueMax.Location = new Point(209, 90);
            this.numBlueMax.Maximum = 255;
            this.numBlueMax.Name = "numBlueMax";
            this.numBlueMax.Size = new Size(138, 45);
            this.numBlueMax.TabIndex = 24;
            this.numBlueMax.ValueChanged += new EventHandler(this.numBlueMax_ValueChanged);
            // 
            // numGreenMax
            // 
            this.numGreenMax.Location = new Point(209, 58);
            this.numGreenMax.Maximum = 255;
            this.numGreenMax.Name = "numGreenMax";
            this.numGreenMax.Size = new Size(138, 45);
            this.numGreenMax.TabIndex = 23;
            this.numGreenMax.ValueChanged += new EventHandler(this.numGreenMax_ValueChanged);
            // 
            // numRedMax
            // 
            this.numRedMax.Location = new Point(209, 22);
            this.numRedMax.Maximum = 255;
            this.numRedMax.Name = "numRedMax";
            this.numRedMax.Size = new Size(138, 45);
            this.numRedMax.TabIndex = 22;
            this.numRedMax.ValueChanged += new EventHandler(this.numRedMax_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(94, 5);
            this.label8.Name = "label8";
            this.label8.Size = new Size(24, 13);
            this.label8.TabIndex = 28;
            this.label8.Text = "Min";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(261, 6);
            this.label9.Name = "label9";
            this.label9.Size = new Size(27, 13);
            this.label9.TabIndex = 29;
            this.label9.Text = "Max";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.picScreenShot);
            this.panel1.Location = new Point(10, 152);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(617, 292);
            this.panel1.TabIndex = 31;
            // 
            // FrmColorFilter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(658, 503);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lbBlueMax);
            this.Controls.Add(this.lbGreenMax);
            this.Controls.Add(this.lbRedMax);
            this.Controls.Add(this.numBlueMax);
            this.Controls.Add(this.numGreenMax);
            this.Controls.Add(this.numRedMax);
            this.Controls.Add(this.lbBlueMin);
            this.Controls.Add(this.lbGreenMin);
            this.Controls.Add(this.lbRedMin);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.numBlueMin);
            this.Controls.Add(this.numGreenMin);
            this.Controls.Add(this.numRedMin);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnPick);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmColorFilter";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Color Filtering";
            this.Load += new EventHandler(this.FrmColorFilter_Load);
            ((ISupportInitialize)(this.picScreenShot)).EndInit();
            ((ISupportInitialize)(this.numRedMin)).EndInit();
            ((ISupportInitialize)(this.numGreenMin)).EndInit();
            ((ISupportInitialize)(this.numBlueMin)).EndInit();
            ((ISupportInitialize)(this.numBlueMax)).EndInit();
            ((ISupportInitialize)(this.numGreenMax)).EndInit();
            ((ISupportInitialize)(this.numRedMax)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
