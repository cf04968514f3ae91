using System;
using System.Drawing;
using System.Xml.Serialization;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Core
{
    /// <summary>
    /// A named place on a registered window that is clicked: by its connector's custom click when the connector
    /// offers one, otherwise by running ClickMacro on the element the path points at. It reaches its RegWin only
    /// through the collection it belongs to.
    /// </summary>
    public class ClickIt : PathProvider, ICloneable
    {
        /// <summary>
        /// How the click is made.
        /// </summary>
        public enum ClickStyles
        {
            MouseMoveClickAll
        }

        private ClickItCollection _boundToCollection;
        private Connector _connector;
        private string _connectorID;
        private ClickStyles _clickStyle = ClickStyles.MouseMoveClickAll;
        private string _clickMacro = "{MouseMoveScreenLink}{MouseLeft}";

        public ClickStyles ClickStyle
        {
            get { return _clickStyle; }
            set { _clickStyle = value; }
        }

        /// <summary>
        /// The macro that makes the click, run with the element's node link as the target.
        /// </summary>
        public string ClickMacro
        {
            get { return _clickMacro; }
            set { _clickMacro = value; }
        }

        /// <summary>
        /// The connector, looked up among the global connectors on first read after only its ID was set.
        /// </summary>
        [XmlIgnore]
        public Connector Connector
        {
            get
            {
                if (_connectorID != null && _connector == null)
                    ResolveConnector();
                return _connector;
            }
            set
            {
                _connector = value;
                _connectorID = value == null ? null : value.ID;
            }
        }

        public string ConnectorID
        {
            get { return _connectorID; }
            set
            {
                // As for snippets, a cached connector is kept unless the ID is cleared.
                _connectorID = value;
                if (value == null)
                    _connector = null;
            }
        }

        public bool ResolveConnector()
        {
            if (_connectorID != null && GlobalConnector.Manager.GlobalConnectors.ContainsKey(_connectorID))
            {
                _connector = GlobalConnector.Manager.GlobalConnectors[_connectorID];
                return true;
            }
            _connector = null;
            return false;
        }

        /// <summary>
        /// Not serialized, so a deserialized ClickIt stays unbound until it is added to a collection.
        /// </summary>
        [XmlIgnore]
        public ClickItCollection BoundToCollection
        {
            get { return _boundToCollection; }
            set { _boundToCollection = value; }
        }

        public override RegWin BoundToRegWin
        {
            get { return _boundToCollection == null ? null : _boundToCollection.BoundToRegWin; }
        }

        public string Key
        {
            get { return string.Format("{0}/{1}", BoundToRegWin == null ? "Unbound" : BoundToRegWin.Key, ID); }
        }

        /// <summary>
        /// Throws when the ClickIt is unbound; returns null when no node link can be built.
        /// </summary>
        public RenneVo.Scripting.Connectors.ScreenLink GetScreenLink()
        {
            if (BoundToRegWin == null)
                throw new Exception("Unbound ClickIt has no screen link");
            NodeLink nodeLink = GetNodeLink();
            return nodeLink == null ? null : new RenneVo.Scripting.Connectors.ScreenLink(nodeLink, BoundToRegWin);
        }

        public NodeLink GetNodeLink()
        {
            return BoundToRegWin.GetNodeLink(Path, null, true, null, false);
        }

        /// <summary>
        /// Requires a bound ClickIt. Returns Rectangle.Empty when no node link is found.
        /// </summary>
        public Rectangle GetRectangle()
        {
            NodeLink nodeLink = GetNodeLink();
            return nodeLink == null ? Rectangle.Empty : nodeLink.Location;
        }

        /// <summary>
        /// Clicks the element once and returns the screen point clicked (the element's centre for a macro click).
        /// With activate, the window is brought to the front first.
        /// </summary>
        public Point PerformClick(bool activate)
        {
            return Click(activate, false);
        }

        public Point PerformDoubleClick(bool activate)
        {
            return Click(activate, true);
        }

        private Point Click(bool activate, bool doubleClick)
        {
            RegWin regWin = BoundToRegWin;
            if (regWin == null)
                throw new Exception("Unbound ClickIt cannot be clicked");
            if (activate)
                regWin.BringToFront();

            NodeLink nodeLink = GetNodeLink();
            if (nodeLink == null)
                throw new Exception("ClickIt " + ID + ": unable to create NodeLink");

            if (Connector != null && Connector.Runtime != null && Connector.Runtime.IsCustomClickSupported())
            {
                ConnectorRuntime runtime = Connector.Runtime;
                runtime.SetRuntimeContext(regWin, this);
                return runtime.CustomClick(new ScreenLink(nodeLink, regWin), doubleClick);
            }

            // A double click clicks the left button twice ("{MouseLeft:2}" in the macro language).
            string macro = doubleClick ? ClickMacro.Replace("{MouseLeft}", "{MouseLeft:2}") : ClickMacro;
            MacroEngine engine = new MacroEngine();
            if (!engine.Execute(macro, regWin, nodeLink))
                throw new Exception(engine.LastMacroError);

            Rectangle location = nodeLink.Location;
            return new Point(location.X + location.Width / 2, location.Y + location.Height / 2);
        }

        public void CopyFrom(ClickIt c)
        {
            // Connector is set before ConnectorID, because setting Connector overwrites the stored ID.
            Connector = c.Connector;
            ConnectorID = c.ConnectorID;
            Description = c.Description;
            ID = c.ID;
            Path = c.Path;
            Role = c.Role;
            ClickStyle = c.ClickStyle;
            ClickMacro = c.ClickMacro;
        }

        /// <summary>
        /// The clone is unbound; the connector is shared.
        /// </summary>
        public object Clone()
        {
            ClickIt clickIt = new ClickIt();
            clickIt.CopyFrom(this);
            return clickIt;
        }
    }
}
