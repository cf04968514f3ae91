/*
 * Names a node by ID and path and finds it in the window of the RegWin that its owning collection
 * is bound to. BoundToRegWin reads through BoundToCollection, so a marker with no collection, or
 * in an unbound collection, has no RegWin. GetScreenLink, GetRectangle, GetNodeLink and Hilight
 * each resolve Path through BoundToRegWin.GetNodeLink with the same arguments. Only GetScreenLink
 * checks for a missing RegWin first, so the others need the marker bound before they are called.
 * Clone copies the settings and a clone of the validator but leaves the collection unset.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using RenneVo.Core.Hilighting;
using System.IO;
using Convert = System.Convert;

namespace RenneVo.Core
{
    public class Marker : PathProvider, IAnchor, ICloneable
	{
        private MarkerTypes _type;
        private bool _skip;
		private MarkerCollection _boundToCollection;
		private bool _allowCaching = true;
        /// <summary>
        /// The parameterless constructor keeps this fresh validator and caching on, while the full
        /// constructor replaces both with its arguments.
        /// </summary>
        private NodeValidator _nodeValidator = new NodeValidator();
        private readonly HilightManager _hilightManager = new HilightManager();

		public Marker()
		{

		}

		public Marker(string id, string description, string path, System.Windows.Forms.AccessibleRole role, NodeValidator nodeValidator, MarkerTypes type, bool skip, bool allowCaching)
		{
            base.ID= id;
			base.Path= path;
			base.Description= description;
			base.Role = role;
            _type = type;
            _skip = skip;
            _nodeValidator = nodeValidator;
			_allowCaching = allowCaching;
		}

		/// <summary>
		///  If true, save time by returning last RegExp Link 
		/// </summary>
		public bool AllowCaching
		{
			get { return _allowCaching; }
			set { _allowCaching = value; }
		}


        public RenneVo.Scripting.Connectors.ScreenLink GetScreenLink()
        {
            string resultMessage;
            return GetScreenLink(out resultMessage);
        }

        /// <summary>
        /// Throws when the marker is unbound. It returns null with the message "Unable to create
        /// NodeLink" when the path does not resolve, and otherwise returns a link wrapping the node
        /// and the RegWin.
        /// </summary>
        public RenneVo.Scripting.Connectors.ScreenLink GetScreenLink(out string resultMessage)
        {
            if (BoundToRegWin == null)
                throw new Exception("Unbound snippet cannot paste or extract");

            resultMessage = "";
            NodeLink nodeLink = null;
            nodeLink = BoundToRegWin.GetNodeLink(Path, null, true, null, false);
            if (nodeLink == null)
            {
                resultMessage = "Unable to create NodeLink";
                return null;
            }

            return new RenneVo.Scripting.Connectors.ScreenLink(nodeLink, BoundToRegWin);
        }
	    
		/// <summary>
		/// Enumerated Type for Marker
		/// </summary>
		public MarkerTypes Type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Not written to XML, so a deserialized marker starts with Skip false.
		/// </summary>
		[XmlIgnore]
		public bool Skip
		{
			get { return _skip; }
            set { _skip = value; }
		}

		public Rectangle GetRectangle()
		{
            NodeLink nodeLink = BoundToRegWin.GetNodeLink(Path, null, true, null, false);

		    // A path that does not resolve gives Rectangle.Empty rather than failing.
		    return nodeLink == null ? Rectangle.Empty : nodeLink.Location;
		}

		/// <summary>
		/// Get a unique string for the target
		/// </summary>
		public string Key
		{
			// For example, ID "m1" in a RegWin whose key is "W" gives "W/m1", and with no RegWin
			// it gives "Unbound/m1".
			get { return String.Format("{0}/{1}", (BoundToRegWin == null) ? "Unbound" : BoundToRegWin.Key, ID); }
		}

        public NodeValidator NodeValidator
        {
            get { return _nodeValidator; }
            set { _nodeValidator = value; }
        }

        public string ConditionText
        {
            get
            {
                // Anchor markers report just "Anchor", and every other type reports the
                // validator's text after "Condition:".
                if (Type == MarkerTypes.Anchor)
                    return "Anchor";
                else
                    return "Condition:" + this.NodeValidator.ToString();                
            }
        }
    
        public override RegWin BoundToRegWin
        {
            get{
                if(_boundToCollection == null)
                    return null;
                return _boundToCollection.BoundToRegWin;
            }
        }


		/// <summary>
		/// The binding is not serialized, so a marker read from XML stays unbound until a
		/// collection assigns itself here.
		/// </summary>
		[XmlIgnore]
 		public MarkerCollection BoundToCollection
		{
			get{
				return _boundToCollection;
				}
			set{
				_boundToCollection = value;
				}
		}

        public object Clone()
        {
            return new Marker
                (this.ID, this.Description, this.Path, this.Role, (NodeValidator)this.NodeValidator.Clone(), this.Type, this.Skip, this.AllowCaching);
        }

        public void Hilight()
        {
            // Brings the bound window forward before drawing, and an unresolved path passes
            // Rectangle.Empty to the highlighter.
            BoundToRegWin.BringToFront();
            _hilightManager.Hilight(GetRectangle());
        }

        public bool IsHilightable
        {
            get
            {
                return true;
            }
        }

        public string AnchorID
        {
            // For ID "m1" this gives "Marker=m1", while the display name below gives "Marker->m1".
            get { return string.Format("Marker={0}", ID); }
        }

        public string AnchorDisplayName
        {
            get { return "Marker->" + ID; }
        }

        public NodeLink GetNodeLink()
        {
            return BoundToRegWin.GetNodeLink(Path, null, true, null, false);
        }

	}
}
