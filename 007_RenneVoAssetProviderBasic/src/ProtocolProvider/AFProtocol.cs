using System;
using System.Collections.Generic;
using RenneVo.Extensibility;
using System.Windows.Forms;
using System.IO;
using RenneVo.Core;

namespace RenneVo.AssetProviderBasic.ProtocolProvider
{
    public class AFProtocol : IProtocol
    {
        #region IProtocol

        public string Caption
        {
            get { return "Asset Folder"; }
        }

        public ProtocolControl GetSelectorControl(AssetType type)
        {
            AFSelectControl sc = new AFSelectControl();
            sc.Init(this, type);
            return sc;

        }

        /// <summary>
        /// Unlike the file provider, the asset itself is not passed to the save-as control; only
        /// the provider, the type and the suggested name are.
        /// </summary>
        public ProtocolControl GetSaveAsControl(AssetType type, IAsset asset, string name)
        {
            AFSaveAsControl sc = new AFSaveAsControl();
            sc.Init(this, type, name);
            return sc;

        }

        public string[] ProtocolStrings
        {
            get { return new string[] { "assetfolder" }; }
        }

        public void Init(IAssetContext context, string state)
        {

        }

        /// <summary>
        /// A null context is treated like development, so the dev folder is created; any other
        /// non-dev context runs the shadowing check instead.
        /// </summary>
        public void Ready(IAssetContext context)
        {
            if (context == null || context.IsDev)//at design time, context is null
            {
                CreateDevAssetFolder();
            }
            else
            {
                CheckDevAssetWarning();
            }

        }

        /// <summary>
        /// Only Appspace and Action registrations are checked; one asset found in both the runtime
        /// and dev folders is enough, and the message appears at most once per call.
        /// </summary>
        private void CheckDevAssetWarning()
        {
            bool show = false;
            foreach(string s in this.GetRegistered(AssetType.Appspace))
            {
                if (IsAssetInRuntime(s) && IsAssetInDev(s)) show = true;
            }
            foreach(string s in this.GetRegistered(AssetType.Action))
            {
                if (IsAssetInRuntime(s) && IsAssetInDev(s)) show = true;
            }

            if (show)
            {
                SlideUpMessageBox.ShowMessage("Developer Note:  One or more assets is being sourced from the development asset folder.   This is normal during development but can cause confusion for runtime installations.",
                        MessageBoxButtons.OK,
                        "Dev Assets In Use",
                        null,
                        null,
                        false,
                        20);
            }
        }

        public void Close()
        {

        }

        /// <summary>
        /// The target path comes from asset.Name, not the URL, so a write lands in the dev folder
        /// even when only a runtime copy existed, and any existing file is overwritten.
        /// </summary>
        public void CreateFile(IAsset asset)
        {
            AssertMatchingAsset(asset.URL);
            File.WriteAllText(AddDevPath(asset.Name), asset.XML);   
        }

        /// <summary>
        /// Works the same way as CreateFile; id is not used, and a URL without the assetfolder
        /// prefix throws before anything is written.
        /// </summary>
        public void UpdateFile(IAsset asset, string id)
        {
            AssertMatchingAsset(asset.URL);
            File.WriteAllText(AddDevPath(asset.Name), asset.XML);  
        }

        string AddDevPath(string name)
        {
            return Path.Combine(GetDevAssetFolderPath(), name);
        }

        /// <summary>
        /// Reads the dev copy if it exists, otherwise the runtime copy; when neither exists, a
        /// not-found exception naming the URL is thrown.
        /// </summary>
        public string GetFile(string url)
        {
            AssertMatchingAsset(url);

            string f = ResolveActualPath(url);
                
            if(!File.Exists(f)) throw new Exception("File not found - " + url);
            return File.ReadAllText(f);
        }

        /// <summary>
        /// Dev is checked first, so an asset present in both folders reports Dev, which matches the
        /// order GetFile reads in.
        /// </summary>
        public string GetAdditionalInfo(string url)
        {
            if (IsAssetInDev(url)) return "Dev";
            if (IsAssetInRuntime(url)) return "Installed";
            return "Not found";
        }

        /// <summary>
        /// The opt-out token is matched case-insensitively anywhere in the string, and a null
        /// argument throws when it is lowercased.
        /// </summary>
        public bool IsLicensed(string optionalComponents)
        {
            if (optionalComponents.ToLower().Contains("-noassetfolderprotocol")) return false;
            return true;
        }

        /// <summary>
        /// This is the lower of the two providers' values, so ProtocolSorter places this provider
        /// before the file provider, whose value is 2.
        /// </summary>
        public int Sort { get { return 0; } }

        public IAsset[] GetSamples(AssetType type)
        {
            return new IAsset[] { };
        }

        public string[] GetRegistered(AssetType type)
        {
            return ConfigRegistry.GetRegistered(type, "assetfolder://");
        }

        public void Register(string url, AssetType type)
        {
            ConfigRegistry.Register(url, type);
        }

        public void  Unregister(string url, AssetType type)
        {
            ConfigRegistry.Unregister(url, type);
        }

        /// <summary>
        /// An asset that exists only in the runtime folder is reported as read-only. Otherwise the
        /// file's ReadOnly attribute decides, and a path that does not exist gives false.
        /// </summary>
        public bool IsReadOnly(string url)
        {
            if (IsAssetInRuntime(url) && !IsAssetInDev(url)) return true; //must be read only for workflow asset selection to be correct
            string path = AssetProviderBasic.URLToFileSystem(url);
            if (!File.Exists(path)) return false;
            return (File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
        }

        public bool IsDevOnly(string url)
        {
            if(IsAssetInDev(url) && !IsAssetInRuntime(url)) return true;
            return false;
        }
        #endregion

        /// <summary>
        /// The prefix check sits outside the try, so a URL of another protocol throws instead of
        /// returning false. A null URL passes the check and then returns false from the catch.
        /// </summary>
        public static bool IsAssetInRuntime(string assetURL)
        {
            AssertMatchingAsset(assetURL);

            try
            {
                assetURL = assetURL.ToLower();
                assetURL = assetURL.Replace("assetfolder://", ""); ;
                return File.Exists(Path.Combine(GetRuntimeAssetFolderPath(), assetURL));

            }
            catch (Exception)
            {
                return false;
            }
        }
 
        private static string GetRuntimeAssetFolderPath()
        {
            return Path.Combine(Application.StartupPath, "assets");
        }

        public string ConvertFilePathToProtocol(string filePath)
        {
            return "assetfolder://" + Path.GetFileName(filePath);
        }

        /// <summary>
        /// Unlike IsAssetInRuntime, there is no prefix check here, so any URL is tried against the
        /// dev folder, and every exception yields false.
        /// </summary>
        public static bool IsAssetInDev(string assetURL)
        {
            try
            {
                assetURL = assetURL.ToLower();
                assetURL = assetURL.Replace("assetfolder://", ""); ;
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

        /// <summary> Gets the dev asset folder path. /// </summary>
        /// <returns>A string.</returns>
        public static string GetDevAssetFolderPath()
        {
            return Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), "RenneVo Development Assets");
        }

        private static void AssertMatchingAsset(string url)
        {
            if (url != null && !url.ToLower().StartsWith("assetfolder://")) throw new Exception("Invalid Asset Protocol for AssetFolder Protocol Provider");
        }

        /// <summary> Resolve actual path. </summary>
        /// <param name="url"> The URL.</param>
        /// <returns>A string.</returns>
        private string ResolveActualPath(string url)
        {
            AssertMatchingAsset(url);

            string file = url.Substring(14); //remove assetfolder:// prefix

            //dev version
            string devPath = Path.Combine(GetDevAssetFolderPath(), file);

            //runtime version
            string runtimePath = Application.StartupPath + "\\assets\\" + file;

            if (File.Exists(devPath)) return devPath;
            if (File.Exists(runtimePath)) return runtimePath;

            return devPath; //return this one so the error will be about the dev version not being there
        }

        /// <summary>Gets a list of AssetFolder files from both runtime and dev folders.  This method automatically excludes
        /// runtime files that also exist in dev.</summary>
        /// <param name="filter"> The search pattern.</param>
        /// <returns>The file names with their full paths.</returns>
        public static SortedList<string, string> GetAssetFileList(string filter)
        {
            // The list is keyed by bare file name, so whichever folder supplies a name first wins
            // (dev is added first), and the result is ordered by name.
            SortedList<string, string> list = new SortedList<string, string>();

            //add dev versions first
            if (Directory.Exists(GetDevAssetFolderPath()))
            {
                foreach (string file in Directory.GetFiles(GetDevAssetFolderPath(), filter))
                {
                    string f = Path.GetFileName(file);
                    if (!list.ContainsKey(f))
                    {
                        list.Add(f, file);
                    }
                }
            }

            //add runtime, only if not in dev already
            if (Directory.Exists(GetRuntimeAssetFolderPath()))
            {
                foreach (string file in Directory.GetFiles(GetRuntimeAssetFolderPath(), filter))
                {
                    string f = Path.GetFileName(file);
                    if (!list.ContainsKey(f))
                    {
                        list.Add(f, file);
                    }
                }
            }

            return list;
        }
    }
}
