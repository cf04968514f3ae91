/*
 * Holds a Block object together with the serialized XML it was loaded from, and saves it through
 * the file provider. With no stored XML the constructor creates an empty Block; otherwise it
 * deserializes the XML and sets the Block's URL. Save and SaveAs stamp LastSave, replace XML with
 * a new serialization, and restore the previous text if the provider returns false or throws.
 * IsDirty rebuilds the stored version and neutralizes fields that change without a script edit,
 * then compares serializations.
 */
using System;
using RenneVo.Extensibility;

namespace RenneVo.Core
{
    public class BlockAsset : Asset
    {
        public BlockAsset( IAsset asset, IFileProvider fileProvider)
            : base(asset, fileProvider)
        {
            if (string.IsNullOrEmpty(this.XML))
            {
                this.Block = new Block();
            }
            else
            {
                this.Block = Serializers.BlockSerializer.DeserializeFromString(this.XML);
                this.Block.URL = this.URL;
            }
        }

        public Block Block { get; set; }

        public bool Save()
        {
            this.Block.LastSave = DateTime.Now;
            var oldXML = this.XML;
            try
            {
                this.XML = Serializers.BlockSerializer.SerializeToString(this.Block);
                // The Block's ID goes to the provider with the asset; both failure paths put
                // oldXML back.
                var result = this._fileProvider.Save(this.IAsset, this.Block.ID);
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
            this.Block.LastSave = DateTime.Now;
            var oldXML = this.XML;
            try
            {
                this.XML = Serializers.BlockSerializer.SerializeToString(this.Block);
                var result = this._fileProvider.SaveAs(this.IAsset, this.Block.ID);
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
            // A Block that has never been saved reports clean.
            if (String.IsNullOrEmpty(this.XML)) return false;

            //  All we want to compare here is the actual scripts.  There are other things that we don't want to be included
            //  such as "LastSave", Appspace, BlocklyXML
            
            
            var backup = Serializers.BlockSerializer.DeserializeFromString(this.XML);
            // Copying the current values into the stored copy makes both serializations agree on
            // these fields. For example, a Block whose only change is a newer LastSave produces
            // equal strings and is not dirty.
            if (backup.Appspace != null && this.Block.Appspace != null) backup.Appspace.LastSave = this.Block.Appspace.LastSave;
            // BlocklyXML is copied only when the stored copy lacks it, so a differing non-null
            // BlocklyXML still counts as a change.
            if (backup.BlocklyXML == null) backup.BlocklyXML = this.Block.BlocklyXML;
            backup.LastSave = this.Block.LastSave;

            var backupXML = Serializers.BlockSerializer.SerializeToString(backup);
            
            var xml = Serializers.BlockSerializer.SerializeToString(this.Block);

            return (xml != backupXML);
        }
    }
}
