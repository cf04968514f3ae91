using System.Collections.Generic;
using RenneVo.Extensibility;
using RenneVo.AssetProviderBasic.ProtocolProvider;

namespace RenneVo.AssetProviderBasic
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

        public IAsset New()
        {
            return new Asset();
        }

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
            string filename = (string.IsNullOrEmpty(asset.Name)) ? id + AssetProviderBasic.GetExtensionFromAssetType(_type) : asset.Name;
            string url = AssetPrompterForm.PromptForSaveAs(_type, false, AssetProviderBasic.Protocols, asset, filename);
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
            string content = AssetProviderBasic.GetProtocolFor(url).GetFile(url);
            return new Asset { XML = content, URL = url };
        }

        public string Select(string title)
        {
            return AssetPrompterForm.PromptForSelection(_type, false, AssetProviderBasic.Protocols);
        }

        public IAsset[] GetSamples()
        {
            List<IAsset> samples = new List<IAsset>();
            foreach (IProtocol p in AssetProviderBasic.Protocols)
            {
                samples.AddRange(p.GetSamples(_type));
            }
            return samples.ToArray();
        }

        public string[] GetRegistered()
        {
            List<string> registered = new List<string>();
            foreach (IProtocol p in AssetProviderBasic.Protocols)
            {
                registered.AddRange(p.GetRegistered(_type));
            }
            return registered.ToArray();
        }

        public void Register(string url)
        {
            AssetProviderBasic.GetProtocolFor(url).Register(url, _type);
        }

        public void Unregister(string url)
        {
            AssetProviderBasic.GetProtocolFor(url).Unregister(url, _type);
        }
    }

    public class AppspaceFileProvider : AssetFileProvider, IAppspaceFileProvider
    {
        public AppspaceFileProvider(AssetProviderBasic provider) : base(AssetType.Appspace)
        {
        }
    }

    public class ActionFileProvider : AssetFileProvider, IActionFileProvider
    {
        public ActionFileProvider(AssetProviderBasic provider) : base(AssetType.Action)
        {
        }
    }

    /// <summary>
    /// The basic provider holds no element catalogue: Add offers one new element under a free ID, and a new xmodel
    /// starts with one such element, ready to be named (XModelElementInfo.NewElement).
    /// </summary>
    public class XModelFileProvider : AssetFileProvider, IXModelFileProvider
    {
        public XModelFileProvider() : base(AssetType.XModel)
        {
        }

        public IXModelElementInfo[] GetAddElements(string[] existingIDs)
        {
            return XModelElementInfo.NewElement(existingIDs);
        }

        public IXModelElementInfo[] GetDefaultElements()
        {
            return XModelElementInfo.NewElement(new string[0]);
        }
    }
}
