/*
 * Defines the kinds of asset and the contract each asset protocol provider implements. A provider
 * supplies selector and save-as controls for an asset type, and has an Init, Ready and Close
 * lifecycle. It reads and writes asset content by URL, and registers, lists and unregisters URLs
 * per asset type.
 */
using RenneVo.Extensibility;
using System.Collections.Generic;

namespace RenneVo.AssetProviderAlvaDor
{
    public enum AssetType { Appspace, XModel, Action, Config, Block }
}

namespace RenneVo.AssetProviderAlvaDor.ProtocolProvider
{
    public interface IProtocol
    {
        string Caption { get; }

        ProtocolControl GetSelectorControl(AssetType type);
        ProtocolControl GetSaveAsControl(AssetType type, IAsset asset, string name);

        string[] ProtocolStrings { get; }
        void Init(IAssetContext context, string state);
        void Ready(IAssetContext context);


        List<string> GetAppspaceListToRegister();
        List<string> GetActionListToRegister();
        void Close();




        void CreateFile(IAsset asset);
        void UpdateFile(IAsset asset, string id);
        string GetFile(string url);

        string GetAdditionalInfo(string url);
        bool IsLicensed(string optionalComponents);
        int Sort { get; }
        IAsset[] GetSamples(AssetType type);

        /// <summary>
        /// Returns URLs already registered for the given asset type, while Register and Unregister
        /// add or remove a URL for that type.
        /// </summary>
        string[] GetRegistered(AssetType type);
        void Register(string url, AssetType type);
        void Unregister(string url, AssetType type);
        bool IsReadOnly(string URL); //Read-only File is in the runtime folder and NOT in the dev folder
        bool IsDevOnly(string URL);
    }
}
