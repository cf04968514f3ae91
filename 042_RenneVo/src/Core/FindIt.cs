/*
 * Models a FindIt, a named search target whose binding comes from the FindItCollection holding it.
 * That collection supplies the RegWin that resolves its Path into a NodeLink for screen links,
 * rectangles and window handles. An unbound FindIt yields an empty rectangle or a zero handle, but
 * GetScreenLink, GetNodeLink and DisplayName need a binding. Paths may carry a /:FindIt(id='...')
 * suffix that helpers add or strip, and the search-facing members strip it before resolving.
 */
namespace RenneVo.Core
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.IO;
    using System.Drawing;

    public class FindIt : PathProvider, ICloneable, RenneVo.Core.FindIts.ISearchRectangleProvider, IAnchor
    {
        private FindItCollection _boundToCollection;

        public FindIt()
        {
            Package = new RenneVo.Core.FindIts.FindItPackage();
        }

        /// <summary>
        /// Example: C=&lt;confidence&gt;, &lt;coordinates&gt;, Hidden Snapshot, &lt;selector
        /// caption&gt;. It is null when there is no Package.
        /// </summary>
        public string PropsForDisplay
        {
            get
            {
                if (Package == null)
                    return null;
                return string.Format(@"C={0}, {1}, {2}, {3}", Package.Confidence, Package.ScreenLinkCoordinates,
                    Package.UseAdvancedSnapshotMode ? "Hidden Snapshot" : "Regular Snapshot", Package.Selector.Caption);
            }
        }

        public override string ToString()
        {
            return ID;
        }

        public RenneVo.Scripting.Connectors.ScreenLink GetScreenLink()
        {
            string msg;
            return GetScreenLink(out msg);
        }

        public RenneVo.Scripting.Connectors.ScreenLink GetScreenLink(out string resultMessage)
        {
            // Unlike GetRectangle, an unbound FindIt throws here. A node that fails to resolve
            // returns null with a message instead.
            if (BoundToRegWin == null)
                throw new Exception(@"Unbound snippet cannot paste or extract");

            resultMessage = "";
            NodeLink node = null;
            node = BoundToRegWin.GetNodeLink(Path, null, true, null, false);
            if (node == null)
            {
                resultMessage = "Unable to create NodeLink";
                return null;
            }
            return new RenneVo.Scripting.Connectors.ScreenLink(node, BoundToRegWin);
        }

        /// <summary>
        /// Returns a 'fully qualified' display name. e.g. SAP.InitScreen.MyNumericTxt
        /// </summary>
        public string DisplayName
        {
            get
            {
                // BoundToRegWin is used without a check, so this throws for an unbound FindIt,
                // whereas Key falls back to Unbound.
                return string.Format("{0}.{1}.{2}", BoundToAppspace.ID, BoundToRegWin.ID, ID);
            }
        }

        /// <summary>
        /// fully-qualified key of this FindIt. Note, this is not a unique ID.
        /// This is an external ID for other components and applications.
        /// e.g. notepad.exe/MyFindIt.
        /// </summary>
        public string Key
        {            
            get
            {
                // Example: an unbound FindIt with ID Total gives Unbound/Total.
                return string.Format("{0}/{1}", BoundToRegWin == null ? "Unbound" : BoundToRegWin.Key, ID);
            }
        }

        /// <summary>
        /// Excluded from XML, so a serialized FindIt carries no binding.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public FindItCollection BoundToCollection
        {
            get { return _boundToCollection; }
            set { _boundToCollection = value; }
        }
        /// <summary>
        /// Derived on each read from the collection. It is null both when there is no collection
        /// and when the collection has no RegWin.
        /// </summary>
        public override RegWin BoundToRegWin
        {
            get
            {
                if (_boundToCollection == null)
                    return null;
                return _boundToCollection.BoundToRegWin;
            }
        }

        public RenneVo.Core.FindIts.FindItPackage Package { get; set; }

        public string AnchorID
        {
            get
            {
                return string.Format("FindIt={0}", ID);
            }
        }
        public string AnchorDisplayName
        {
            get
            {
                return "FindIt->" + ID;
            }
        }

        /// <summary>
        /// Create a copy of this FindIt.
        /// This is a deep copy, except for the binding to the FindItCollection.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies fields shallowly, so Package is cloned separately and the
            // copy is detached from any collection.
            FindIt f = (FindIt)MemberwiseClone();
            f.Package = (RenneVo.Core.FindIts.FindItPackage)f.Package.Clone();
            f.BoundToCollection = null;
            return f;
        }

        public Rectangle GetRectangle()
        {
            if ( BoundToRegWin == null )
                return Rectangle.Empty;
            // Resolves the full Path, including any FindIt suffix. Unlike GetSearchRectangle, it
            // does not check IsAvailable.
            NodeLink n = BoundToRegWin.GetNodeLink(Path, null, true, null, false);
            if (n == null)
                return Rectangle.Empty;
            return n.Location;
        }

        /// <summary>
        /// Remove embedded FindIt (e.g. FindIt(id='whatever')) from path
        /// </summary>
        public string RemoveFindItFunctionFromPath(string path)
        {
            if (path == null)
                return null;
            // Example: a/b/:FindIt(id='x') returns a/b. A path without the marker comes back
            // unchanged.
            int i = path.IndexOf("/:FindIt(");
            if (i == -1)
                return path;
            return path.Substring(0, i);
        }

        /// <summary>
        /// Embed the FindIt function into a path (e.g. FindIt(id='whatever'))
        /// </summary>
        public string AddFindItFunctionToPath(string path)
        {
            // Example: ID Total and path a/b give a/b/:FindIt(id='Total'). A null path throws on
            // EndsWith.
            if (!path.EndsWith("/"))
                path += "/";
            path = path + @":FindIt(id='" + ID + "')";
            return path;
        }
        public void CopyFrom(FindIt f)
        {
            // Unlike Clone, this takes over the source's collection binding, while Package is
            // still cloned.
            BoundToCollection = f.BoundToCollection;
            Description = f.Description;
            ID = f.ID;
            Package = (RenneVo.Core.FindIts.FindItPackage)f.Package.Clone();
            Path = f.Path;
            Role = f.Role;
        }
        public Rectangle GetSearchRectangle()
        {
            // Returns empty when unbound, or when bound but unavailable.
            if ( BoundToRegWin == null || !BoundToRegWin.IsAvailable )
                return Rectangle.Empty;
            string path = NodeLink.RemoveFindIt(Path);
            // GetNodeLink may return null, as the other callers show, so that case returns empty.
            NodeLink n = BoundToRegWin.GetNodeLink(path, null, true, null, false);
            if (n == null)
                return Rectangle.Empty;
            return n.Location;
        }

        /// <summary>
        /// Uses the same resolution as GetSearchRectangle but returns the node's window handle. The
        /// handle is zero when unbound, unavailable or unresolved.
        /// </summary>
        public IntPtr GetTargetWindow()
        {
            if (BoundToRegWin == null || !BoundToRegWin.IsAvailable)
                return IntPtr.Zero;
            string path = NodeLink.RemoveFindIt(Path);
            NodeLink n = BoundToRegWin.GetNodeLink(path, null, true, null, false);
            if (n == null)
                return IntPtr.Zero;
            return n.WindowHandle;
        }

        public void PrepForSearch()
        {
            // Only an available, bound window is brought to the front. Otherwise nothing happens.
            if ( BoundToRegWin != null && BoundToRegWin.IsAvailable )
                BoundToRegWin.BringToFront();
        }
        public NodeLink GetNodeLink()
        {
            // There is no binding check, so an unbound FindIt throws a null reference here.
            return BoundToRegWin.GetNodeLink(Path, null, true, null, false);
        }
    }

    /// <summary>
    /// Each "hit" is a rectangle. 
    /// </summary>
    public class FindItHit
    {
        public Rectangle Location { get; set; }
        public Point Point { get; set; }
    }
}
