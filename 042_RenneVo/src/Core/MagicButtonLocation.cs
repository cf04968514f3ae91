using System;
using System.Drawing;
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
        /// The offset a new location of this anchor starts with. No default is known beyond none.
        /// </summary>
        public static int GetDefaultOffsetX(ButtonAnchorLocations anchor)
        {
            return 0;
        }

        public static int GetDefaultOffsetY(ButtonAnchorLocations anchor)
        {
            return 0;
        }

        public object Clone()
        {
            MagicButtonLocation copy = (MagicButtonLocation)MemberwiseClone();
            return copy;
        }
    }
}
