using System.Collections.Generic;
using System.Xml.Serialization;
using RenneVo.Extensibility;

namespace RenneVo.Core
{
    /// <summary>
    /// A data model: the list of elements (fields) that an appspace maps onto screen fields through a Mapping. Saved
    /// as an XModel asset; 045 creates it by name ("RenneVo.Core.XModel") through IXModel.
    /// </summary>
    public class XModel : IXModel
    {
        static readonly Dictionary<string, XModel> _downloaded = new Dictionary<string, XModel>();

        public XModel()
        {
            XModelElements = new List<XModelElement>();
        }

        public string ID { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Where the model was loaded from; set by whoever loads it, not saved.
        /// </summary>
        [XmlIgnore]
        public string URL { get; set; }

        public List<XModelElement> XModelElements { get; set; }

        public void AddElement(string id, string description, string initialConstantValue, bool hideFromWizard)
        {
            XModelElement element = new XModelElement(id, description);
            element.InitialConstant = initialConstantValue;
            element.InitialConstantProvided = initialConstantValue != null;
            element.HideFromWizard = hideFromWizard;
            XModelElements.Add(element);
        }

        /// <summary>
        /// Returns null when no element has the ID.
        /// </summary>
        public XModelElement GetElementByID(string id)
        {
            return XModelElements.Find(e => e.ID == id);
        }

        public string SerializeToXML()
        {
            return Serializers.XModelSerializer.SerializeToString(this);
        }

        /// <summary>
        /// Loads the model at uri through the asset provider. With useCache, a model loaded before is handed back
        /// again. Throws when the model cannot be loaded.
        /// </summary>
        public static XModel Download(string uri, bool useCache)
        {
            lock (_downloaded)
            {
                XModel xmodel;
                if (useCache && _downloaded.TryGetValue(uri, out xmodel))
                    return xmodel;
                xmodel = AssetManager.Current.GetXModelAsset(uri).XModel;
                _downloaded[uri] = xmodel;
                return xmodel;
            }
        }

        public override string ToString()
        {
            return ID;
        }
    }
}
