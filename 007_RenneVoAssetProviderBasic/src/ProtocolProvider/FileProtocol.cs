using System;
using RenneVo.Extensibility;
using System.Windows.Forms;
using System.IO;
using RenneVo.Core;


namespace RenneVo.AssetProviderBasic.ProtocolProvider
{
    public class FileProtocol : IProtocol
    {
        #region IProtocol

        public string Caption
        {
            get { return "File System"; }
        }

        public ProtocolControl GetSelectorControl(AssetType type)
        {
        	FileSelectControl sc = new FileSelectControl();
            sc.Init(this, type);
            return sc;

        }

        /// <summary>
        /// Unlike the asset-folder provider, the asset itself is passed to the save-as control.
        /// </summary>
        public ProtocolControl GetSaveAsControl(AssetType type, IAsset asset, string name)
        {
            FileSaveAsControl sc = new FileSaveAsControl();
            sc.Init(this, type, asset, name);
            return sc;
        }

        public string[] ProtocolStrings
        {
            get { return new string[] { "file" }; }
        }

        public void Init(IAssetContext context, string state)
        {

        }

        public void Ready(IAssetContext context)
        {

        }

        public void Close()
        {

        }

        public static string URLToFileSystem(string url)
        {
            return url.Replace("file://", ""); ;
        }


        /// <summary>
        /// Writes to the path named by the URL and replaces any existing file; UpdateFile does the
        /// same and ignores id.
        /// </summary>
        public void CreateFile(IAsset asset)
        {
            File.WriteAllText(URLToFileSystem(asset.URL), asset.XML);
        }

        public void UpdateFile(IAsset asset, string id)
        {
            File.WriteAllText(URLToFileSystem(asset.URL), asset.XML);
        }

        public string GetFile(string url)
        {
            string f = URLToFileSystem(url);
            if (!File.Exists(f)) throw new Exception("File not found - " + url);
            return File.ReadAllText(f);
        }

        public string GetAdditionalInfo(string url)
        {
            return "";
        }

        /// <summary>
        /// Matches -nofileprotocol case-insensitively anywhere in the string, and a null argument
        /// throws.
        /// </summary>
        public bool IsLicensed(string optionalComponents)
        {
            if (optionalComponents.ToLower().Contains("-nofileprotocol")) return false;
            return true;
        }

        /// <summary>
        /// This is the higher of the two providers' values, so ProtocolSorter places this provider
        /// after the asset-folder provider.
        /// </summary>
        public int Sort { get { return 2; } }

        public IAsset[] GetSamples(AssetType type)
        {
            return new IAsset[] { };
        }

        public string[] GetRegistered(AssetType type)
        {
            return ConfigRegistry.GetRegistered(type, "file://");
        }

        public void Register(string url, AssetType type)
        {
            ConfigRegistry.Register(url, type);
        }

        public void Unregister(string url, AssetType type)
        {
            ConfigRegistry.Unregister(url, type);
        }

        /// <summary>
        /// A null or empty URL, or a path that does not exist, gives false; otherwise the file's
        /// ReadOnly attribute decides.
        /// </summary>
        public bool IsReadOnly(string url)
        {
            if (string.IsNullOrEmpty(url)) return false;
            string path = AssetProviderBasic.URLToFileSystem(url);
            if (!File.Exists(path)) return false;
            return (File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
        }

        public bool IsDevOnly(string url)
        {
            return false;
        }

        #endregion

    }
}
