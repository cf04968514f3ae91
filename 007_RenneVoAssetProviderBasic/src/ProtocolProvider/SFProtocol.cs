/*
 * Stores and fetches assets through a SalesforceIntegrator held in a static property, which all
 * instances and the static GetAssets share. Init creates and initialises that integrator and loads
 * its assets, so every other member that touches Integrator needs Init to have run first. An
 * asset's URL serves as its RxKey on the Salesforce side, and the asset type is taken from the
 * URL's extension, then mapped to AssetTypes by Convert. UpdateFile changes an existing record
 * found by key or falls back to CreateFile. GetRegistered lists the keys in the current user's
 * package, while registration calls do nothing.
 */
using System;
using System.Collections.Generic;
using Janus.Windows.UI.Dock;
using RenneVo.Extensibility;
using RenneVo.Salesforce;

namespace RenneVo.AssetProviderBasic.ProtocolProvider
{
    public class SFProtocol : IProtocol
    {
        /// <summary>
        /// Null until Init runs; a later Init on any instance replaces the integrator for every
        /// instance.
        /// </summary>
        public static SalesforceIntegrator Integrator { get; set; }

        public string Caption
        {
            get { return "Salesforce"; }
        }

        public  ProtocolControl GetSelectorControl(AssetType type)
        {
            // Both the selector and the save-as controls receive this provider, so their actions
            // go through the same shared integrator.
            var c = new SFSelectControl();
            c.Init(this, type);
            return c;
        }

        public ProtocolControl GetSaveAsControl(AssetType type, IAsset asset, string name)
        {
            var c = new SFSaveAsControl();
            c.Init(this, type, name);
            return c;
        }

        public bool IsAdmin()
        {
            return Integrator.IsAdministrator;
        }

        public void DeleteAsset(RenneVo.Salesforce.Asset asset)
        {
            Integrator.DeleteAsset(asset);
        }

        public string[] ProtocolStrings
        {
            get { return new[] { "sf" }; }
        }

        public void Init(IAssetContext context, string state)
        {
            Integrator = new SalesforceIntegrator();
            Integrator.Init("developer@vendor.example", "PASSWORD_PLACEHOLDER", "SECURITY_TOKEN_PLACEHOLDER");
            Integrator.InitAssets();
        }

        public void Ready(IAssetContext context)
        {
            ;
        }

        public void Close()
        {
        }

        public string ApplyExtension(AssetType assetType, string name)
        {
            string extension = null;

            // For example, Block with name "menu" yields "menu.block", while "menu.block" is
            // returned unchanged.
            if (assetType == AssetType.Appspace) extension = ".appspace";
            else if (assetType == AssetType.XModel) extension = ".xmodel";
            else if (assetType == AssetType.Action) extension = ".action";
            else if (assetType == AssetType.Block) extension = ".block";
            else if (assetType == AssetType.Config) extension = ".xml";

            if (!name.EndsWith(extension)) name += extension;

            return name;
        }

        public AssetType GetAssetType(string url)
        {
            // Suffix matching is case-sensitive, so "form.XMODEL" is not recognised and falls
            // through to the exception.
            if (url.EndsWith(".appspace")) return AssetType.Appspace;
            if (url.EndsWith(".xmodel")) return AssetType.XModel;
            if (url.EndsWith(".action")) return AssetType.Action;
            if (url.EndsWith(".block")) return AssetType.Block;
            throw new Exception("WTF");
        }

        public void CreateFile(IAsset asset)
        {
            // The asset's Name becomes the record ID and its URL the RxKey that GetFile and
            // UpdateFile look records up by; the date is the local short date string.
            var sfa = new RenneVo.Salesforce.Asset {
                ID = asset.Name,
                ModifiedDate = DateTime.Now.ToShortDateString(),
                ModifiedBy = Integrator.UserId,
                RxKey = asset.URL,
                Type = Convert(GetAssetType(asset.URL)),
                XML = asset.XML
            };

            Integrator.AddAsset(sfa);
        }

        public RenneVo.Salesforce.Asset ConvertToSFA(IAsset asset)
        {
            // Builds the same record as CreateFile but returns it without adding it through the
            // integrator.
            return new RenneVo.Salesforce.Asset
            {
                ID = asset.Name,
                ModifiedDate = DateTime.Now.ToShortDateString(),
                ModifiedBy = Integrator.UserId,
                RxKey = asset.URL,
                Type = Convert(GetAssetType(asset.URL)),
                XML = asset.XML
            };
        }

        public void UpdateFile(IAsset asset, string id)
        {
            // Only ID and XML are overwritten on an existing record; type, key and the modified
            // fields keep their stored values.
            if (Integrator.IsExistingAsset(asset.URL))
            {
                var sfa = Integrator.GetAssetByRxKey(asset.URL);
                sfa.ID = id;
                sfa.XML = asset.XML;
                Integrator.UpdateAsset(sfa);
            }
            else
            {
                CreateFile(asset);
            }
        }

        public string GetFile(string url)
        {
            return Integrator.GetAssetByRxKey(url).XML;
        }

        public string GetAdditionalInfo(string url)
        {
            return "";
        }

        public bool IsLicensed(string optionalComponents)
        {
            // Case-insensitive substring test, so "Reports,SFProtocol" returns true and an empty
            // string returns false.
            return optionalComponents.ToLower().Contains("sfprotocol");
        }

        public int Sort
        {
            // Returns 0, below the install-folder provider's 100.
            get { return 0; }
        }

        public IAsset[] GetSamples(AssetType type)
        {
            return new IAsset[0];
        }

        public string[] GetRegistered(AssetType type)
        {
            var list = new List<string>();

            // Only assets in the current user's own package are considered, and their RxKeys are
            // returned as URLs.
            var packageId = Integrator.GetMyPackageID();

            foreach (var asset in Integrator.GetPackageAssets(packageId))
            {
                if (asset.Type == Convert(type))
                    list.Add(asset.RxKey);
            }

            return list.ToArray();
        }

        public void Register(string url, AssetType type)
        {
            ;
        }

        public void Unregister(string url, AssetType type)
        {
            ;
        }

        public bool IsReadOnly(string URL)
        {
            return false;
        }

        public bool IsDevOnly(string url)
        {
            return false;
        }

        public static IEnumerable<RenneVo.Salesforce.Asset> GetAssets(AssetType assetType)
        {
            // Unlike GetRegistered, this reads global assets instead of the user's package, and it
            // works without an instance once Init has set Integrator.
            return Integrator.GetGlobalAssets(Convert(assetType));
        }

        /// <summary>
        /// Action, Appspace, XModel and Block map across; Config throws, which also breaks
        /// GetRegistered and GetAssets for that type.
        /// </summary>
        private static AssetTypes Convert(AssetType type)
        {
            if (type == AssetType.Action) return AssetTypes.Action;
            if (type == AssetType.Appspace) return AssetTypes.Appspace;
            if (type == AssetType.XModel) return AssetTypes.XModel;
            if (type == AssetType.Block) return AssetTypes.Block;
            throw new Exception("WTF");
        }
    }
}
