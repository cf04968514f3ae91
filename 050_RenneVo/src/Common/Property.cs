using System;
using System.Xml.Serialization;

namespace RenneVo.Common
{
    /// <summary>
    /// Provides naming for each sub element the linked molecule contains. Typically used
    /// for HTML level DOM elements.
    /// </summary>
    [Serializable]
    public class Property
    {
        /// <summary>
        /// Name used to identify the element. This is the HTML property name
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Vlaue of the associated property
        /// </summary>
        [XmlAttribute]
        public string Value { get; set; }

        /// <summary>
        /// Method used to compare the value and the expected value
        /// </summary>
        [XmlAttribute]
        public CompareMethod CompareMethod { get; set; }

        /// <summary>
        /// Indicate whether the case should be ignored or not when value comparsion.
        /// </summary>
        [XmlAttribute]
        public bool CaseSensitive { get; set; }

        /// <summary>
        /// Child element list to hold navigation hierarchy information
        /// </summary>
        [XmlArray("Navigations")]
        [XmlArrayItem("Navigation")]
        public Navigation[] Navigations { get; set; }

        /// <summary>
        /// Defaults apply whenever an XML attribute is absent: an omitted CompareMethod means
        /// Equal, and an omitted CaseSensitive means values match regardless of case.
        /// </summary>
        public Property()
        {
            this.CompareMethod = RenneVo.Common.CompareMethod.Equal;
            this.CaseSensitive = false;
        }
    }
}
