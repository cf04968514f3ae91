using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using RenneVo.Core;
using RenneVo.Scripting.Actions;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Scripting.Actions
{
    /// <summary>
    /// Represents a registered window or mapping
    /// </summary>
    public abstract class ButtonContext
    {
        private Core.Action _action;

        /// <summary>
        /// IDs of elements within-window that the action developer wants extracted and passed along
        /// </summary> 
        private string[] _hilightIDs = new string[0];

        private bool _show = true;

        /// <summary>
        /// The action is used only to look up embedded files.
        /// </summary>
        internal ButtonContext(string defaultCaption, Core.Action action)
        {
            Caption = defaultCaption;
            _action = action; 
        }

        public enum HilightTypes
        {
            Individual,
            Bounding
        }

        /// <summary>
        /// Unique ID (within this action) to match the RegWin or Mapping that was chosen
        /// </summary>
        public abstract string GetAssociatedID();

        /// <summary>
        /// Unique key to match the RegWin or Mapping that was chosen (allows ID values to change and adaptation to occur)
        /// </summary>
        public abstract string GetAssociatedKey();

        /// <summary>
        /// Retrieves a list of content IDs which are populated into the action's Obj.
        /// </summary>
        public abstract string[] GetVisibleIDs();

        /// <summary>
        /// Retrieves the content of some register window snippet by ID, loaded into the Obj
        /// </summary>
        public abstract string GetAssociatedValue(string id);
       
        /// <summary>
        /// Retrieves a file that has been embedded in RenneVo when the Action was designed
        /// </summary>
        public Stream GetEmbeddedFile(string id)
        {
            // IDs are compared without regard to case using ToLower, so a null id throws
            // NullReferenceException.
            foreach (EmbeddedObject eo in _action.EmbeddedObjects)
            {
                if (eo.ID.ToLower() == id.ToLower()) return eo.GetStream();
            }
            throw new Exception("Embedded file not found in this action: " + id);
        }

        /// <summary>
        /// Is the context from a mapping
        /// </summary>
        public abstract bool IsMapping { get; }

        /// <summary>
        /// Is the context from a regwin
        /// </summary>
        public abstract bool IsRegWin { get; }

        /// <summary>
        /// The caption that is displayed in the SNaggle in the DAT
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// The icon that the user sees for this content during Snaggle operations
        /// </summary>
        public Icon Icon { get; set; }


        /// <summary>
        /// IDs of the content that should be potentially hilighted (if HILIGHT variable is set)
        /// </summary>
        public string[] HilightIDs
        {
            get
            {
                return _hilightIDs;
            }
            set
            {
                // Null is ignored, so HilightIDs is never null.
                if (value != null)
                    _hilightIDs = value;
            }
        }

        /// <summary>
        /// Whether or not to show this context in the SNaggle
        /// </summary>
        public bool Show
        {
            get
            {
                return _show;
            }
            set
            {
                _show = value;
            }
        }

        /// <summary>
        /// Type of hilight
        /// </summary>
        public HilightTypes HilightType { get; set; }

        /// <summary>
        /// Retrieves the rectangles to hilight on the user's screen
        /// </summary>
        internal abstract Rectangle[] GetHilightRectangles();

    }

    /// <summary>
    /// Button Caller for Register Window
    /// </summary>
    internal class ButtonContextRegWin : ButtonContext
    {
        private readonly RegWin _regWin;


        internal ButtonContextRegWin(RegWin regWin, string caption, Core.Action action)
            : base(caption, action)
        {
            _regWin = regWin;
        }


        /// <summary>
        /// Retrieves a list of Snippet IDs associated with the RegWin
        /// </summary>
        public override string[] GetVisibleIDs()
        {
            List<string> ids = new List<string>();
            foreach (Snippet s in _regWin.Snippets)
                ids.Add(s.ID);
            return ids.ToArray();
        }

        /// <summary>
        /// Retrieves the value associated with the Snippet
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>Value of snippet</returns>
        public override string GetAssociatedValue(string id)
        {
            if (!_regWin.Snippets.ContainsKey(id))
                throw new ArgumentException("Invalid snippet id: " + id);

            return _regWin.Snippets[id].Extract();
        }

        /// <summary>
        /// Returns the ID associated with the RegWin (not Snippet)
        /// </summary>
        public override string GetAssociatedID()
        {
            return _regWin.ID;
        }

        /// <summary>
        /// Returns the key (GUID) of the associated RegWin
        /// </summary>
        public override string GetAssociatedKey()
        {
            return _regWin.Key;
        }

        /// <summary>
        /// An instance of this class and a mapping are different
        /// </summary>
        public override bool IsMapping
        {
            get { return false; }
        }

        /// <summary>
        /// An instance of this class and a register window are different
        /// </summary>
        public override bool IsRegWin
        {
            get { return true; }
        }

        /// <summary>
        /// Returns a list of rectangles for hilighting
        /// </summary>
        /// <returns>Rectangles</returns>
        internal override Rectangle[] GetHilightRectangles()
        {
            List<Rectangle> ret = new List<Rectangle>();
            foreach (string id in this.HilightIDs)
            {
                // Unknown IDs and snippets with no screen link are skipped and not reported.
                if (!_regWin.Snippets.ContainsKey(id)) continue;
                ScreenLink sl = _regWin.Snippets[id].GetScreenLink();
                if (sl != null)
                    ret.Add(sl.Location);
            }
            // Bounding mode merges all rectangles into one, even when none were found.
            if (this.HilightType == HilightTypes.Bounding)
                return new Rectangle[] { Utility.GetBoundingRectangle(ret.ToArray()) };
            return ret.ToArray();
        }
    }

    /// <summary>
    /// Button Context for mapping
    /// </summary>
    internal class ButtonContextMapping : ButtonContext
    {
        private readonly Mapping _mapping;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mapping">Mapping</param>
        /// <param name="caption">Caption</param>
        /// <param name="action">Action</param>
        internal ButtonContextMapping(Mapping mapping, string caption, Core.Action action)
            : base(caption, action)
        {
            _mapping = mapping;
        }

        /// <summary>
        /// Returns a list of rectangles for hilighting
        /// </summary>
        /// <returns>Rectangles</returns>
        internal override Rectangle[] GetHilightRectangles()
        {
            List<Rectangle> ret = new List<Rectangle>();

            // HilightIDs is never null, so this check never returns.
            if (HilightIDs == null) return new Rectangle[0];
            foreach (string id in this.HilightIDs)
            {
                if (!_mapping.MappingElements.ContainsKey(id)) continue;
                MappingElement me = _mapping.MappingElements[id];


                // Only elements bound to snippets add rectangles; the others are skipped.
                if (me.IsBoundToSnippet)
                {
                    Snippet sn = me.GetSnippet();
                    ret.AddRange(sn.GetRectangles());
                }
            }

            if (this.HilightType == HilightTypes.Bounding)
                return new Rectangle[] { Utility.GetBoundingRectangle(ret.ToArray()) };
            return ret.ToArray();
        }

        /// <summary>
        /// Returns the key associated with the mapping
        /// </summary>
        /// <returns>Key</returns>
        public override string GetAssociatedKey()
        {
            // For a mapping, the URI serves as the key.
            return _mapping.URI;
        }

        /// <summary>
        /// Returns the ID associated with the mapping
        /// </summary>
        /// <returns>ID associated</returns>
        public override string GetAssociatedID()
        {
            return _mapping.ID;
        }

        /// <summary>
        /// Returns a list of mapping element ID's 
        /// </summary>
        /// <returns>Mapping element Ids</returns>
        public override string[] GetVisibleIDs()
        {
            List<string> ret = new List<string>();
            // Only bound elements are listed, yet GetAssociatedValue also accepts unbound IDs.
            foreach(MappingElement me in _mapping.MappingElements)
            {
                if (me.IsBoundToSnippet)
                    ret.Add(me.ID);
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Extracts a value associated with the specified mapping element id
        /// </summary>
        /// <param name="id">ID of mapping element to extract</param>
        /// <returns>Extracted string</returns>
        /// <exception cref="ArgumentException">Thrown if the mapping element ID is invalid</exception>
        public override string GetAssociatedValue(string id)
        {
            if (!_mapping.MappingElements.ContainsKey(id))
                throw new ArgumentException("Invalid mapping id: " + id);
            return _mapping.MappingElements[id].Extract();
        }

        /// <summary>
        /// Shortcut property to determine if an instance is mapping or not
        /// </summary>
        public override bool IsMapping
        {
            get { return true; }
        }

        /// <summary>
        /// Shortcut property to determine if an instance is regwin or not
        /// </summary>
        public override bool IsRegWin
        {
            get { return false; }
        }
    }
}
