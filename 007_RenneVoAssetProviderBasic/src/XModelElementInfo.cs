using System;
using RenneVo.Extensibility;

namespace RenneVo.AssetProviderBasic
{
    /// <summary>
    /// One element a provider offers for an xmodel. The providers hold no element catalogue: they offer a new
    /// element under the first free ID ("Element1", "Element2", ...), to be named and described in the editor.
    /// </summary>
    public class XModelElementInfo : IXModelElementInfo
    {
        public XModelElementInfo(string id, string description)
        {
            ID = id;
            Description = description;
        }

        public string ID { get; private set; }

        public string Description { get; private set; }

        /// <summary>
        /// False: a new element may be extracted and pasted.
        /// </summary>
        public bool ExtractOnly { get; private set; }

        public bool InitialConstantProvided { get; set; }

        public string InitialConstant { get; private set; }

        /// <summary>
        /// The new element offered beside the IDs already present (compared as the model compares them).
        /// </summary>
        public static IXModelElementInfo[] NewElement(string[] existingIDs)
        {
            int n = 1;
            while (Array.IndexOf(existingIDs, "Element" + n) >= 0)
            {
                n++;
            }
            return new IXModelElementInfo[] { new XModelElementInfo("Element" + n, "") };
        }
    }
}
