/*
 * Keeps an XModel object and its serialized XML in step for one stored asset, saving it through
 * the file provider. Without stored XML the constructor builds a default XModel and snapshots its
 * serialization. Otherwise it deserializes the XML and sets the XModel's URL. Save and SaveAs
 * replace XML with a fresh serialization and restore the previous text if the provider returns
 * false or throws. IsDirty compares against the stored XML, or against the snapshot for a new
 * asset.
 */
using System;
using RenneVo.Extensibility;


namespace RenneVo.Core
{
    public class XModelAsset : Asset
    {
        private XModel _xmodel;

        public XModelAsset(IAsset asset, IFileProvider fileProvider)
            : base(asset, fileProvider)
        {
            if (string.IsNullOrEmpty(this.XML))
            {
                _xmodel = new XModel();
                _xmodel.ID = "MyXModel";
                // The snapshot holds the default XModel with its ID set, so an unedited new asset
                // reports clean.
                _newXModelXML = Serializers.XModelSerializer.SerializeToString(_xmodel);
            }
            else
            {
                _xmodel = Serializers.XModelSerializer.DeserializeFromString(this.XML);
                _xmodel.URL = this.URL;
            }
        }

        /// <summary>
        /// Set only for assets created without XML; it is null for loaded ones.
        /// </summary>
        private string _newXModelXML;

        /// <summary>
        /// Read-only: the XModel instance is fixed at construction, and changes are made on that
        /// object.
        /// </summary>
        public XModel XModel
        {
            get
            {
                return _xmodel;
            }
        }

        public bool Save()
        {
            var oldXML = this.XML;
            try
            {
                this.XML = Serializers.XModelSerializer.SerializeToString(this.XModel);
                // Unlike Action and Appspace, no LastSave stamp is set before serializing. The
                // XModel's ID goes to the provider, and on failure oldXML is restored.
                var result = this._fileProvider.Save(this.IAsset, this.XModel.ID);
                if (result == false)
                {
                    this.XML = @oldXML;
                }
                return result;
            }
            catch (Exception)
            {
                this.XML = @oldXML;
                throw;
            }
        }

        public bool SaveAs()
        {
            var oldXML = this.XML;
            try
            {
                this.XML = Serializers.XModelSerializer.SerializeToString(this.XModel);
                var result = this._fileProvider.SaveAs(this.IAsset, this.XModel.ID);
                if (result == false)
                {
                    this.XML = @oldXML;
                }
                return result;
            }
            catch (Exception)
            {
                this.XML = @oldXML;
                throw;
            }
        }

        public bool IsDirty()
        {
            // Until the first successful save, XML is empty and edits are detected against the
            // default snapshot. After that, the stored XML is compared.
            if (String.IsNullOrEmpty(this.XML))
                return (Serializers.XModelSerializer.SerializeToString(this.XModel) != this._newXModelXML);
            return (Serializers.XModelSerializer.SerializeToString(this.XModel) != this.XML);
        }
    }
}
