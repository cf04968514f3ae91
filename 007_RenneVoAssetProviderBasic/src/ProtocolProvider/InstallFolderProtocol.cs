using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenneVo.Extensibility;

namespace RenneVo.AssetProviderBasic.ProtocolProvider
{
    public class InstallFolderProtocol : IProtocol
    {
        public string Caption
        {
            get { return "Install Folder"; }
        }

        public ProtocolControl GetSelectorControl(AssetType type)
        {
            return null;
        }

        public ProtocolControl GetSaveAsControl(AssetType type, IAsset asset, string name)
        {
            return null;
        }

        public string[] ProtocolStrings
        {
            get { return new[] {"installfolder"}; }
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

        public void CreateFile(IAsset asset)
        {
            throw new Exception("Create file is not supported in InstallFolder protocol.");
        }

        public void UpdateFile(IAsset asset, string id)
        {
            throw new Exception("Update file is not supported in InstallFolder protocol.");
        }

        public string GetFile(string url)
        {
            AssertMatchingAsset(url);

            var filename = url.ToLower().Replace("installfolder://", "");

            var basePath = System.IO.Path.GetFullPath(Application.StartupPath);

            filename = System.IO.Path.GetFullPath(System.IO.Path.Combine(basePath, filename));

            if (!IsInsideFolder(filename, basePath)) throw new Exception("Invalid Asset path - " + url);

            if (!System.IO.File.Exists(filename)) throw new Exception("File not found - " + url);

            return System.IO.File.ReadAllText(filename);
        }

        public string GetAdditionalInfo(string url)
        {
            return "";
        }

        public bool IsLicensed(string optionalComponents)
        {
            return true;
        }

        public int Sort
        {
            get { return 100; }
        }

        public IAsset[] GetSamples(AssetType type)
        {
            var files = new List<IAsset>();

            var path = System.IO.Path.Combine(Application.StartupPath, "samples");
            // The mask is "*" plus the extension for the type, so if that extension is ".block"
            // only "*.block" files are listed.
            var mask = "*" + AssetProviderBasic.GetExtensionFromAssetType(type);

            foreach (var filename in System.IO.Directory.GetFiles(path, mask))
            {
                files.Add( new Asset
                {
                    URL = "installfolder://Samples/" + System.IO.Path.GetFileName(filename),
                    XML = System.IO.File.ReadAllText(filename)
                });
            }
            return files.ToArray();
        }

        /// <summary>
        /// Appending the separator makes the prefix match whole folder names only: with folder
        /// "C:\App", the prefix is "C:\App\", so "C:\AppData\x.xml" is rejected. The comparison
        /// ignores case.
        /// </summary>
        private static bool IsInsideFolder(string fullPath, string folder)
        {
            var prefix = folder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())
                ? folder
                : folder + System.IO.Path.DirectorySeparatorChar;
            return fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }

        private void AssertMatchingAsset(string url)
        {
            if (!url.ToLower().StartsWith("installfolder://")) throw new Exception("Invalid Asset Protocol for InstallFolder Protocol Provider");
        }

        public string[] GetRegistered(AssetType type)
        {
            return ConfigRegistry.GetRegistered(type, "installfolder://");
        }

        public void Register(string url, AssetType type)
        {
            ConfigRegistry.Register(url, type);
        }

        public void Unregister(string url, AssetType type)
        {
            ConfigRegistry.Unregister(url, type);
        }

        public bool IsReadOnly(string url)
        {
            return true;
        }

        public bool IsDevOnly(string url)
        {
            return false;
        }
    }
}
