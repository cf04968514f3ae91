using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace RenneVo.Core
{
    /// <summary>
    /// Binds the elements of an XModel (URI) to a registered window: each MappingElement says where its value comes
    /// from (a snippet, a constant or nothing). Saved inside the appspace with its RegWin.
    /// </summary>
    public class Mapping : ICloneable
    {
        private MappingElementCollection _mappingElements;

        public Mapping()
        {
            _mappingElements = new MappingElementCollection(this);
        }

        public string ID { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The URL of the XModel this mapping follows.
        /// </summary>
        public string URI { get; set; }

        public MappingElementCollection MappingElements
        {
            get { return _mappingElements; }
            set
            {
                _mappingElements = new MappingElementCollection(this);
                if (value != null)
                    _mappingElements.AddRange(value.ToArray());
            }
        }

        [XmlIgnore]
        public string Caption
        {
            get { return ID; }
        }

        /// <summary>
        /// An action-override mapping counts every element as available and only extracts as a group (MappingElement).
        /// No file, editor or dialog sets it, so a loaded mapping has it off.
        /// </summary>
        [XmlIgnore]
        public bool IsActionOverride { get; set; }

        [XmlIgnore]
        public MappingCollection BoundToCollection { get; set; }

        [XmlIgnore]
        public RegWin BoundToRegWin
        {
            get { return BoundToCollection == null ? null : BoundToCollection.BoundToRegWin; }
        }

        [XmlIgnore]
        public Appspace BoundToAppspace
        {
            get { return BoundToRegWin == null ? null : BoundToRegWin.BoundToAppspace; }
        }

        /// <summary>
        /// The window's key, a slash and the ID ("Unbound" for the window part when unbound), as ParseKey reads it.
        /// </summary>
        [XmlIgnore]
        public string Key
        {
            get { return string.Format("{0}/{1}", BoundToRegWin == null ? "Unbound" : BoundToRegWin.Key, ID); }
        }

        [XmlIgnore]
        public bool IsAvailable
        {
            get { return BoundToRegWin != null && BoundToRegWin.IsAvailable; }
        }

        /// <summary>
        /// Splits a mapping key into the IDs of its appspace, window and mapping (its last three parts).
        /// </summary>
        public static void ParseKey(string key, out string appspaceID, out string regWinID, out string mappingID)
        {
            string[] parts = key.Split('/');
            if (parts.Length < 3)
                throw new ArgumentException("Invalid mapping key: " + key, "key");
            appspaceID = parts[parts.Length - 3];
            regWinID = parts[parts.Length - 2];
            mappingID = parts[parts.Length - 1];
        }

        /// <summary>
        /// A new mapping of every element of the XModel, each bound as its element's initial constant says.
        /// </summary>
        public static Mapping FromXModel(XModel xmodel)
        {
            Mapping mapping = new Mapping();
            mapping.ID = xmodel.ID;
            mapping.Description = xmodel.Description;
            mapping.URI = xmodel.URL;
            foreach (XModelElement element in xmodel.XModelElements)
                mapping.MappingElements.Add(new MappingElement(element));
            return mapping;
        }

        /// <summary>
        /// The XModel at URI; throws when it cannot be loaded.
        /// </summary>
        public XModel GetXModel()
        {
            return XModel.Download(URI, true);
        }

        public bool IsURIMatch(string uri)
        {
            return Utility.CompareURI(URI, uri, true);
        }

        public MappingElement[] GetMappingElements()
        {
            return MappingElements.ToArray();
        }

        /// <summary>
        /// Returns null when no element has the ID.
        /// </summary>
        public MappingElement GetMappingElementByID(string id)
        {
            return MappingElements.GetByKey(id);
        }

        /// <summary>
        /// The screen rectangles of every element's bound field.
        /// </summary>
        public Rectangle[] GetRectangles()
        {
            List<Rectangle> rectangles = new List<Rectangle>();
            foreach (MappingElement element in MappingElements)
            {
                Rectangle[] elementRectangles = element.GetRectangles();
                if (elementRectangles != null)
                    rectangles.AddRange(elementRectangles);
            }
            return rectangles.ToArray();
        }

        /// <summary>
        /// The smallest rectangle around all of GetRectangles; empty when there is none.
        /// </summary>
        public Rectangle GetBoundingRectangle()
        {
            Rectangle bounds = Rectangle.Empty;
            foreach (Rectangle rectangle in GetRectangles())
                bounds = bounds.IsEmpty ? rectangle : Rectangle.Union(bounds, rectangle);
            return bounds;
        }

        /// <summary>
        /// A deep copy that is not bound to any window.
        /// </summary>
        public object Clone()
        {
            Mapping copy = new Mapping();
            copy.ID = ID;
            copy.Description = Description;
            copy.URI = URI;
            foreach (MappingElement element in MappingElements)
                copy.MappingElements.Add((MappingElement)element.Clone());
            return copy;
        }
    }
}
