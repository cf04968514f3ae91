using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using RenneVo.ButtonLib;

namespace RenneVo.Core
{
    /// <summary>
    /// One place a magic button may take on its window: an anchor with a pixel offset, or (no anchor) the position
    /// the connector named by ConnectorID works out. Saved inside MagicButtonConfig.Locations.
    /// </summary>
    public class MagicButtonLocation : ICloneable
    {
        private Connector _connector;

        public MagicButtonLocation()
        {
        }

        public MagicButtonLocation(ButtonAnchorLocations anchor)
            : this(anchor, GetDefaultOffsetX(anchor), GetDefaultOffsetY(anchor))
        {
        }

        public MagicButtonLocation(ButtonAnchorLocations anchor, int offsetX, int offsetY)
        {
            Anchor = anchor;
            OffsetX = offsetX;
            OffsetY = offsetY;
        }

        public MagicButtonLocation(string connectorID)
        {
            Anchor = ButtonAnchorLocations.None;
            ConnectorID = connectorID;
        }

        public ButtonAnchorLocations Anchor { get; set; }

        public int OffsetX { get; set; }

        public int OffsetY { get; set; }

        public string ConnectorID { get; set; }

        /// <summary>
        /// The connector named by ConnectorID, once ResolveConnector found it.
        /// </summary>
        [XmlIgnore]
        public Connector Connector
        {
            get { return _connector; }
        }

        public bool ResolveConnector()
        {
            if (ConnectorID != null && GlobalConnector.Manager.GlobalConnectors.ContainsKey(ConnectorID))
            {
                _connector = GlobalConnector.Manager.GlobalConnectors[ConnectorID];
                return true;
            }
            _connector = null;
            return false;
        }

        /// <summary>
        /// The button's four state images rendered from the action's image.
        /// </summary>
        public MagicButtonImageSet GetImageSet(Bitmap image)
        {
            return new MagicButtonImageSet(image);
        }

        /// <summary>
        /// Where the button goes on a window whose screen rectangle is window: a button of the given size at the
        /// window's top right corner, moved by the offsets. (A connector location is placed by its connector.)
        /// </summary>
        public Rectangle GetButtonBounds(Rectangle window, Size size)
        {
            return new Rectangle(window.Right + OffsetX, window.Top + OffsetY, size.Width, size.Height);
        }

        /// <summary>
        /// The offset a new location of this anchor starts with, which puts the anchor's button in its place: in the
        /// title bar left of the caption buttons (TopRightInside), above the window with its right edge on the
        /// window's (TopRightOuter), beside the window at the top of its right edge (RightTop). None for a connector.
        /// </summary>
        public static int GetDefaultOffsetX(ButtonAnchorLocations anchor)
        {
            Size size = GetButtonSize(anchor, out _);
            switch (anchor)
            {
                case ButtonAnchorLocations.TopRightInside:
                    return -(SystemInformation.FrameBorderSize.Width + 3 * SystemInformation.CaptionButtonSize.Width + size.Width);
                case ButtonAnchorLocations.TopRightOuter:
                    return -size.Width;
                default:
                    return 0;
            }
        }

        public static int GetDefaultOffsetY(ButtonAnchorLocations anchor)
        {
            Size size = GetButtonSize(anchor, out _);
            switch (anchor)
            {
                case ButtonAnchorLocations.TopRightInside:
                    return SystemInformation.FrameBorderSize.Height + (SystemInformation.CaptionHeight - size.Height) / 2;
                case ButtonAnchorLocations.TopRightOuter:
                    return -size.Height;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The provider's standard button images for the location's anchor (AssetManager's sets, loaded by
        /// AssetManager.Init), where GetImageSet(Bitmap) renders an action's image.
        /// </summary>
        public MagicButtonImageSet GetImageSet()
        {
            return GetStandardImageSet(Anchor);
        }

        private static MagicButtonImageSet GetStandardImageSet(ButtonAnchorLocations anchor)
        {
            AssetManager manager = AssetManager.Current;
            if (manager == null) return null;
            if (anchor == ButtonAnchorLocations.TopRightOuter) return manager.MagicButtonTopSet;
            if (anchor == ButtonAnchorLocations.RightTop) return manager.MagicButtonRightSet;
            return manager.MagicButtonTitlebarSet;
        }

        /// <summary>
        /// The anchor's standard button image and its size; no image and 25 by 25 until the images are loaded.
        /// </summary>
        internal static Size GetButtonSize(ButtonAnchorLocations anchor, out Bitmap image)
        {
            MagicButtonImageSet set = GetStandardImageSet(anchor);
            image = set == null ? null : set.Normal;
            return image == null ? new Size(25, 25) : image.Size;
        }

        public object Clone()
        {
            MagicButtonLocation copy = (MagicButtonLocation)MemberwiseClone();
            return copy;
        }
    }
}
