using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenneVo.Core.FindIts
{
    /// <summary>
    /// What a FindIt looks for: the target images, the confidence a match needs (0-100), how the
    /// screen is captured, which match is taken and where the resulting ScreenLink lies. Saved
    /// with its FindIt.
    /// </summary>
    public class FindItPackage : ICloneable
    {
        public enum ScreenLinkCoordinateProviderTypes
        {
            InnerMatchRectangle,
            RememberedScreenLink
        }

        public FindItPackage()
        {
            Key = Guid.NewGuid().ToString();
            Confidence = 90;
            Targets = new List<FindItTarget>();
            Selector = new FindItResultSelectorHighConfidence();
        }

        /// <summary>
        /// Identifies the package in the shared find cache.
        /// </summary>
        public string Key { get; set; }
        public int Confidence { get; set; }
        public bool UseAdvancedSnapshotMode { get; set; }
        public ScreenLinkCoordinateProviderTypes ScreenLinkCoordinates { get; set; }
        public List<FindItTarget> Targets { get; set; }

        [XmlElement("SelectorHighConfidence", typeof(FindItResultSelectorHighConfidence))]
        [XmlElement("SelectorTopMost", typeof(FindItResultSelectorTopMost))]
        [XmlElement("SelectorBottomMost", typeof(FindItResultSelectorBottomMost))]
        [XmlElement("SelectorLeftMost", typeof(FindItResultSelectorLeftMost))]
        [XmlElement("SelectorRightMost", typeof(FindItResultSelectorRightMost))]
        public FindItResultSelector Selector { get; set; }

        /// <summary>
        /// Deep copy; the selector holds no state and is shared.
        /// </summary>
        public object Clone()
        {
            FindItPackage p = (FindItPackage)MemberwiseClone();
            p.Targets = Targets.ConvertAll(t => (FindItTarget)t.Clone());
            return p;
        }
    }
}
