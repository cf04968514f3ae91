/*
 * Keeps an Appspace object and its serialized XML text in step for one stored asset, and saves it
 * through the file provider. With no stored XML the constructor builds a default Appspace and
 * keeps a serialized snapshot of it. With stored XML it deserializes and patches it instead. Save
 * and SaveAs stamp LastSave and swap in new XML, restoring the old text if the provider fails.
 * IsDirty measures changes against the stored XML, or against the snapshot for a new asset.
 */
using System;
using RenneVo.Extensibility;

namespace RenneVo.Core
{
    public class AppspaceAsset : Asset
    {
        public AppspaceAsset(IAsset asset, IFileProvider fileProvider)
            : base(asset, fileProvider)
        {
            if (string.IsNullOrEmpty(this.XML))
            {
                this.Appspace = new Appspace();
                // The default namespace comes from the current asset manager's provider, so that
                // manager must exist before a new AppspaceAsset is built.
                this.Appspace.Namespace =
                    AssetManager.Current.Provider.GetDefaultNamespace();
                this.Appspace.ID = "MyAppspace";
                // The snapshot is taken after the defaults are set, so an untouched new Appspace
                // serializes identically and IsDirty returns false.
                this._newAppspaceXML = Serializers.AppspaceSerializer.SerializeToString(this.Appspace);
            }
            else
            {
                this.Appspace = Serializers.AppspaceSerializer.DeserializeFromString(this.XML);
                this.Appspace.URL = this.URL;
                this.Appspace.ResolveCompatibilityIssues();
            }
        }

        /// <summary>
        /// Set only when the asset started without XML. It stays null for loaded assets, where
        /// IsDirty compares against XML instead.
        /// </summary>
        private string _newAppspaceXML;

        public Appspace Appspace { get; set; }

        public bool Save()
        {
            this.Appspace.LastSave = DateTime.Now;
            var oldXML = this.XML;
            try
            {
                this.XML = Serializers.AppspaceSerializer.SerializeToString(this.Appspace);
                // The Appspace ID is handed to the provider with the asset; oldXML is restored on
                // a false result or an exception.
                var result = this._fileProvider.Save(this.IAsset, this.Appspace.ID);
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
            this.Appspace.LastSave = DateTime.Now;
            var oldXML = this.XML;
            try
            {
                this.XML = Serializers.AppspaceSerializer.SerializeToString(this.Appspace);
                var result = this._fileProvider.SaveAs(this.IAsset, this.Appspace.ID);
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
            // default snapshot. After Save sets XML, the second comparison applies.
            if (String.IsNullOrEmpty(this.XML))
                return (Serializers.AppspaceSerializer.SerializeToString(this.Appspace) != this._newAppspaceXML);
            return (Serializers.AppspaceSerializer.SerializeToString(this.Appspace) != this.XML);
        }
    }
}
