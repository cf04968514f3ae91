/*
 * Lets the user pick a maximum blob width and height by inspecting the blobs found in a captured
 * screen area. On load, the area is captured, grayscaled, Otsu-thresholded and inverted, and its
 * blobs are detected. Their rectangles are listed and drawn in red on a 24bpp copy. Selecting a
 * list entry turns that blob blue, returns the previous one to red and copies its size into the
 * text boxes. Test runs RemoveBigBlobs on a copy of the binarized capture with the typed limits.
 * OK stores the limits in MaxWidth and MaxHeight. The rects array and listBlob items share
 * indexes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using AForge.Imaging;
using AForge.Imaging.Filters;
using RenneVo.SCARCommon;

namespace RenneVo.TesseractWrapper.Managed
{
    public partial class FrmBlobFilter : Form
    {
        #region Property
        /// <summary>
        /// Set from the text boxes when OK is clicked, so read them after the dialog returns OK.
        /// </summary>
        public int MaxHeight { get; set; }
        public int MaxWidth { get; set; }
        #endregion        
        
        #region Private Variables
        Configuration _configuration;
        private Rectangle _screenZone;
        Bitmap _capturedImage = null;
        Bitmap _processImage = null;
        Rectangle[] rects;
        /// <summary>
        /// Static, so shared by every instance of the form; BlobDetect resets it to -1 each time
        /// the list is rebuilt.
        /// </summary>
        static int _lastSelectedIndex = -1;
        #endregion
        
        #region Constructor
        public FrmBlobFilter()
        {
            InitializeComponent();
        }
        public FrmBlobFilter(Rectangle targetScreenZone, Configuration configuration) : this()
        {
            _configuration = configuration;
            _screenZone = targetScreenZone;            
        }
        #endregion
        
        #region Event Handler
        private void FrmBlobFilter_Load(object sender, EventArgs e)
        {
            _capturedImage = ImageProcessor.CaptureScreen(_screenZone, false);
            if (_capturedImage != null)
            {
                BlobDetect();
            }
        }
        #endregion
        
        #region Public Method
        
        private void BlobDetect()
        {
            this._capturedImage = ImageProcessor.GrayScale(this._capturedImage);
            this._capturedImage = ImageProcessor.OtsuThresHold(this._capturedImage);
            // AForge's BlobCounter treats non-black pixels as objects, so inverting turns dark
            // text on a light background into foreground.
            new Invert().ApplyInPlace(this._capturedImage);
            BlobCounter blobCounter = new BlobCounter(this._capturedImage);
            rects = blobCounter.GetObjectsRectangles();
            listBlob.Items.Clear();
            _lastSelectedIndex = -1;
            foreach (Rectangle r in rects)
                listBlob.Items.Add(r);
                
            if (_processImage != null)
                _processImage.Dispose();
            // Graphics.FromImage rejects indexed pixel formats, so boxes are drawn on a new 24bpp
            // copy instead of on the capture.
            _processImage = new Bitmap(_capturedImage.Width, _capturedImage.Height, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(_processImage))
            {
                g.DrawImage(_capturedImage, 0,0, _capturedImage.Width, _capturedImage.Height);
                g.DrawRectangles(Pens.Red, rects);
            }
            picScreenShot.Image = _processImage;
            picScreenShot.Invalidate();
        }
        #endregion
        
        #region Other Event Handler
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 throws a FormatException on empty or non-numeric text.
            this.MaxWidth = Convert.ToInt32(this.txtMaxWidth.Text);
            this.MaxHeight = Convert.ToInt32(this.txtMaxHeight.Text);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            int maxWidth, maxHeight;
            // When either box is not an integer, the picture stays unchanged.
            if (!int.TryParse(this.txtMaxWidth.Text, out maxWidth) || !int.TryParse(this.txtMaxHeight.Text, out maxHeight))
                return;
            // Filters a copy, so _capturedImage stays the unfiltered binarized image and repeated
            // tests start from it.
            _processImage = new Bitmap(_capturedImage);
            
            _processImage = ImageProcessor.RemoveBigBlobs(_processImage, maxWidth, maxHeight);
            
            picScreenShot.Image = _processImage;
            picScreenShot.Invalidate();
        }

        private void listBlob_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (var g = Graphics.FromImage(_processImage))
            {
                // Repaints the previous selection red before the new one turns blue. For example,
                // selecting 2 and then 5 leaves 2 red and 5 blue.
                if(_lastSelectedIndex > -1)
                    g.DrawRectangle(Pens.Red, rects[_lastSelectedIndex]);
                    
                g.DrawRectangle(Pens.Blue, rects[this.listBlob.SelectedIndex]);
            }
            
            
            
            picScreenShot.Image = _processImage;
            picScreenShot.Invalidate();
            _lastSelectedIndex = this.listBlob.SelectedIndex;
            Rectangle rect = rects[this.listBlob.SelectedIndex];
            
            // Copies the selected blob's size into the limits. A 12x18 blob gives 12 and 18 for
            // Test or OK.
            this.txtMaxWidth.Text = rect.Width.ToString();
            this.txtMaxHeight.Text = rect.Height.ToString();
        }
        #endregion
    }
}
