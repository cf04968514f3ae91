/*
 * A script-facing view of a Mapping together with its RegWinInfo. The constructor wraps every
 * MappingElement up front, so Elements and GetElement work on that snapshot rather than asking the
 * mapping again. Identity follows the mapping's Key, and most other members read straight through
 * to the mapping.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using RenneVo.Core;

namespace RenneVo.Scripting.Actions
{
    public class MappingInfo
    {
        protected ActionContext _context;

        private readonly List<MappingElementInfo> _elements = new List<MappingElementInfo>();
        private readonly Mapping _mapping;

        private readonly RegWinInfo _regWin;

        internal MappingInfo(Mapping mapping, RegWinInfo rwi, ActionContext context)
        {
            if (mapping == null) throw new ArgumentNullException("mapping");
            _mapping = mapping;
            _context = context;
            _regWin = rwi;

            // Each element info receives this object, so MappingElementInfo.Mapping points back
            // here.
            foreach (MappingElement e in mapping.GetMappingElements())
            {
                Elements.Add(new MappingElementInfo(e, this));
            }
        }

        public override string ToString()
        {
            return _mapping.ID;
        }

        /// <summary>
        /// Equality and GetHashCode both use Key, so infos built separately for the same mapping
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is MappingInfo))
            {
                return false;
            }
            return ((MappingInfo)obj).Key == Key;
        }

        public void BringToFront()
        {
            // Checks availability on the mapping's own bound RegWin, not on the RegWinInfo passed
            // to the constructor. When that RegWin is unavailable the call does nothing.
            if (_mapping.BoundToRegWin.IsAvailable)
                _mapping.BoundToRegWin.BringToFront();
        }

        public RegWinInfo GetRegWin()
        {
            return _regWin;
        }

        public override int GetHashCode()
        {
            return Key.GetHashCode();
        }

        public string XModelURL
        {
            get { return _mapping.URI; }
        }


        public string Caption
        {
            get { return _mapping.Caption; }
        }

        public string Key
        {
            get { return _mapping.Key; }
        }

        public string ID
        {
            get { return _mapping.ID; }
        }

        /// <summary>
        /// Unlike BringToFront, availability here comes from the RegWinInfo given at construction.
        /// </summary>
        public bool IsAvailable
        {
            get { return _regWin.IsAvailable; }
        }

        public string Description
        {
            get { return _mapping.Description; }
        }

        public Rectangle[] GetRectangles()
        {
            return _mapping.GetRectangles();
        }

        public Rectangle GetBoundingRectangle()
        {
            return _mapping.GetBoundingRectangle();
        }

        /// <summary>
        /// A linear search by ID that returns the first match. An unknown ID throws rather than
        /// returning null.
        /// </summary>
        public MappingElementInfo GetElement(string id)
        {
            foreach (MappingElementInfo m in Elements)
            {
                if (m.ID == id)
                    return m;
            }
            throw new Exception("ActionMappingElement not found for: " + id);
        }

        /// <summary>
        /// Returns the live list, so callers that add or remove entries change what GetElement
        /// searches.
        /// </summary>
        public List<MappingElementInfo> Elements
        {
            get { return _elements; }
        }

    }
}
