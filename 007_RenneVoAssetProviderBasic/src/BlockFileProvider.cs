/*
 * Creates, opens, saves and selects block assets, handing storage to the protocol that matches
 * each asset URL and asking the user for locations through AssetPrompterForm. New builds a block
 * holding one appspace in the owning provider's default namespace. Save falls back to SaveAs when
 * the asset has no URL, and SaveAs sets the URL before the matching protocol creates the file.
 * Samples and registration return empty arrays or do nothing.
 */
using System.Xml.Serialization;
using RenneVo.Extensibility;
using RenneVo.Core;
using static RenneVo.Core.Serializers;

namespace RenneVo.AssetProviderBasic
{
    public class BlockFileProvider : IBlockFileProvider
    {
        /// <summary>
        /// The owning provider, used for the default namespace of new blocks.
        /// </summary>
        private AssetProviderBasic Provider;

        public BlockFileProvider(AssetProviderBasic provider)
        {
            Provider = provider;
        }

        public IAsset New()
        {
            Asset archive = new Asset();
            Block archiveXML = new Block();
            Appspace appspace = new Appspace();
            appspace.Namespace = Provider.GetDefaultNamespace();
            appspace.ID = "Appspace1";
            appspace.Description = "***BLOCK APPSPACE***";
            appspace.Publisher = "AlvaDor";
            archiveXML.Appspace = appspace;
            archive.XML = BlockSerializer.SerializeToString(archiveXML);
            return archive;
        }

        /// <summary>
        /// Without a URL the asset has never been stored, so the user is asked for a location;
        /// otherwise the matching protocol updates the existing file.
        /// </summary>
        public bool Save(IAsset asset, string id)
        {
            if (asset.URL == null)
            {
                return SaveAs(asset, id);
            }

            AssetProviderBasic.GetProtocolFor(asset.URL).UpdateFile(asset, asset.Name);
            return true;
        }

        public bool SaveAs(IAsset asset, string id)
        {
            // With no name and id "Block1", the suggested file name is "Block1.block".
            string filename = (string.IsNullOrEmpty(asset.Name)) ? id + AssetProviderBasic.GetExtensionFromAssetType(AssetType.Block) : asset.Name;
            string url = AssetPrompterForm.PromptForSaveAs(AssetType.Block, false, AssetProviderBasic.Protocols, asset, filename);
            // A null URL means the prompt was cancelled: the asset is left unchanged and false is
            // returned.
            if (url == null)
            {
                return false;
            }

            asset.URL = url;
            AssetProviderBasic.GetProtocolFor(asset.URL).CreateFile(asset);
            return true;
        }

        public IAsset Open(string url)
        {
            // The URL is kept on the returned asset so that a later Save updates the same file.
            string content = AssetProviderBasic.GetProtocolFor(url).GetFile(url);
            return new Asset { XML = content, URL = url };
        }

        public string Select(string title)
        {
            string url = AssetPrompterForm.PromptForSelection(AssetType.Block, false, AssetProviderBasic.Protocols);
            if (url == null) return null;
            return url;
        }

        public IAsset[] GetSamples()
        {
            return new IAsset[0];
        }

        public string[] GetRegistered()
        {
            return new string[0];
        }

        public void Register(string url)
        {
        }

        public void Unregister(string url)
        {
        }
    }
}
