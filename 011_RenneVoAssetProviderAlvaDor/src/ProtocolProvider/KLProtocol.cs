using Janus.Windows.GridEX;
using RenneVo.Core;
using RenneVo.Extensibility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Linq;

namespace RenneVo.AssetProviderAlvaDor.ProtocolProvider
{
    public class KLProtocol : IProtocol
    {
        public string Caption { get { return "KL Asset Folder"; } }

        public ProtocolControl GetSelectorControl(AssetType type)
        {
            var ui = new KLSelectControl();
            ui.Init(this, type);
            return ui;
        }

        public ProtocolControl GetSaveAsControl(AssetType type, IAsset asset, string name)
        {
            var ui = new KLSaveAsControl();
            ui.Init(this, type, name);
            return ui;
        }

        public string[] ProtocolStrings
        {
            get
            {
                return new string[] { "klassetfolder" };
            }
        }

        public void Init(IAssetContext context, string state)
        {
            // Creating the runtime folder here lets the later Directory.GetFiles calls on it
            // succeed even on a fresh install; context and state are not used.
            Directory.CreateDirectory(GetRuntimeAssetFolderPath());
        }

        public void Ready(IAssetContext context)
        {
            // A null context is handled the same as a development context.
            if (context == null || context.IsDev)
            {
                CreateDevAssetFolder();
            }
            else
            {
                CheckDevAssetWarning();
            }
        }

        public List<string> GetAppspaceListToRegister()
        {
            return Directory.GetFiles(GetRuntimeAssetFolderPath(), "*.appspace").ToList().Select(f => ConvertFilePathToProtocol(f)).ToList();
        }
        public List<string> GetActionListToRegister()
        {
            return Directory.GetFiles(GetRuntimeAssetFolderPath(), "*.action").ToList().Select(f => ConvertFilePathToProtocol(f)).ToList();
        }



        private void CheckDevAssetWarning()
        {
            // Every registered appspace and action URL is checked with no early exit, but the
            // message is shown at most once, only when some asset exists in both the runtime and
            // the development folder.
            bool hasDevAssets = false;
            foreach (string url in GetRegistered(AssetType.Appspace))
            {
                if (IsAssetInRuntime(url) && IsAssetInDev(url))
                {
                    hasDevAssets = true;
                }
            }

            foreach (string url in GetRegistered(AssetType.Action))
            {
                if (IsAssetInRuntime(url) && IsAssetInDev(url))
                {
                    hasDevAssets = true;
                }
            }


            if (hasDevAssets)
            {
                SlideUpMessageBox.ShowMessage("Developer Note:  One or more assets is being sourced from the development asset folder.   This is normal during development but can cause confusion for runtime installations.", MessageBoxButtons.OK, "Dev Assets In Use");
            }
        }




        public void Close()
        {
        }


        public void CreateFile(IAsset asset)
        {
            AssertMatchingAsset(asset.URL);
            // The target file name comes from asset.Name rather than the URL, and any existing
            // development copy is overwritten.
            File.WriteAllText(AddDevPath(asset.Name), asset.XML);
        }

        public void UpdateFile(IAsset asset, string id)
        {
            AssertMatchingAsset(asset.URL);
            File.WriteAllText(AddDevPath(asset.Name), asset.XML);
        }

        private string AddDevPath(string name)
        {
            // The development folder may not exist yet when not in a development context, so it is
            // created before the path is used for writing.
            CreateDevAssetFolder();
            return Path.Combine(GetDevAssetFolderPath(), name);
        }

        public string GetFile(string url)
        {
            AssertMatchingAsset(url);
            // The resolver returns the development path when neither copy exists, so File.Exists
            // fails and the exception below is thrown.
            string actualPath = ResolveActualPath(url);
            if (File.Exists(actualPath))
            {
                return File.ReadAllText(actualPath);
            }
            else
            {
                throw new Exception("File not found - url");
            }
        }

        public string GetAdditionalInfo(string url)
        {

            // The development folder is checked first, so an asset present in both folders reports
            // "Dev", matching the precedence used by ResolveActualPath.
            if (IsAssetInDev(url))
            {
                return "Dev";
            }
            else if (IsAssetInRuntime(url))
            {
                return "Installed";
            }
            return "Not found";

        }
        public bool IsLicensed(string optionalComponents)
        {
            // Licensed unless the option string contains the opt-out flag, compared
            // case-insensitively.
            return !optionalComponents.ToLower().Contains("-noklassetfolderprotocol");
        }

        public int Sort { get { return 0; } }

        public IAsset[] GetSamples(AssetType type)
        {
            return new IAsset[0];
        }

        public string[] GetRegistered(AssetType type)
        {
            return ConfigRegistry.GetRegistered(type, "klassetfolder://");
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
            // An asset that exists only in the runtime folder is read-only; otherwise the
            // file-system ReadOnly attribute decides, and a missing file counts as writable.
            if (IsAssetInRuntime(url) && !IsAssetInDev(url))
            {
                return true;
            }

            var path = AssetProviderAlvaDor.URLToFileSystem(url);
            if (!File.Exists(path))
            {
                return false;
            }

            FileAttributes fileAttributes = File.GetAttributes(path);
            return (fileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
        }

        public bool IsDevOnly(string url)
        {
            // True when an asset exists only in the development folder, e.g. one saved through
            // CreateFile that has not been installed.
            if (IsAssetInDev(url) && !IsAssetInRuntime(url))
            {
                return true;
            }
            return false;
        }








        public static bool IsAssetInRuntime(string assetURL)
        {
            // The protocol check sits outside the try block, so a URL with another scheme throws
            // instead of returning false.
            AssertMatchingAsset(assetURL);


            try
            {
                assetURL = assetURL.ToLower();
                assetURL = assetURL.Replace("klassetfolder://", "");

                return File.Exists(Path.Combine(GetRuntimeAssetFolderPath(), assetURL));
            }
            catch (Exception)
            {
                return false;
            }
        }


        public static string GetRuntimeAssetFolderPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"AlvaDor\Commander\Assets");
        }

        public string ConvertFilePathToProtocol(string filePath)
        {
            return "klassetfolder://" + Path.GetFileName(filePath);
        }

        public static bool IsAssetInDev(string assetURL)
        {
            try
            {
                assetURL = assetURL.ToLower();
                assetURL = assetURL.Replace("klassetfolder://", "");

                return File.Exists(Path.Combine(GetDevAssetFolderPath(), assetURL));
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void CreateDevAssetFolder()
        {
            if (!Directory.Exists(GetDevAssetFolderPath()))
            {
                Directory.CreateDirectory(GetDevAssetFolderPath());
            }
        }


        public static string GetDevAssetFolderPath()
        {
            // Personal maps to the user's Documents folder on Windows.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"AlvaDor Development Assets");
        }



        private static void AssertMatchingAsset(string url)
        {
            // A null URL passes this check; only a non-null URL without the prefix, compared in
            // lowercase, is rejected.
            if (url != null && url.ToLower().StartsWith("klassetfolder://") == false)
            {
                throw new Exception("Invalid Asset Protocol for AlvaDor AssetFolder Protocol Provider");
            }
        }




        private string ResolveActualPath(string url)
        {
            AssertMatchingAsset(url);
            string relativePath = url.Substring(16);
            string devPath = Path.Combine(GetDevAssetFolderPath(), relativePath);
            string installedPath = Path.Combine(GetRuntimeAssetFolderPath(), relativePath);

            if (File.Exists(devPath))
            {
                return devPath;
            }
            else if (File.Exists(installedPath))
            {
                return installedPath;
            }
            else
            {
                // When neither copy exists the development path is returned, which is also where
                // CreateFile would write.
                return devPath;
            }
        }

        /// <summary>
        /// Merge from the two directories - Protocol Aware
        /// </summary>

        public static SortedList<string, string> GetAssetFileList(string filter)
        {
            // Maps each file name to its full path; a folder that does not exist is skipped, so
            // with neither folder the list is empty.
            SortedList<string, string> fileList = new SortedList<string, string>();

            if (Directory.Exists(GetDevAssetFolderPath()))
            {
                string[] devFileList = Directory.GetFiles(GetDevAssetFolderPath(), filter);
                // The development folder is read first, so when a name exists in both folders the
                // development path is kept.
                foreach (var devFile in devFileList)
                {
                    var name = Path.GetFileName(devFile);
                    if (!fileList.ContainsKey(name))
                    {
                        fileList.Add(name, devFile);
                    }
                }
            }

            if (Directory.Exists(GetRuntimeAssetFolderPath()))
            {
                string[] runtimeFileList = Directory.GetFiles(GetRuntimeAssetFolderPath(), filter);
                foreach (var runtimeFile in runtimeFileList)
                {
                    var name = Path.GetFileName(runtimeFile);
                    // Runtime files are added only for names not already taken, e.g. main.appspace
                    // present in both folders maps to its development path.
                    if (!fileList.ContainsKey(name))
                    {
                        fileList.Add(name, runtimeFile);
                    }
                }
            }


            return fileList;
        }




    }
}
