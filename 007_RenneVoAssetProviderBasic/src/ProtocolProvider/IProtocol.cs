/*
 * Defines what each asset storage provider supplies: a caption, its URL prefixes and a Sort key
 * for ordering; Init, Ready and Close hooks; selector and save-as controls; reading and writing
 * asset text by URL; registration per AssetType; and queries for extra info, licensing, samples,
 * read-only status and dev-only status.
 */
using RenneVo.Extensibility;

namespace RenneVo.AssetProviderBasic.ProtocolProvider
{
    public interface IProtocol
    {
        string Caption { get; }
        ProtocolControl GetSelectorControl(AssetType type);
        ProtocolControl GetSaveAsControl(AssetType type, IAsset asset, string name);
        string[] ProtocolStrings { get; }
        void Init(IAssetContext context, string state);
        void Ready(IAssetContext context);
        void Close();
        void CreateFile(IAsset asset);
        void UpdateFile(IAsset asset, string id);
        string GetFile(string url);
        string GetAdditionalInfo(string url);
        bool IsLicensed(string optionalComponents);
        int Sort { get; }
        IAsset[] GetSamples(AssetType type);
        string[] GetRegistered(AssetType type);
        void Register(string url, AssetType type);
        void Unregister(string url, AssetType type);
        bool IsReadOnly(string URL);
        bool IsDevOnly(string URL);
    }
}
