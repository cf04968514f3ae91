/*
 * Base for objects that find something by a path whose leading parenthesized token names the
 * anchor it is relative to: (Root), (Marker=name) or (FindIt=name). GetAnchorForPath resolves that
 * token against the RegWin the provider is bound to. RootPath rewrites a path anchor by anchor
 * until it starts at Root. GetAnchors walks the chain of anchors that are themselves path
 * providers. Renaming ID keeps the bound RegWin's anchor references in step.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using RenneVo.Core;

namespace RenneVo.Core
{
    /// <summary>
    /// Summary description for PathProvider.
    /// </summary>
	public abstract class PathProvider
	{
		#region Fields
		
		protected string _id;
		private string _path;
		private bool _linkStatus = false;
		private string _description;

		private AccessibleRole _role = AccessibleRole.None;

		#endregion Fields
        #region Properties
        /// <summary>
        /// Supplied by subclasses; ID and BoundToAppspace tolerate a null value here.
        /// </summary>
        public abstract RegWin BoundToRegWin
        {
            get;
        }

        /// <summary>
        /// Kept out of XML serialization; reads false unless a subclass overrides it.
        /// </summary>
        [XmlIgnore]
        public virtual bool LinkStatus
        {
            get { return _linkStatus; }
        }

        public string MenuName
        {
            get
            {
                // Runtime type name plus ID, so a subclass Foo with ID Bar gives Foo->Bar.
                return GetType().Name + "->" + ID;
            }
        }

        public bool PreloadRequired
        {
            get
            {
                // A null path needs no preload; otherwise any occurrence of :PixelOffset anywhere
                // in the path makes this true.
                if (_path == null) return false;
                return _path.Contains(":PixelOffset");
            }
        }

        public virtual String Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public virtual String PathForDisplay
        {
            get { return Path; }
        }

        public virtual String ID
        {
            get { return _id; }
            set
            {
                // The RegWin is told only on a real rename: the old and new IDs are both non-blank
                // and differ. Setting the first ID or blanking it skips the notice. The notice
                // runs before _id changes, so it receives the old ID.
                if (BoundToRegWin != null && !Utility.IsBlank(value) && !Utility.IsBlank(_id) && value != _id)
                    BoundToRegWin.UpdateAnchorID(_id, value);

                _id = value;
            }
        }

        public virtual string RootPath
        {
            get
            {

                // Resolves the leading anchor over and over, replacing a (name=value) prefix with
                // that anchor's node link path until the prefix is Root. Example: (Marker=A)/x,
                // where A's link path is (Root)/y, becomes (Root)/y/x and is returned. An anchor
                // that cannot be resolved yields null.
                string path = Path;
                while (true)
                {
                    IAnchor anch = GetAnchorForPath(path, BoundToRegWin);
                    if (anch == null)
                        return null;
                    if (anch.AnchorID == "Root")
                        return path;

                    NodeLink link = anch.GetNodeLink();
                    path = Regex.Replace(path, @"^\([^/,]*=[^/,]*\)", link.Path);
                }
            }
        }

        public static string RemoveAnchorFromPath(string path)
        {
            // Only the leading anchor, up to its first ')', is removed. The rest of the path is kept.
            return Regex.Replace(path, @"^\(.*?\)", "");
        }

        public virtual String RoleForDisplay
        {
            get { return Role.ToString(); }
        }

        public virtual String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public virtual AccessibleRole Role
        {
            get { return _role; }
            set { _role = value; }
        }
        
        #endregion Properties
        #region Methods
                private static Regex _anchorRegex;
        public static IAnchor GetAnchorForPath(String path, RegWin regWin)
        {
            if (path == null)
                return null;
            // Built on first use. Group 2 is the token and group 3 the text up to the first ')'.
            // For (Marker=A)/x these are Marker= and A. For (Root) group 3 is empty, and (RootX)
            // also resolves to the root anchor. regWin is dereferenced whenever a token matches.
            // An unknown name or an unrecognized prefix gives null.
            if (_anchorRegex == null)
                _anchorRegex = new Regex(@"^\(((Root|Marker=|FindIt=))(.*?)\)");

            Match m = _anchorRegex.Match(path);

            if (m.Success)
            {
                string tokenName = m.Groups[2].Value;
                string objectName = m.Groups[3].Value;

                if (tokenName == "Marker=")
                {
                    if (regWin.Markers.ContainsKey(objectName))
                        return regWin.Markers[objectName];
                }
                else if (tokenName == "FindIt=")
                {
                    if (regWin.FindIts.ContainsKey(objectName))
                        return regWin.FindIts[objectName];
                }
                else if (tokenName == "Root")
                {
                    return regWin.GetRootAnchor();
                }
            }

            return null;
        }

        public virtual IAnchor GetAnchor()
        {
            return GetAnchorForPath(Path, BoundToRegWin);
        }

        /// <summary>
        /// Adds the anchor, then recurses into that anchor's own anchor while it is itself a
        /// PathProvider. The chain ends at null or at the first anchor of another kind, such as
        /// RootAnchor, and the array lists the nearest anchor first.
        /// </summary>
        private IAnchor[] GetAnchorAncestors(IAnchor anchor, System.Collections.Generic.List<IAnchor> list)
        {
            if (anchor == null)
                return list.ToArray();

            list.Add(anchor);

            if (anchor is PathProvider)
                return GetAnchorAncestors(((PathProvider)anchor).GetAnchor(), list);

            return list.ToArray();
        }

        public IAnchor[] GetAnchors()
        {
            return GetAnchorAncestors(GetAnchor(), new System.Collections.Generic.List<IAnchor>());
        }

        /// <summary>
        /// Compares by AnchorID rather than by reference. It is false when this provider has no
        /// anchor.
        /// </summary>
        public bool IsAnchorAncestor(IAnchor anchor)
        {
            foreach (IAnchor anch in GetAnchors())
            {
                if (anch.AnchorID == anchor.AnchorID)
                {
                    return true;
                }
            }

            return false;
        }
        public Appspace BoundToAppspace
        {
            get
            {
                // Null when the provider is not bound to a RegWin.
                if (BoundToRegWin == null)
                    return null;

                return BoundToRegWin.BoundToAppspace;
            }
        }
        #endregion Methods
	}
}
