using System;
using System.Xml.Serialization;

namespace RenneVo.Common
{
    /// <summary>
    /// What the accessibility scrape reads: one ControlScrape per kind of element to match.
    /// </summary>
    [Serializable]
    public class AccessibilityConfiguration
    {
        [XmlArray("ControlScrapes")]
        [XmlArrayItem("ControlScrape")]
        public ControlScrape[] ControlScrapes { get; set; }
    }

    /// <summary>
    /// An element matches when all its Properties match; TextProperty names the property read as
    /// its text.
    /// </summary>
    [Serializable]
    public class ControlScrape
    {
        [XmlArray("Properties")]
        [XmlArrayItem("Property")]
        public Property[] Properties { get; set; }

        [XmlAttribute]
        public string TextProperty { get; set; }

        [XmlAttribute]
        public bool SkipChildren { get; set; }

        [XmlAttribute]
        public bool SkipElement { get; set; }
    }

    public enum CompareMethod
    {
        Equal,
    }

    public enum Navigation
    {
        None,
    }
}
