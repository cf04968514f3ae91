/*
 * Implements the asset provider that the host application calls for files, skinning, licensing and
 * configuration. It keeps one file provider per asset kind and routes URL-based work to protocol
 * objects found by reflection and kept in the static Protocols array. It also answers skinning
 * lookups for text, icons and bitmaps, checks licensed components to decide which editors may
 * open, and copies configuration files through file dialogs. Init must run before any member that
 * reads Protocols: it stores the context, requires a configuration file, then finds, filters,
 * sorts and initializes the protocols, and Ready later passes the ready call on to each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneVo.Extensibility;
using RenneVo.Core;
using static RenneVo.Core.Serializers;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using RenneVo.AssetProviderBasic.Properties;
using System.Reflection;
using RenneVo.AssetProviderBasic.ProtocolProvider;

namespace RenneVo.AssetProviderBasic
{
    public class AssetProviderBasic : IAssetProvider
    {
        private readonly IAppspaceFileProvider _appspaceFileProvider;
        private readonly IActionFileProvider _actionFileProvider;
        private readonly IBlockFileProvider _blockFileProvider;
        private readonly IXModelFileProvider _xmodelFileProvider;
        /// <summary>
        /// Set by Init and null before it; ExportConfig and ImportConfig read the configuration
        /// file names from it.
        /// </summary>
        public IAssetContext Context;
        /// <summary>
        /// Shared by every instance and by the file providers. It stays null until Init fills it,
        /// and its sorted order decides the default protocol (index 0) and which protocol
        /// GetProtocolFor picks first.
        /// </summary>
        public static IProtocol[] Protocols = null;
        /// <summary>
        /// Checked as a second place to find the compact-mode document, after the SPLMode document
        /// path and before the embedded copy is written to the temp folder.
        /// </summary>
        private string _compactModeTempFile = "";
        
        /// <summary>
        /// The appspace, action and block providers get this instance so they can call back into it
        /// (BlockFileProvider reads GetDefaultNamespace); the XModel provider takes no reference.
        /// </summary>
        public AssetProviderBasic()
        {
            _appspaceFileProvider = new AppspaceFileProvider(this);
            _actionFileProvider = new ActionFileProvider(this);
            _xmodelFileProvider = new XModelFileProvider();
            _blockFileProvider = new BlockFileProvider(this);
        }

        public static string URLToFileSystem(string url)
        {
            return url.Replace("file://", "");
        }

        /// <summary>
        /// Compares the URL and each protocol string in lower case and returns the first protocol
        /// whose string is a prefix of the URL. Protocols are tried in sorted order, so when one
        /// string is a prefix of another the earlier protocol wins. A null URL returns null, a URL
        /// with no match throws, and Protocols must already be set by Init.
        /// </summary>
        public static IProtocol GetProtocolFor(string url)
        {
            if (url == null) return null;

            foreach (IProtocol p in Protocols)
            {
                foreach (string s in p.ProtocolStrings)
                {
                    if (url.ToLower().StartsWith(s.ToLower()))
                    {
                        return p;
                    }
                }
            }

            throw new Exception("No matching protocol provider for: " + url);
        }

        public virtual IAppspaceFileProvider AppspaceProvider
        {
            get { return _appspaceFileProvider; }
        }

        public virtual IActionFileProvider ActionProvider
        {
            get { return _actionFileProvider; }
        }

        public virtual IBlockFileProvider BlockProvider
        {
            get { return _blockFileProvider; }
        }

        /// <summary>
        /// SaveAs uses this to build a default file name: id "Block1" with AssetType.Block gives
        /// "Block1.block". Any type not listed here returns null.
        /// </summary>
        public static string GetExtensionFromAssetType(AssetType type)
        {
            if (type == AssetType.Appspace) return ".appspace";
            if (type == AssetType.XModel) return ".xmodel";
            if (type == AssetType.Action) return ".action";
            if (type == AssetType.Block) return ".block";
            if (type == AssetType.Config) return ".xml";

            return null;
        }

        public virtual IXModelFileProvider XModelProvider
        {
            get { return _xmodelFileProvider; }
        }

        public virtual bool GetConfigLocked()
        {
            return InstallData.Current.ConfigLocked;
        }

        public virtual string GetState()
        {
            return null;
        }

        /// <summary>
        /// Each key maps to a fixed string, and any unknown key throws, so callers must pass one of
        /// the listed keys. When SPLMode is active, the product-name keys return the SPLMode titles
        /// instead.
        /// </summary>
        public virtual string GetSkinningText(string skinKey)
        {
            switch(skinKey)
            {
                case "CommanderFullName":
                    return SPLMode.Current.IsMode ? SPLMode.Current.Title : "AlvaDor Commander";

                case "ProductSuiteShortName":
                    // In SPLMode a null ShortTitle falls back to Title.
                    return SPLMode.Current.IsMode ? SPLMode.Current.ShortTitle ?? SPLMode.Current.Title : "AlvaDor";

                case "ProductSuiteDevShortName":
                    return "AlvaDor";

                case "CommanderHelpURL":
                    return "https://www.vendor.example";
                
                case "ActionEditorHelpURL":
                    return "https://www.vendor.example";

                case "ScriptingSyntaxURL":
                    return Application.StartupPath + "\\RenneVo.Scripting.chm";

                case "AppspaceEditorHelpURL":
                    return "https://www.vendor.example";

                case "XModelEditorHelpURL":
                    return "https://www.vendor.example";

                case "MagicButtonWhatIsThisURL":
                    return null;

                case "MainCopyright":
                    return "Copyright © 2005-2020";

                case "ProductSuiteName":
                    return "AlvaDor Desktop Integration";

                case "Publisher":
                    return "AlvaDor, Inc.";

                case "HomeTabURL":
                    return "https://www.vendor.example";

                case "TrayContextMenuExit":
                    return "Exit";

                case "TrayContextMenuAbout":
                    return "About...";

                case "MagicButtonWhatIsThis":
                    return "What is this?";

                case "MagicButtonActionsRightClickToShowFields":
                    return "Actions (Right-Click to Show Fields)";

                case "MagicButtonShowShortcutsForThisWindow":
                    return "Show Shortcuts for this window";

                case "MagicButtonNoActionsAreAvailable":
                    return "No actions are available";

                case "MagicButtonWorking":
                    return "...";

                // Tries the SPLMode document path first, then the path in _compactModeTempFile. If
                // neither file exists, it writes the embedded CompactMode resource to
                // CompactMode.mht in the temp folder and returns that path; WriteAllBytes replaces
                // any file already there.
                case "CompactModeURL":
                    string path = SPLMode.Current.GetDocPath();
                    if (!System.IO.File.Exists(path))
                    {
                        path = _compactModeTempFile;
                        if (!System.IO.File.Exists(path))
                        {
                            path = Path.Combine(Path.GetTempPath(), "CompactMode.mht");
                            System.IO.File.WriteAllBytes(path, Resources.CompactMode);
                        }
                    }
                    return path;
                    
                default:
                    throw new Exception("Unknown text skinning key: " + skinKey);
            }
        }

        /// <summary>
        /// Any unknown key throws. In SPLMode the commander icon comes from SPLMode instead of the
        /// resources.
        /// </summary>
        public virtual Icon GetSkinningIcon(string skinKey)
        {
            switch (skinKey)
            {
                case "CommanderIcon":
                    return SPLMode.Current.IsMode ? SPLMode.Current.GetIcon() : Resources.CommanderIcon;

                case "SnaggleIcon":
                    return Resources.SnaggleIcon;
                                
                default:
                    throw new Exception("Unknown icon skinning key: " + skinKey);
            }
        }

        /// <summary>
        /// Any unknown key throws. In SPLMode the magic-button banner and spacer are replaced by
        /// the action banner images, and the titlebar image is made from the SPLMode icon.
        /// </summary>
        public virtual Bitmap GetSkinningBitmap(string skinKey)
        {
            switch (skinKey)
            {
                case "CommanderHelpAbout":
                    return Resources.CommanderHelpAbout;

                case "MagicButtonBanner":
                    return SPLMode.Current.IsMode ? Resources.ActionBanner : Resources.MagicButtonBanner;

                case "MagicButtonBannerSpacer":
                    return SPLMode.Current.IsMode ? Resources.ActionBannerSpacer : Resources.MagicButtonBannerSpacer;

                case "MagicButtonRight":
                    return Resources.MagicButtonRight;

                case "MagicButtonRightBlank":
                    return Resources.MagicButtonRightBlank;

                case "MagicButtonTitlebar":
                    return SPLMode.Current.IsMode ? SPLMode.Current.GetIcon().ToBitmap() : Resources.MagicButtonTitlebar;

                case "MagicButtonTitlebarBlank":
                    return Resources.MagicButtonTitlebarBlank;
                                
                case "MagicButtonTop":
                    return Resources.MagicButtonTop;

                case "MagicButtonTopBlank":
                    return Resources.MagicButtonTopBlank;

                case "OnlineBanner":
                    return Resources.OnlineBanner;

                case "OnlineBannerSpacer":
                    return Resources.OnlineBannerSpacer;

                case "AppspaceBanner":
                    return Resources.AppspaceBanner;

                case "AppspaceBannerSpacer":
                    return Resources.AppspaceBannerSpacer;

                case "ActionBanner":
                    return Resources.ActionBanner;

                case "ActionBannerSpacer":
                    return Resources.ActionBannerSpacer;

                default:
                    throw new Exception("Unknown image:" + skinKey);
            }
        }

        /// <summary>
        /// A new ButtonRenderer is made on every call, so its per-state cache lasts only for this
        /// call. A null original makes the renderer's constructor throw.
        /// </summary>
        public void RenderButtonStates(Bitmap original, out Bitmap normal, out Bitmap pressed, out Bitmap hovered, out Bitmap excited)
        {
            ButtonRenderer renderer = new ButtonRenderer(original);
            normal = renderer.CreateNormal();
            pressed = renderer.CreatePressed();
            hovered = renderer.CreateHovered();
            excited = renderer.CreateExcited();
        }

        public virtual bool IsNamespaceValid(string ns)
        {
            if(ns==null) return false;

            ns = ns.ToLower();

            if (!Uri.IsWellFormedUriString(ns, UriKind.Absolute)) return false;

                       foreach (IProtocol p in Protocols)
            {
                foreach (string s in p.ProtocolStrings)
                {
                    if (ns.StartsWith(s + ":"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public virtual string GetDefaultNamespace()
        {
            return "http://tempuri.org";
        }

        /// <summary>
        /// Version stamping on shutdown is left to InstallData.
        /// </summary>
        public virtual void Close()
        {
            InstallData.Current.MaybeStampVersion();
        }

        /// <summary>
        /// These four checks share one rule: the DevTools component allows every editor, and
        /// without it each editor needs its own named component.
        /// </summary>
        public virtual bool IsAppspaceEditorPermitted()
        {
            return RxLicense.Current.IsOptionalComponentAvailable("DevTools") || RxLicense.Current.IsOptionalComponentAvailable("AppspaceEditor");
        }

        public virtual bool IsActionEditorPermitted()
        {
            return RxLicense.Current.IsOptionalComponentAvailable("DevTools") || RxLicense.Current.IsOptionalComponentAvailable("ActionEditor");
        }

        public virtual bool IsXModelEditorPermitted()
        {
            return RxLicense.Current.IsOptionalComponentAvailable("DevTools") || RxLicense.Current.IsOptionalComponentAvailable("XModelEditor");
        }

        public virtual bool IsPackageEditorPermitted()
        {
            return RxLicense.Current.IsOptionalComponentAvailable("DevTools") || RxLicense.Current.IsOptionalComponentAvailable("PackageEditor");
        }

        public virtual bool IsConfigLocked()
        {
            return InstallData.Current.ConfigLocked;
        }

        public virtual bool IsConfigExportable()
        {
            return true;
        }

        public virtual bool IsConfigImportable()
        {
            return true;
        }

        public virtual bool IsAlvaDorAttended()
        {
            return false;
        }

        public virtual bool IsAlvaDorUnattended()
        {
            return false;
        }

        public virtual bool IsAlvaDorUnattendedAndLegacy()
        {
            return InstallData.Current.IsAlvaDorUnattendedAndLegacy;
        }

        public virtual bool IsLegacy()
        {
            return true;
        }

        public virtual string AlvaDorDomain()
        {
            return "";
        }

        /// <summary>
        /// Copies the current configuration file to the chosen path and overwrites any existing
        /// file there. Cancelling the dialog does nothing. Context must already be set by Init.
        /// </summary>
        public virtual void ExportConfig()
        {
            SaveFileDialog f = new SaveFileDialog();
            f.Filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*";
            f.DefaultExt = "xml";
            f.Title = "Export " + AssetManager.Current.ProductSuiteDevShortName + " Configuration";
            if (f.ShowDialog() == DialogResult.OK)
            {
                System.IO.File.Copy(Context.ConfigGetFileName(), f.FileName, true);
            }
        }
        /// <summary>
        /// Copies the chosen file onto the import file name given by Context, overwriting it, and
        /// tells the user to restart Commander to finish the import.
        /// </summary>
        public virtual void ImportConfig()
        {
            OpenFileDialog f = new OpenFileDialog();
            f.Filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*";
            f.DefaultExt = "xml";
            f.Title = "Import " + AssetManager.Current.ProductSuiteDevShortName + " Configuration";
            if (f.ShowDialog() == DialogResult.OK)
            {
                System.IO.File.Copy(f.FileName, Context.ConfigGetImportFileName(), true);
                MessageBox.Show("You will need to close and restart Commander to complete the import process.", "Configuration Import Almost Complete");
            }
        }

        /// <summary>
        /// The first argument selects the mode, SEEDCREATOR when that component is licensed and
        /// PACKAGEONLY otherwise, and the config path follows in quotes, as in PACKAGEONLY
        /// "C:\cfg". The started Process is returned to the caller.
        /// </summary>
        public Process LoadPackageEditor()
        {
            string arguments = (RxLicense.Current.IsOptionalComponentAvailable("SeedCreator") ? "SEEDCREATOR" : "PACKAGEONLY") + @" """ + CommanderOptions.DefaultConfigPath + @"""";
            return Process.Start(Path.Combine(Application.StartupPath, "RenneVo.PackageEditor.exe"), arguments);
        }

        public IXModelPrompter GetXModelPrompter()
        {
            return null;
        }

        public bool IsCommanderWizardPermitted()
        {
            return true;
        }

        public virtual bool IsUILocked()
        {
            return SPLMode.Current.IsLocked;
        }

        public string GetStartupPath()
        {
            return Path.Combine(Application.StartupPath, "RenneVo.Starter.exe");
        }

        #region Asset provider implementation
        /// <summary>
        /// Returns the first string of the first protocol in sorted order, and throws if Init has
        /// not filled Protocols or if it is empty.
        /// </summary>
        string IAssetProvider.GetDefaultProtocolString()
        {
            return Protocols[0].ProtocolStrings[0];
        }
        /// <summary>
        /// Every failure is returned as text instead of thrown, including "No matching protocol
        /// provider" and the exception raised when a null URL makes GetProtocolFor return null.
        /// </summary>
        public string GetAdditionalInfo(string url)
        {
            try
            {
                return GetProtocolFor(url).GetAdditionalInfo(url);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Any exception, including an unmatched or null URL, gives false.
        /// </summary>
        public bool IsDevOnly(string url)
        {
            try
            {
                return GetProtocolFor(url).IsDevOnly(url);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The context is stored before the configuration check so that it is set even when the
        /// check throws. Protocols are then found and each is initialized with the same context and
        /// state.
        /// </summary>
        public virtual void Init(IAssetContext context, string state)
        {
            Context = context;

            if (ConfigProber.ProbeForConfigFilePath() == null)
            {
                throw new Exception("No Configuration File Available");
            }

            Protocols = ProbeForProtocolProviders();
            foreach (IProtocol p in Protocols)
            {
                p.Init(context, state);
            }
        }


        public string GetToolsMenuExtensionCaption()
        {
            return null;
        }

        /// <summary>
        /// Gives, for example, "Config=X". When the configuration is shared with a prompt, it adds
        /// ", SelectedConfig=Caption(URL)" using the prompter form's last selection.
        /// </summary>
        public string GetHelpText()
        {
            string helpText = "Config=" + InstallData.Current.Configuration;
            if (InstallData.Current.ConfigSharedWithPrompt)
            {
                helpText += ", SelectedConfig=" + SharedConfigPrompterForm.SelectedConfigCaption + "(" + SharedConfigPrompterForm.SelectedConfigURL + ")";
            }

            return helpText;
        }

        public void DoToolsMenuExtension(IMenuExtensionContext context)
        {
        }

        public string GetActionPackHelpURL(string actionPackKey)
        {
            return null;
        }

        public string GetDevAssetFolderPath()
        {
            return AFProtocol.GetDevAssetFolderPath();
        }

        public string GetRuntimeAssetFolderPath()
        {
            return null;
        }

        /// <summary>
        /// Passes the ready notification to each protocol in sorted order, so Init must have filled
        /// Protocols first.
        /// </summary>
        public void Ready(IAssetContext context)
        {
            foreach (IProtocol p in Protocols)
            {
                p.Ready(context);
            }
        }

        public List<string> GetAppspaceListToRegister()
        {
            return null;
        }

        public List<string> GetActionListToRegister()
        {
            return null;
        }

        #endregion
        
        /// <summary>
        /// Creates one instance of each public, non-abstract IProtocol type in this assembly
        /// through its parameterless constructor. In unattended-legacy mode every instance is kept.
        /// Otherwise each candidate reads the license again through GetLicense, the whole probe
        /// throws if no license is found, and a protocol is kept only if it accepts the licensed
        /// optional components. The result is ordered by ProtocolSorter.
        /// </summary>
        public IProtocol[] ProbeForProtocolProviders()
        {
            List<IProtocol> protocols = new List<IProtocol>();
            
            foreach (Type t in Assembly.GetExecutingAssembly().GetExportedTypes())
            {
                if (typeof(IProtocol).IsAssignableFrom(t) && !t.IsAbstract)
                {
                    IProtocol p = (IProtocol)Activator.CreateInstance(t);

                    // The mode is read from the current AssetManager provider, not from this
                    // instance.
                    if (AssetManager.Current.Provider.IsAlvaDorUnattendedAndLegacy())
                    {
                        protocols.Add(p);
                    }
                    else
                    {
                        IAsset licenseItem = GetLicense();
                        if (licenseItem == null)
                        {
                            throw new Exception("License Error 383834");
                        }
                        else
                        {
                            RxLicense license = LicenseSerializer.DeserializeFromString(licenseItem.XML);
                            if (p.IsLicensed(license.OptionalComponents))
                            {
                                protocols.Add(p);
                            }
                        }
                    }
                }
            }

            protocols.Sort(new ProtocolSorter());

            return protocols.ToArray();
        }

        /// <summary>
        /// Before probing, a license found only in the startup folder is copied to the user AppData
        /// folder; an existing AppData copy is never overwritten. Returns null when no license is
        /// found, and otherwise returns an Asset holding the license serialized to XML.
        /// </summary>
        public virtual IAsset GetLicense()
        {
            string path = Path.Combine(Application.StartupPath, "RenneVo.License.rxlic"); // legacy location - StartupPath is Installation Path
            string path1 = Path.Combine(Application.UserAppDataPath, "RenneVo.License.rxlic"); // Path refactored to AppData folder - UserAppData path is AppData 
            if (File.Exists(path) && !File.Exists(path1))
            {
                // Refactor to appdata folder - if it doesnt exist - copy to new path
                File.Copy(path, path1, false);
            }
            RxLicense license = RxLicenseProber.ProbeForLicense();
            if (license == null) return null;
            return new Asset { XML = LicenseSerializer.SerializeToString(license) };
        }

        /// <summary>
        /// Never returns null itself: when the prompt yields no license, the returned Asset has
        /// null XML.
        /// </summary>
        public virtual IAsset ActivateLicense()
        {
            RxLicense license = RxLicenseProber.PromptForLicense();
            return new Asset { XML = (license != null) ? LicenseSerializer.SerializeToString(license) : null };
        }

		/// <summary>
		/// Per-user configuration file in the user AppData folder; SaveUserConfig and
		/// ExportUserConfig both write here.
		/// </summary>
		private static string GetFileName()
        {
            return Application.UserAppDataPath + @"\RenneVo.Config.xml";
        }

        /// <summary>
        /// Deserializing first means XML that does not parse as a ConfigDataCollection throws
        /// before anything is written.
        /// </summary>
        public virtual void SaveUserConfig(IAsset configItem)
        {
            ConfigDataCollection config = ConfigSerializer.DeserializeFromString(configItem.XML);
            string path = GetFileName();
            ConfigSerializer.SerializeToFile(config, path);
        }

        /// <summary>
        /// The XML is parsed before the dialog opens, so bad XML throws before the user is
        /// prompted.
        /// </summary>
        public void ExportUserConfig(IAsset configItem)
        {
            ConfigDataCollection config = ConfigSerializer.DeserializeFromString(configItem.XML);

            // first export it
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "Export Configuration File";
            sfd.FileName = "RenneVo.Config.xml";
            sfd.Filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*";
            sfd.DefaultExt = "xml";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                ConfigSerializer.SerializeToFile(config, sfd.FileName);
            }

            // now save a private copy
            string path = GetFileName();
            ConfigSerializer.SerializeToFile(config, path);
        }

        /// <summary>
        /// Same ordering rule as GetDefaultProtocolString: it throws if Init has not run or no
        /// protocol was kept.
        /// </summary>
        public static IProtocol GetDefaultProtocol()
        {
            return Protocols[0];
        }
    }
}
