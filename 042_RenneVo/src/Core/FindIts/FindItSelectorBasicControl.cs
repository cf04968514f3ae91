/*
 * Lets a user capture one screen region as the only target of a FindItPackage and previews it.
 * Init stores the package and a search-rectangle provider and draws the preview. The New button
 * opens the zone selector, and its close handler clips the chosen rectangle to the search
 * rectangle, snips that part of the screen, replaces the package's targets with the new one,
 * raises OnImageSelected and redraws. The preview shows the first target's image with its inner
 * rectangle shaded and its inner point crossed.
 */
using RenneVo.DMS;
using RenneVo.Core.Hilighting;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RenneVo.AccessibleObject;
using RenneVo.DMS.Utilities;

namespace RenneVo.Core.FindIts
{
    public partial class FindItSelectorBasicControl : UserControl
    {
        public FindItPackage Package { get; set; }

        /// <summary>
        /// One selector per control; the constructor wires its OnClosed event, so every CreateZone
        /// call ends in zoneSelector_OnClosed.
        /// </summary>
        ZoneSelector _zoneSelector = new ZoneSelector();
        public ISearchRectangleProvider SearchRectangleProvider;

        public FindItSelectorBasicControl()
        {
            InitializeComponent();
            _zoneSelector.OnClosed += zoneSelector_OnClosed;
        }

        /// <summary>
        /// Call before the New button or test link is used, because the close handler and Test read
        /// SearchRectangleProvider and Package.
        /// </summary>
        public void Init(FindItPackage targetPackage, ISearchRectangleProvider searchRectangleProvider)
        {
            Package = targetPackage;

            SetEnabledState();
            SearchRectangleProvider = searchRectangleProvider;
        }
        
        /// <summary>
        /// Package must be set. The New button is enabled unconditionally; the test link only when
        /// at least one target exists.
        /// </summary>
        public void SetEnabledState()
        {
            btnNew.Enabled = true;
            if (Package.Targets.Count == 0)
            {
                pictureBox1.Image = null;
            }
            else
            {
                FindItTarget target = Package.Targets[0];
                Image img = target.Image; 
                Rectangle rect = target.InnerRectangle; 
                // Shading goes on first and the cross on top; each helper draws on a clone, so
                // target.Image itself is left unchanged.
                pictureBox1.Image = ApplyInnerMatchPoint(ApplyInnerMatchHilight(img, rect), target.InnerPoint);
            }
            linkLabelTest.Enabled = Package.Targets.Count > 0;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The control must sit on a form, since the selector is given that form's window
            // handle.
            _zoneSelector.CreateZone(this.FindForm().Handle, true);
        }

        private void zoneSelector_OnClosed(object sender, EventArgs e)
        {
             // An empty location is taken as no selection, and the package is left as it was.
             if (_zoneSelector.Location == Rectangle.Empty) return;
            FindItTarget target = new FindItTarget();

            // well, crap, we don't allow users to select zones outside their search zone
            var proposedZone = _zoneSelector.Location;
            Rectangle searchZone = SearchRectangleProvider.GetSearchRectangle();
            Rectangle clippedZone = _zoneSelector.Location;

            // Example: search zone (100,100,200,200) and selection (250,150,100,50) overflow on
            // the right, so the intersection (250,150,50,50) is kept and the warning is shown.
            if (!searchZone.Contains(proposedZone))
            {
                clippedZone = Rectangle.Intersect(proposedZone, searchZone);
                // Intersect returns Empty when the rectangles do not overlap; returning here keeps
                // the existing target.
                if (clippedZone == Rectangle.Empty)
                {
                    MessageBox.Show("Error: The rectangle you've clipped is completely outside the boundary of " + 
                        "the search zone. \r\n\r\nPlease Try Again.",
                        "Search Zone Error");
                    return;
                }
                else
                {
                    MessageBox.Show("Warning: The rectangle you've clipped is outside the boundary of the search zone. " +
                        "\r\n\r\nIt will be trimmed to fit your search zone",
                        "Search Zone Warning");
                }
            }
            

            // Targets are cleared only after validation succeeds, so the package holds at most
            // this one target.
            Package.Targets.Clear();
            // The stored location is relative to the search zone; the example above gives
            // (150,50,50,50).
            target.DesignTimeLocation = 
                (clippedZone == Rectangle.Empty)
                ? new Rectangle(0, 0, proposedZone.Width, proposedZone.Height)
                : new Rectangle(
                        clippedZone.X - searchZone.X,
                        clippedZone.Y - searchZone.Y,
                        clippedZone.Width,
                        clippedZone.Height);

            // The snip uses the clipped screen rectangle, not the offset one.
            Image img = FindItCore.SnipScreenshotHidden(clippedZone, SearchRectangleProvider.GetTargetWindow());
            target.Image = img;
            target.DesignTimeDPI = DPiHelpers.GetSystemDPI();

            Package.ScreenLinkCoordinates = FindItPackage.ScreenLinkCoordinateProviderTypes.InnerMatchRectangle;
            Package.Targets.Add(target);

            // Raised with null sender and args, before the preview is rebuilt.
            if (OnImageSelected != null)
            {
                OnImageSelected(null, null);
            }
            SetEnabledState();
        }

        /// <summary>
        /// Returns null for a null image and the same instance for an empty region; otherwise a
        /// clone with a translucent purple fill (alpha 70 of 255) over the region, in image pixel
        /// coordinates.
        /// </summary>
        public static Image ApplyInnerMatchHilight(Image image, Rectangle region)
        {
            if (image == null) return null;
            if (region == Rectangle.Empty) return image;

            // apply some extra highlighting for inner match rectangle
            Image hilightedImage = (Image)image.Clone();
            Graphics g = Graphics.FromImage(hilightedImage);
            Brush b1 = new SolidBrush(Color.FromArgb(70, 102, 0, 204));
            g.FillRectangle(b1, region);
            g.Save();
            return hilightedImage;
        }

        /// <summary>
        /// Point.Empty is (0,0), so a point at the image origin is treated as no point and never
        /// drawn.
        /// </summary>
        public static Image ApplyInnerMatchPoint(Image image, Point p)
        {
            if (image == null) return null;
            if (p == Point.Empty) return image;

            // apply some extra highlighting for inner match point
            Image hilightedImage = (Image)image.Clone();
            FindItPopOutForm.PaintCross(Graphics.FromImage(hilightedImage), p, hilightedImage.Size, 0);
            return hilightedImage;
        }

        /// <summary>
        /// The test form receives the package, so the preview is rebuilt afterwards to show any
        /// change to its targets.
        /// </summary>
        private void linkLabelTest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Test();
            SetEnabledState();
        }

        public event EventHandler OnImageSelected;

        public void Test()
        {
            FindItTestForm.Edit(Package, SearchRectangleProvider, true);
        }

        /// <summary>
        /// The components container owns toolTip1, so disposing it releases the tooltip too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
