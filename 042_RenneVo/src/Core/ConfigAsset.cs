/*
 * Wraps a ConfigDataCollection loaded from the asset's XML, saving it through the file provider.
 * The constructor deserializes the XML, or creates an empty collection when there is none. Save
 * and SaveAs replace XML with a fresh serialization and restore the previous text if the provider
 * returns false or throws. IsDirty compares a new serialization with the stored XML.
 */
using System;
using RenneVo.Extensibility;

namespace RenneVo.Core
{
    public class ConfigAsset : Asset
    {
        /// <summary>
        /// Readonly, so ConfigData hands out the same collection for the asset's lifetime, and
        /// callers edit it in place.
        /// </summary>
        private readonly ConfigDataCollection _cdc;
        
        public ConfigAsset(IAsset asset, IFileProvider fileProvider)
            : base(asset, fileProvider)
        {
            if (string.IsNullOrEmpty(this.XML))
            {
                _cdc = new ConfigDataCollection();
            }
            else
            {
                _cdc = Serializers.ConfigSerializer.DeserializeFromString(this.XML);
            }
        }

        public ConfigDataCollection ConfigData
        {
            get
            {
                return _cdc;
            }
        }

        public bool Save()
        {
            var oldXML = this.XML;
            try
            {
                this.XML = Serializers.ConfigSerializer.SerializeToString(this.ConfigData);
                // An empty string is passed where the other asset types pass the object's ID.
                var result = this._fileProvider.Save(this.IAsset, "");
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
                this.XML = Serializers.ConfigSerializer.SerializeToString(this.ConfigData);
                var result = this._fileProvider.SaveAs(this.IAsset, "");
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
            // Returns false when no XML is stored, even if the new collection has been filled.
            if (String.IsNullOrEmpty(this.XML)) return false;
            return (Serializers.ConfigSerializer.SerializeToString(this.ConfigData) != this.XML);
        }
    }
}
