/*
 * Keeps an Action object and its serialized XML text in step for one stored asset, and writes
 * changes back through the file provider. The constructor creates an empty Action when the base
 * asset's XML is null or empty. Otherwise it deserializes the XML and patches the result. Save and
 * SaveAs stamp LastSave, put freshly serialized XML into the XML property, then call the provider.
 * They put the previous XML back if the provider returns false or throws. IsDirty compares a new
 * serialization against that stored text.
 */
using System;
using RenneVo.Extensibility;

namespace RenneVo.Core
{
    public class ActionAsset : Asset
    {
        public ActionAsset(IAsset asset, IFileProvider fileProvider)
            : base(asset, fileProvider)
        {
            if (string.IsNullOrEmpty(this.XML))
            {
                this.Action = new Action();
            }
            else
            {
                // URL is copied from the asset and compatibility is resolved after deserializing,
                // so the in-memory Action can differ from the stored XML before any edit is made.
                this.Action = Serializers.ActionSerializer.DeserializeFromString(this.XML);
                this.Action.URL = this.URL;
                this.Action.ResolveCompatibilityIssues();
            }
        }

        public Action Action { get; set; }

        public bool Save()
        {
            // The stamp is set before serializing, so the written XML carries the new save time.
            this.Action.LastSave = DateTime.Now;
            var oldXML = this.XML;
            try
            {
                this.XML = Serializers.ActionSerializer.SerializeToString(this.Action);
                // XML is replaced before the provider call. Both failure paths restore oldXML, so
                // after a failed save XML still holds the last successful text that IsDirty
                // compares against.
                var result = this._fileProvider.Save(this.IAsset, this.Action.ID);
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
            this.Action.LastSave = DateTime.Now;
            var oldXML = this.XML;
            try
            {
                this.XML = Serializers.ActionSerializer.SerializeToString(this.Action);
                var result = this._fileProvider.SaveAs(this.IAsset, this.Action.ID);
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
            // With no stored XML the asset reports clean, whatever has been done to the new
            // Action.
            if (String.IsNullOrEmpty(this.XML)) return false;
            return (Serializers.ActionSerializer.SerializeToString(this.Action) != this.XML);
        }
    }
}
