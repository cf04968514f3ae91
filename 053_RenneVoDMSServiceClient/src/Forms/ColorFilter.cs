/*
 * Shows a captured screen region in a zoomable preview and lets the user shrink its palette and
 * pick colors to drop, storing those settings in an OCRInfo object exposed through the OCRInfo
 * property. Each settings change calls ReduceColor, which rebuilds _originImage through OCRClient
 * from the snapshot and the current settings, then redraws the scaled preview. The isLoading flag
 * stays set while the constructor and Load assign control values, so the change handlers skip
 * reprocessing until loading is done.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RenneVo.DMS.ServiceClient.OCRClient;
using RenneVo.SCARCommon;

namespace RenneVo.DMS.ServiceClient.Forms
{
    public partial class ColorFilter : Form
    {
        /// <summary>
        /// Holds the latest processed image, which ReduceColor replaces. It is the source for both
        /// the preview and the list of available colors.
        /// </summary>
        private Bitmap _originImage;

        public OCRInfo OCRInfo
        {
            get { return _scarInfo; }
            set { _scarInfo = value; }
        }

        /// <summary>
        /// The initial instance is replaced in the constructor by the Clone of the passed-in info,
        /// and the OCRInfo property returns this same object.
        /// </summary>
        private OCRInfo _scarInfo = new OCRInfo();

        private ScreenSnap _screenSnap;
        private bool isLoading;

        public ColorFilter(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo scarInfo)
        {
            isLoading = true;
            InitializeComponent();
            _originImage = OCRClient.OCRClient.Instance.GetOriginalImage(screenCoordinate, screenSnap, scarInfo);
            _screenSnap = screenSnap;
            _scarInfo = (OCRInfo) scarInfo.Clone();
            UpdatePictureBox();
            chkColorFilter.Checked = scarInfo.ReduceColorTo > 0;
            panelColorFilter.Enabled = chkColorFilter.Checked;
            isLoading = false;
        }

        private void ColorFilter_Load(object sender, EventArgs e)
        {
            isLoading = true;
            // Unlike the constructor, this also turns the filter on when colors are selected but
            // ReduceColorTo is 0.
            panelColorFilter.Enabled = chkColorFilter.Checked = _scarInfo.SelectedColors.Count > 0 ||
                                                                _scarInfo.ReduceColorTo > 0;
            // ReduceColorTo of 0 means no reduction, shown as the track bar Maximum, so the slider
            // and label read 256.
            trackBarColorReduce.Value = _scarInfo.ReduceColorTo == 0 ? trackBarColorReduce.Maximum : _scarInfo.ReduceColorTo;
            lblColorReduce.Text = trackBarColorReduce.Value.ToString();

            SetEnabledPrevBack();
            // The first ReduceColor runs with no selected colors and the filter off. The available
            // colors are then read from the reduced but unfiltered image, so colors already
            // dropped still appear in the selector. The second ReduceColor applies the restored
            // drop list.
            if (chkColorFilter.Checked)
            {
                List<Color> selectedColors = OCRInfo.SelectedColors;
                OCRInfo.SelectedColors = new List<Color>();
                OCRInfo.UseColorFilter = false;
                ReduceColor();
                OCRInfo.SelectedColors = selectedColors;
                OCRInfo.UseColorFilter = true;
                Color[] availables = Utility.GetAvailableColors(_originImage);
                colorSelector1.AvailableColors = availables;
                colorSelector1.SelectedColors = OCRInfo.SelectedColors.ToArray();
                ReduceColor();
            }
            else
            {
                Color[] availables = Utility.GetAvailableColors(_originImage);
                colorSelector1.AvailableColors = availables;
                colorSelector1.SelectedColors = OCRInfo.SelectedColors.ToArray();
            }
            isLoading = false;
        }

        private void _numZoom_ValueChanged(object sender, EventArgs e)
        {
            UpdatePictureBox();
        }

        /// <summary>
        /// Follows the same order as Load: reduce with the filter off, gather the available colors,
        /// then restore the flag and reduce again with the filter applied.
        /// </summary>
        private void trackBarColorReduce_ValueChanged(object sender, EventArgs e)
        {
            if (isLoading)
                return;

            lblColorReduce.Text = trackBarColorReduce.Value.ToString();

            OCRInfo.ReduceColorTo = trackBarColorReduce.Value;
            bool useColorFilter = OCRInfo.UseColorFilter;
            OCRInfo.UseColorFilter = false;
            ReduceColor();
            Color[] availables = Utility.GetAvailableColors(_originImage);
            OCRInfo.UseColorFilter = useColorFilter;
            colorSelector1.AvailableColors = availables;
            ReduceColor();

            
        }

        /// <summary>
        /// Refills the existing list with the selector's colors instead of assigning a new list.
        /// </summary>
        private void ColorSelector_SelectionChanged(object sender, EventArgs e)
        {
            if (isLoading)
                return;

            OCRInfo.SelectedColors.Clear();
            OCRInfo.SelectedColors.AddRange(colorSelector1.SelectedColors);
            ReduceColor();
        }

        private void linkLabelDropAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            colorSelector1.SelectedColors = new Color[] {};
            ReduceColor();
        }

        private void linkLabelUndropAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            colorSelector1.SelectedColors = colorSelector1.AvailableColors;
            ReduceColor();
        }

        private void backPrevControl1_NextRequested(object sender, EventArgs e)
        {
            colorSelector1.CurrentPage++;
            SetEnabledPrevBack();
        }

        private void backPrevControl1_BackRequested(object sender, EventArgs e)
        {
            colorSelector1.CurrentPage--;
            SetEnabledPrevBack();
        }

        /// <summary>
        /// When checked, the palette is reduced to the track bar value before the selector's colors
        /// are refreshed and copied into SelectedColors. When unchecked, the drop list and
        /// reduction are cleared. The final ReduceColor redraws the image with the resulting
        /// settings.
        /// </summary>
        private void chkColorFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading)
                return;

            panelColorFilter.Enabled = chkColorFilter.Checked;

            if (chkColorFilter.Checked)
            {
                OCRInfo.UseColorFilter = false;
                OCRInfo.ReduceColorTo = trackBarColorReduce.Value;
                ReduceColor(); // redue color. 
                OCRInfo.UseColorFilter = true;
                colorSelector1.UpdateColors(Utility.GetAvailableColors(_originImage));
                OCRInfo.SelectedColors = colorSelector1.SelectedColors.ToList();
            }
            else
            {
             
                OCRInfo.UseColorFilter = false;
                OCRInfo.SelectedColors = new List<Color>();
                OCRInfo.ReduceColorTo = 0;
                ReduceColor();
                
                colorSelector1.UpdateColors(Utility.GetAvailableColors(_originImage));
            }

            ReduceColor();
        }

       

        /// <summary>
        /// Scales a Clone of _originImage and sizes the box to the image plus ImageBorder times
        /// zoom. It then centers the box in panel1, clamping to 0; for example, a box 400 wide in a
        /// panel 373 wide gives (373-400)/2 = -13, which becomes 0.
        /// </summary>
        private void UpdatePictureBox()
        {
            float zoom = (float) _numZoom.Value;
            _pictureBox.Image = Utility.ScaleImage(_originImage.Clone() as Bitmap, zoom);
            _pictureBox.Width = _pictureBox.Image.Width + (int) (SCARPictureBox.ImageBorder*zoom);
            _pictureBox.Height = _pictureBox.Image.Height + (int) (SCARPictureBox.ImageBorder*zoom);
            _pictureBox.Location = new Point((this.panel1.Width - _pictureBox.Width)/2 < 0 ? 0 : (this.panel1.Width - _pictureBox.Width)/2, (panel1.Height - _pictureBox.Height)/2 < 0 ? 0 : (panel1.Height - _pictureBox.Height)/2);
            _pictureBox.Zoom = zoom;
            _pictureBox.Invalidate();
        }

        /// <summary>
        /// With 3 pages on page 2, the test 2 &gt; 2 is false, so Next is disabled. Back is
        /// disabled only on page 0.
        /// </summary>
        private void SetEnabledPrevBack()
        {
            backPrevControl1.Visible = colorSelector1.Pages > 1;
            backPrevControl1.NextEnabled = colorSelector1.Pages - 1 > colorSelector1.CurrentPage;
            backPrevControl1.BackEnabled = colorSelector1.CurrentPage != 0;
        }

        /// <summary>
        /// The image is rebuilt from _screenSnap and _scarInfo rather than from the previous
        /// _originImage.
        /// </summary>
        private void ReduceColor()
        {
            _originImage = OCRClient.OCRClient.Instance.ReduceColors(_screenSnap, _scarInfo);
            UpdatePictureBox();
        }

    }
}
