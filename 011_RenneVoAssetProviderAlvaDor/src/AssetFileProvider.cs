using System.Collections.Generic;
using RenneVo.Core;
using RenneVo.Extensibility;
using RenneVo.AssetProviderAlvaDor.ProtocolProvider;

namespace RenneVo.AssetProviderAlvaDor
{
    /// <summary>
    /// File operations for one asset type, routed by URL to the protocols the provider probed. New
    /// gives an asset without XML, which AssetManager fills with an empty model of the type.
    /// </summary>
    public abstract class AssetFileProvider : IFileProvider
    {
        private readonly AssetType _type;

        protected AssetFileProvider(AssetType type)
        {
            _type = type;
        }

        public virtual IAsset New()
        {
            return new Asset();
        }

        public bool Save(IAsset asset, string id)
        {
            if (asset.URL == null)
            {
                return SaveAs(asset, id);
            }

            AssetProviderAlvaDor.GetProtocolFor(asset.URL).UpdateFile(asset, asset.Name);
            return true;
        }

        public bool SaveAs(IAsset asset, string id)
        {
            string filename = (string.IsNullOrEmpty(asset.Name)) ? id + AssetProviderAlvaDor.GetExtensionFromAssetType(_type) : asset.Name;
            string url = AssetPrompterForm.PromptForSaveAs(_type, false, AssetProviderAlvaDor.Protocols, asset, filename);
            if (url == null)
            {
                return false;
            }

            asset.URL = url;
            AssetProviderAlvaDor.GetProtocolFor(asset.URL).CreateFile(asset);
            return true;
        }

        public IAsset Open(string url)
        {
            string content = AssetProviderAlvaDor.GetProtocolFor(url).GetFile(url);
            return new Asset { XML = content, URL = url };
        }

        public string Select(string title)
        {
            return AssetPrompterForm.PromptForSelection(_type, false, AssetProviderAlvaDor.Protocols);
        }

        public IAsset[] GetSamples()
        {
            List<IAsset> samples = new List<IAsset>();
            foreach (IProtocol p in AssetProviderAlvaDor.Protocols)
            {
                samples.AddRange(p.GetSamples(_type));
            }
            return samples.ToArray();
        }

        public string[] GetRegistered()
        {
            List<string> registered = new List<string>();
            foreach (IProtocol p in AssetProviderAlvaDor.Protocols)
            {
                registered.AddRange(p.GetRegistered(_type));
            }
            return registered.ToArray();
        }

        public void Register(string url)
        {
            AssetProviderAlvaDor.GetProtocolFor(url).Register(url, _type);
        }

        public void Unregister(string url)
        {
            AssetProviderAlvaDor.GetProtocolFor(url).Unregister(url, _type);
        }
    }

    public class AppspaceFileProvider : AssetFileProvider, IAppspaceFileProvider
    {
        public AppspaceFileProvider(AssetProviderAlvaDor provider) : base(AssetType.Appspace)
        {
        }
    }

    public class ActionFileProvider : AssetFileProvider, IActionFileProvider
    {
        public ActionFileProvider(AssetProviderAlvaDor provider) : base(AssetType.Action)
        {
        }
    }

    public class BlockFileProvider : AssetFileProvider, IBlockFileProvider
    {
        private readonly AssetProviderAlvaDor _provider;

        public BlockFileProvider(AssetProviderAlvaDor provider) : base(AssetType.Block)
        {
            _provider = provider;
        }

        /// <summary>
        /// A new block wraps a placeholder appspace that uses the provider's default namespace.
        /// </summary>
        public override IAsset New()
        {
            Appspace appspace = new Appspace();
            appspace.Namespace = _provider.GetDefaultNamespace();
            appspace.ID = "Appspace1";
            appspace.Description = "***BLOCK APPSPACE***";
            appspace.Publisher = "AlvaDor";
            Block block = new Block();
            block.Appspace = appspace;
            return new Asset { XML = Serializers.BlockSerializer.SerializeToString(block) };
        }
    }

    /// <summary>
    /// The AlvaDor provider holds no element catalogue: Add offers one new element under a free ID, and a new xmodel
    /// starts with one such element, ready to be named (XModelElementInfo.NewElement).
    /// </summary>
    public class XModelFileProvider : AssetFileProvider, IXModelFileProvider
    {
        public XModelFileProvider() : base(AssetType.XModel)
        {
        }

        public IXModelElementInfo[] GetAddElements(string[] existingIDs)
        {
            return RenneVo.AssetProviderBasic.XModelElementInfo.NewElement(existingIDs);
        }

        public IXModelElementInfo[] GetDefaultElements()
        {
            return RenneVo.AssetProviderBasic.XModelElementInfo.NewElement(new string[0]);
        }
    }
}
