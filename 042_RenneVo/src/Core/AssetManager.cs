/*
 * Holds the single AssetManager that the rest of the program reaches through Current, and routes
 * skin lookups, asset requests and license calls to one IAssetProvider. Init must run first. It
 * picks the provider (an OEM plug-in from the OEM folder, or else the default AlvaDor or Basic
 * one) and hands it any saved state. It then loads the sample assets and the three magic-button
 * image sets through that provider. Ready, Close and WriteStateFile act on the same provider
 * later, config calls are passed on to CommanderOptions.Current, and Asset wraps an IAsset that
 * comes either from a provider or from memory.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using RenneVo.Extensibility;
using System.Web;
using RenneVo;
using RenneVo.Logging;

namespace RenneVo.Core
{
	/// <summary>
	/// Implements IAssetContext by delegating to Provider, so instance members that touch Provider
	/// need an instance on which Init has set it.
	/// </summary>
	public class AssetManager : IAssetContext
	{
		/// <summary>
		/// Set only by Init; Ready and ResetRegisteredAssetsAndReload read it, so they need Init to
		/// have run.
		/// </summary>
		public static AssetManager Current { get; set; }
		/// <summary>
		/// Stored by ConfigureMenuExtension and read by RebindAppspacesAndActions, so it must be
		/// configured before any rebind.
		/// </summary>
		private static IMenuExtensionContext _menuExtensionContext;

		/// <summary>
		/// Filled in Init from the samples of the provider's action and appspace providers.
		/// </summary>
		public IEnumerable<IAsset> SampleActions;
		public IEnumerable<IAsset> SampleAppspaces;

		/// <summary>
		/// Default images for the three magic-button placements, built in Init from the skin
		/// bitmaps MagicButtonTop, MagicButtonRight and MagicButtonTitlebar.
		/// </summary>
		public MagicButtonImageSet MagicButtonTopSet;
		public MagicButtonImageSet MagicButtonRightSet;
		public MagicButtonImageSet MagicButtonTitlebarSet;

		/// <summary>
		/// Index passed to GetSystemMetrics for the height of the window caption buttons;
		/// GetTitlebarButtonSize uses that height as the square size of title-bar buttons.
		/// </summary>
		private const int SM_CYSIZE = 31;
		[DllImport("user32.dll")]
		private static extern int GetSystemMetrics(int nIndex);

		#region static helpers

		/// <summary>
		/// Same as Init(true): saved provider state is reused if a state file exists.
		/// </summary>
		public static void Init()		{ Init(true); }

		public static void Init(bool useStateFile)
		{
			// Starting fresh removes any saved state, so a later run cannot pick it up either.
			if (!useStateFile)
				File.Delete(GetStateFileName());

			Current = new AssetManager();

			bool isDefault;
			// The provider must be chosen and initialized before the sample and bitmap lookups
			// below, because they all go through it.
			Current.Provider = ProbeForProvider(out isDefault);
			Current.IsDefault = isDefault;
			// Saved state is read, and so deleted, only when useStateFile is true; otherwise the
			// provider gets null.
			Current.Provider.Init(Current, useStateFile ? Current.ReadStateFile() : null);

			Current.SampleActions = Current.Provider.ActionProvider.GetSamples();
			Current.SampleAppspaces = Current.Provider.AppspaceProvider.GetSamples();

			Current.MagicButtonTopSet = new MagicButtonImageSet(Current.GetBitmap("MagicButtonTop"));
			Current.MagicButtonRightSet = new MagicButtonImageSet(Current.GetBitmap("MagicButtonRight"));
			Current.MagicButtonTitlebarSet = new MagicButtonImageSet(Current.GetBitmap("MagicButtonTitlebar"));
		}

		/// <summary>
		/// Second phase after Init, which passes the same instance back to the provider.
		/// </summary>
		public static void Ready()
		{
			Current.Provider.Ready(Current);
        }

		public static void ConfigureMenuExtension(IMenuExtensionContext menuExtensionContext)
		{
			_menuExtensionContext = menuExtensionContext;
		}

        /// <summary>
        /// In attended mode this asks AlvaDorAppsClientManager whether assets changed and downloads
        /// them only if the check succeeded and reported a change. It shows any failure message and
        /// rebinds in every case. Unattended mode only rebinds, and any other mode does nothing.
        /// </summary>
        public static void ResetRegisteredAssetsAndReload()
        {
            #region Asset fetching

            if (Current.Provider.IsAlvaDorAttended())
            {
                IsAssetsChangedResponse response = AlvaDorAppsClientManager.Current.IsAssetsChanged();
                if (!response.Success)
                {
                    SlideUpMessageBox.ShowMessageRight(response.ResponseMessage);
                }

                // A failed check skips the update but still falls through to the rebind.
                if (response.Success && response.IsAssetsChanged)
                {
                    DownloadAssetsResponse updateResponse = AlvaDorAppsClientManager.Current.UpdateAssets(response);

                    if (!updateResponse.Success)
                    {
                        SlideUpMessageBox.ShowMessageRight(updateResponse.ResponseMessage);
                    }
                }

                RebindAppspacesAndActions();
            }
            else if (Current.Provider.IsAlvaDorUnattended())
            {
                RebindAppspacesAndActions();
            }
            #endregion Attended vs. unattended
        }

		/// <summary>
		/// Each rebind returns a pair whose two items are handed on unchanged to the menu
		/// extension, actions first and then appspaces.
		/// </summary>
		public static void RebindAppspacesAndActions()
		{
			var actionTuple = CommanderServiceManager.Current.ActionManager.RebindRegisteredActions();
			_menuExtensionContext.RebindActionsToCommander(actionTuple.Item1, actionTuple.Item2);

			var appspaceTuple = CommanderServiceManager.Current.AppspaceManager.RebindRegisteredAppspaces();
			_menuExtensionContext.RebindAppspacesToCommander(appspaceTuple.Item1, appspaceTuple.Item2);
		}

		#endregion

		#region IAssetManager (public (derived) methods)

		/// <summary>
		/// Centers overlayImage on the blank top button, then has the provider render normal, down,
		/// hover and disabled bitmaps from it; the out parameters and the constructor arguments use
		/// that same order.
		/// </summary>
		public MagicButtonImageSet CreateTopOverrideImageSet(Bitmap overlayImage)
		{
			Bitmap source = OverlayImage(GetBitmap("MagicButtonTopBlank"), overlayImage);
			Bitmap bmpNormal, bmpHover, bmpDown, bmpDisabled;
			Provider.RenderButtonStates(source, out bmpNormal, out bmpDown, out bmpHover, out bmpDisabled);
			return new MagicButtonImageSet(bmpNormal, bmpDown, bmpHover, bmpDisabled);
		}

		public MagicButtonImageSet CreateRightOverrideImageSet(Bitmap overlayImage)
		{
			Bitmap source = OverlayImage(GetBitmap("MagicButtonRightBlank"), overlayImage);
			Bitmap bmpNormal, bmpHover, bmpDown, bmpDisabled;
			Provider.RenderButtonStates(source, out bmpNormal, out bmpDown, out bmpHover, out bmpDisabled);
			return new MagicButtonImageSet(bmpNormal, bmpDown, bmpHover, bmpDisabled);
		}

		/// <summary>
		/// Unlike the top and right sets, the blank is stretched to the system caption-button size,
		/// and the overlay is shrunk only when it is wider or taller than GetOverlayImageSize. With
		/// a 22-pixel button, a 32x32 overlay becomes 18x18, while a 16x16 overlay is drawn
		/// unchanged.
		/// </summary>
		public MagicButtonImageSet CreateTitlebarOverrideImageSet(Bitmap overlayImage)
		{
			Bitmap blankButton = GetBitmap("MagicButtonTitlebarBlank");
			int overlaySize = GetOverlayImageSize();
			Bitmap scaledButton = ResizeBitmap(blankButton, GetTitlebarButtonSize(), GetTitlebarButtonSize());
			if (overlayImage.Width > overlaySize || overlayImage.Height > overlaySize) overlayImage = ResizeBitmap(overlayImage, overlaySize, overlaySize);
			Bitmap source = OverlayImage(scaledButton, overlayImage);
			Bitmap bmpNormal, bmpDown, bmpHover, bmpDisabled;
			Provider.RenderButtonStates(source, out bmpNormal, out bmpHover, out bmpDown, out bmpDisabled);
			return new MagicButtonImageSet(bmpNormal, bmpHover, bmpDown, bmpDisabled);	// note inverted up/down/hover param order on titlebar
		}

		/// <summary>
		/// Renders the four states straight from overlayImage, with no blank button behind it and
		/// no resizing.
		/// </summary>
		public MagicButtonImageSet CreateInternalOverrideImageSet(Bitmap overlayImage)
		{
			Bitmap bmpNormal, bmpDown, bmpHover, bmpDisabled;
			Provider.RenderButtonStates(overlayImage, out bmpNormal, out bmpDown, out bmpHover, out bmpDisabled);
			return new MagicButtonImageSet(bmpNormal, bmpDown, bmpHover, bmpDisabled);
		}

		/// <summary>
		/// Leaves a 2-pixel margin on each side inside the title-bar button: a button size of 22
		/// gives 18.
		/// </summary>
		public int GetOverlayImageSize()
		{
			return GetTitlebarButtonSize() - 4;
		}

		private static int GetTitlebarButtonSize()
		{
			return GetSystemMetrics(AssetManager.SM_CYSIZE);
		}

		/// <summary>
		/// Stretches b to exactly nWidth by nHeight without keeping its aspect ratio, drawing into
		/// a new bitmap and leaving b as it was.
		/// </summary>
		private static Bitmap ResizeBitmap(Bitmap b, int nWidth, int nHeight)
		{
			Bitmap result = new Bitmap(nWidth, nHeight);
			using (Graphics g = Graphics.FromImage((Image)result))
			{
				g.DrawImage(b, 0, 0, nWidth, nHeight);
			}
			return result;
		}

		/// <summary>
		/// Returns a copy of baseBitmap with overlayBitmap drawn at its center at the overlay's own
		/// size. Each half is rounded down, so a 25x25 base and a 16x16 overlay give an offset of
		/// 12 - 8 = 4. An overlay larger than the base gets a negative offset and is clipped.
		/// </summary>
		public static Bitmap OverlayImage(Bitmap baseBitmap, Bitmap overlayBitmap)
		{
			Bitmap bmp = new Bitmap(baseBitmap, baseBitmap.Width, baseBitmap.Height);
			Graphics g = Graphics.FromImage(bmp);
			int dx = baseBitmap.Width / 2 - overlayBitmap.Width / 2;
			int dy = baseBitmap.Height / 2 - overlayBitmap.Height / 2;
			g.DrawImage(overlayBitmap, dx, dy);
			g.Dispose();
			return bmp;
		}

		public string CommanderHelpURL { get { return GetString("CommanderHelpURL"); } }
		public string CommanderSupportURL { get { return GetString("CommanderSupportURL"); } }
		public string CommanderUserManualURL { get { return GetString("CommanderUserManualURL"); } }
		public string HomeTabURL { get { return GetString("HomeTabURL"); } }
		public string ProductSuiteCmdShortName { get { return GetString("ProductSuiteShortName"); } }
		public string ProductSuiteDevShortName { get {
				try
				{
					return GetString("ProductSuiteDevShortName");  // If this is not defined, just return the cmd short name
				}
				catch (Exception)
				{
					return GetString("ProductSuiteShortName");
				}
			} }
		public string CommanderFullName { get { return GetString("CommanderFullName"); } }
		public Icon CommanderIcon { get { return GetIcon("CommanderIcon"); } }
		public Image CommanderHelpAbout { get { return GetBitmap("CommanderHelpAbout"); } }
		public Image MagicButtonBanner { get { return GetImage("MagicButtonBanner"); } }
		public Image OnlineBanner { get { return GetImage("OnlineBanner"); } }
		public Image OnlineBannerSpacer { get { return GetImage("OnlineBannerSpacer"); } }
		public Image AppspaceBanner { get { return GetImage("AppspaceBanner"); } }
		public Image AppspaceBannerSpacer { get { return GetImage("AppspaceBannerSpacer"); } }
		public Image ActionBanner { get { return GetImage("ActionBanner"); } }
		public Image ActionBannerSpacer { get { return GetImage("ActionBannerSpacer"); } }
		public string MainCopyright { get { return GetString("MainCopyright"); } }
		public string Publisher { get { return GetString("Publisher"); } }
		public Image MagicButtonBannerSpacer { get { return GetImage("MagicButtonBannerSpacer"); } }
		public string MagicButtonWhatIsThisURL { get { return GetString("MagicButtonWhatIsThisURL"); } }

		/// <summary>
		/// GetBitmap, GetString and GetIcon each look up a skin resource by name in the provider;
		/// what a missing name yields depends on the provider, and ProductSuiteDevShortName treats
		/// an exception as missing.
		/// </summary>
		private Bitmap GetBitmap(string name)
		{
			return Provider.GetSkinningBitmap(name);
		}

		private string GetString(string name)
		{
			return Provider.GetSkinningText(name);
		}

		private Icon GetIcon(string name)
		{
			return Provider.GetSkinningIcon(name);
		}

		/// <summary>
		/// Images are served as bitmaps from the same skin lookup.
		/// </summary>
		private Image GetImage(string name)
		{
			return this.GetBitmap(name);
		}

		/// <summary>
		/// Collects the handles of the program's own open forms and asks Win32Window for the
		/// topmost of them. It then scans the open forms again to hand back the matching Form
		/// itself.
		/// </summary>
		public IWin32Window GetOwnerWindow()
		{
            List<Win32Window> windows = new List<Win32Window>();

            foreach (Form form in Application.OpenForms)
            {
                // Only forms from assemblies whose full name starts with "RenneVo" are candidates.
                // The topmost of them is returned, or null if no open form matches its handle.
                if (form.GetType().Assembly.FullName.StartsWith("RenneVo"))
                {
                    windows.Add(new Win32Window(form.Handle));
                }
            }
            Win32Window activeForm = Win32Window.GetWindowWithHighestZOrder(windows.ToArray());
            foreach (Form form in Application.OpenForms)
            {
                if (form.Handle == activeForm.HWnd)
                {
                    return form;
                }
            }
            return null;
        }

		/// <summary>
		/// Finds a public method named Get plus propertyKey on the runtime type and calls it with
		/// no arguments, so "Client" calls GetClient and yields the startup folder name. The method
		/// must return a string, or the cast throws.
		/// </summary>
		public string GetProperty(string propertyKey)
		{
			Type myType = this.GetType();
			MethodInfo method = myType.GetMethod("Get" + propertyKey);

			if (method == null)
				throw new Exception("Invalid AssetContext Property: " + propertyKey);

			return (string)method.Invoke(this, new object[] { });
		}

		public string ConfigGetValueEncrypted(string owner, string element, string defaultValue, string password)
		{
			return CommanderOptions.Current.ConfigGetValueEncrypted(owner, element, defaultValue, password);
		}

		public void ConfigSetValueEncrypted(string owner, string element, string value, string password)
		{
			CommanderOptions.Current.ConfigSetValueEncrypted(owner, element, value, password);
		}

		/// <summary>
		/// Saves the current options first, so the returned path points at a file that matches what
		/// is in memory.
		/// </summary>
		public string ConfigGetFileName()
		{
			CommanderOptions.Current.ConfigSave();
			return CommanderOptions.DefaultConfigPath;
		}

		public string ConfigGetImportFileName()
		{
			return CommanderOptions.ImportConfigPath;
		}

		/// <summary>
		/// Each check is a case-sensitive substring test on the current process name; IsDev is true
		/// when any of the three matches.
		/// </summary>
		public bool IsXmodelEditor { get { return Process.GetCurrentProcess().ProcessName.Contains("XModel"); } }
		public bool IsAppspaceEditor { get { return Process.GetCurrentProcess().ProcessName.Contains("Appspace"); } }
		public bool IsActionEditor { get { return Process.GetCurrentProcess().ProcessName.Contains("Action"); } }
		public bool IsDev { get { return IsActionEditor || IsAppspaceEditor || IsXmodelEditor; } }

		public string ConfigGetValue(string owner, string element, string defaultValue)
		{
			return CommanderOptions.Current.ConfigGetValue(owner, element, defaultValue);
		}

		public string[] ConfigGetElements(string owner)
		{
			return CommanderOptions.Current.ConfigGetElements(owner);
		}

		public void ConfigSetValue(string owner, string element, string value)
		{
			CommanderOptions.Current.ConfigSetValue(owner, element, value);
		}

		public void ConfigRemoveElement(string owner, string element)
		{
			CommanderOptions.Current.ConfigRemoveElement(owner, element);
		}

		/// <summary>
		/// Returns the last folder name of the startup path, so a startup path ending in \Client1
		/// gives Client1.
		/// </summary>
		public string GetClient()
		{
			return Path.GetFileName(Application.StartupPath);
		}
		#endregion

		/// <summary>
		/// Loads each DLL in the OEM subfolder of the startup path in turn, skipping any that fail
		/// to load, and returns an instance of the first exported type that implements
		/// IAssetProvider. isDefault is true only when the fallback from GetDefaultAssetProvider is
		/// returned.
		/// </summary>
		public static IAssetProvider ProbeForProvider(out bool isDefault)
		{
			string dir = Path.Combine(Application.StartupPath, "OEM");
			if (!Directory.Exists(dir))
			{
				isDefault = true;
				return GetDefaultAssetProvider();
			}

			foreach (string file in Directory.GetFiles(dir, "*.dll"))
			{
				Assembly zinThis;
				// isDefault is assigned here because the out value must be set before the early
				// return below.
				try { isDefault = false; zinThis = Assembly.LoadFile(file); } catch { continue; }

				foreach (Type type in zinThis.GetExportedTypes())
				{
					// Matches on the interface's full name, and the type needs a public
					// parameterless constructor for Activator.CreateInstance.
					if (type.GetInterface(typeof(IAssetProvider).FullName) != null)
						return (IAssetProvider)Activator.CreateInstance(type);
				}
			}

			isDefault = true;
			return GetDefaultAssetProvider();
		}

		public static IAssetProvider GetDefaultAssetProvider()
		{
			// The AlvaDor provider is created first only to ask IsLegacy. When it answers true,
			// that instance is dropped and the Basic provider is used instead.
			string dllPath = Path.Combine(Application.StartupPath, "RenneVo.AssetProviderAlvaDor.dll");
			Assembly assembly = Assembly.LoadFrom(dllPath);
			Type assetProviderType = assembly.GetType("RenneVo.AssetProviderAlvaDor.AssetProviderAlvaDor");

			// Create temp class instance so I can check IsLegacy()
			IAssetProvider klProvider = (IAssetProvider)Activator.CreateInstance(assetProviderType);
			if (klProvider.IsLegacy())
			{
				return (IAssetProvider)Activator.CreateInstance(Assembly.LoadFrom(Path.Combine(Application.StartupPath, "RenneVo.AssetProviderBasic.dll")).GetType("RenneVo.AssetProviderBasic.AssetProviderBasic"));
			}
			else
			{
				return klProvider;
			}
		}

		/// <summary>
		/// Saves the provider state for the next Init; a null state is written as empty text, which
		/// ReadStateFile turns back into null.
		/// </summary>
		public void WriteStateFile()
		{
			string stateFile = GetStateFileName();
			string state = Provider.GetState();
			File.WriteAllText(stateFile, state ?? "");
		}

		/// <summary>
		/// Lives in the per-user application data folder, so each user keeps separate state.
		/// </summary>
		private static string GetStateFileName()
		{
			return Path.Combine(Application.UserAppDataPath, "APState.txt");
		}

		/// <summary>
		/// Consumes the file by deleting it after reading, so saved state is handed to the provider
		/// at most once.
		/// </summary>
		public string ReadStateFile()
		{
			string stateFile = GetStateFileName();
			if (!File.Exists(stateFile)) return null;
			string state = File.ReadAllText(stateFile);
			File.Delete(stateFile);
			return String.IsNullOrEmpty(state) ? null : state;
		}

		public IAssetProvider Provider { get; private set; }

		/// <summary>
		/// Deserializes the XML of the provider's license asset into an RxLicense.
		/// </summary>
		public RxLicense GetUserLicense()
		{
			IAsset iAsset = Provider.GetLicense();

			// required
			if (iAsset == null)
			{
				Application.Exit();
            }

            return Serializers.LicenseSerializer.DeserializeFromString(iAsset.XML);
		}

		public bool IsDefault { get; private set; }

		/// <summary>
		/// When activation yields no asset or no XML, the current license is kept and returned.
		/// </summary>
		public RxLicense ActivateUserLicense()
		{
			IAsset iAsset = Provider.ActivateLicense();

			// optional
			if (iAsset == null || iAsset.XML == null)
				return RxLicense.Current;

			return Serializers.LicenseSerializer.DeserializeFromString(iAsset.XML);
		}

		/// <summary>
		/// Converts each element info from the provider into an XModelElement, mapping ExtractOnly
		/// to ExtractOnly capability and anything else to ExtractPaste; GetXModelDefaultElements
		/// applies the same mapping.
		/// </summary>
		public XModelElement[] GetXModelAddElements(string[] existingIDs)
		{
			List<XModelElement> elements = new List<XModelElement>();

			foreach (IXModelElementInfo info in Provider.XModelProvider.GetAddElements(existingIDs))
			{
				XModelElement element = new XModelElement(info.ID, info.Description);
				element.Capability = info.ExtractOnly ? AccessPrivilege.ExtractOnly : AccessPrivilege.ExtractPaste;
				element.InitialConstant = info.InitialConstant;
				element.InitialConstantProvided = info.InitialConstantProvided;
				elements.Add(element);
            }

			return elements.ToArray();
		}

		public XModelAsset PromptForNewXModelAsset()
		{
			IAsset iAsset = Provider.XModelProvider.New();
			return iAsset == null ? null : new XModelAsset(iAsset, Provider.XModelProvider);
        }

		/// <summary>
		/// A null from the provider is passed back as null. An asset without XML is seeded with a
		/// serialized appspace in the provider's default namespace, with ID MyAppspace.
		/// </summary>
		public AppspaceAsset PromptForNewAppspaceAsset()
		{
			IAsset iAsset = Provider.AppspaceProvider.New();
			if (iAsset == null)
				return null;

			if (iAsset.XML == null)
			{
				Appspace appspace = new Appspace();
				appspace.Namespace = Provider.GetDefaultNamespace();
				appspace.ID = "MyAppspace";
				iAsset.XML = Serializers.AppspaceSerializer.SerializeToString(appspace);
			}

			return new AppspaceAsset(iAsset, Provider.AppspaceProvider);
		}

		/// <summary>
		/// An asset without XML is seeded with a serialized empty Action.
		/// </summary>
		public ActionAsset PromptForNewActionAsset()
		{
			IAsset iAsset = Provider.ActionProvider.New();
            if (iAsset == null)
				return null;

			if (iAsset.XML == null)
			{
				Action action = new Action();
				iAsset.XML = Serializers.ActionSerializer.SerializeToString(action);
			}

			return new ActionAsset(iAsset, Provider.ActionProvider);
		}

		/// <summary>
		/// A block without XML is seeded with a placeholder appspace in the default namespace,
		/// marked by its description, before it is serialized.
		/// </summary>
		public BlockAsset PromptForNewBlockAsset()
		{
			IAsset iAsset = Provider.BlockProvider.New();
			if (iAsset == null)
				return null;

			if (iAsset.XML == null)
			{
				Block block = new Block();

				Appspace appspace = new Appspace();
				appspace.Namespace = Provider.GetDefaultNamespace();
				appspace.ID = "Appspace1";
				appspace.Description = "***BLOCK APPSPACE***";
				appspace.Publisher = "AlvaDor";
				block.Appspace = appspace;

				iAsset.XML = Serializers.BlockSerializer.SerializeToString(block);
			}

			return new BlockAsset(iAsset, Provider.BlockProvider);
		}


		/// <summary>
		/// Select asks the provider for a URL under the given title, and a null URL or a null
		/// opened asset both yield null; SelectBlockAsset and SelectActionAsset follow the same
		/// path.
		/// </summary>
		public AppspaceAsset SelectAppspaceAsset(string title)
		{
			string url = Provider.AppspaceProvider.Select(title);
			if (url == null) return null;
			IAsset iAsset = Provider.AppspaceProvider.Open(url);
			return iAsset == null ? null : new AppspaceAsset(iAsset, Provider.AppspaceProvider);
		}

		public BlockAsset SelectBlockAsset(string title)
		{
			string url = Provider.BlockProvider.Select(title);
			if (url == null) return null;
			IAsset iAsset = Provider.BlockProvider.Open(url);
			return iAsset == null ? null : new BlockAsset(iAsset, Provider.BlockProvider);
		}

		public XModelAsset SelectXModelAsset(string title)
		{
			string url = Provider.XModelProvider.Select(title);
			if (url == null) 
				return null;
			return new XModelAsset(Provider.XModelProvider.Open(url), Provider.XModelProvider);
		}

        public ActionAsset SelectActionAsset(string title)
        {
            string url = Provider.ActionProvider.Select(title);
            if (url == null) return null;
			IAsset iAsset = Provider.ActionProvider.Open(url);
            return iAsset == null ? null : new ActionAsset(iAsset, Provider.ActionProvider);
        }

		/// <summary>
		/// Type name of the active provider class.
		/// </summary>
		public string Name { get { return this.Provider.GetType().Name; } }
		public string ActionEditorHelpURL { get { return GetString("ActionEditorHelpURL"); }}
		public string ScriptingSyntaxURL { get { return GetString("ScriptingSyntaxURL"); } }
		public string AppspaceEditorHelpURL { get { return GetString("AppspaceEditorHelpURL"); } }
		public string XModelEditorHelpURL { get { return GetString("XModelEditorHelpURL"); } }
		
		/// <summary>
		/// The Get*Asset methods open url directly through the matching provider, with no selection
		/// step, and wrap the result.
		/// </summary>
		public AppspaceAsset GetAppspaceAsset(string url)
		{
			return new AppspaceAsset(Provider.AppspaceProvider.Open(url), Provider.AppspaceProvider);
		}

		public ActionAsset GetActionAsset(string url)
		{
			return new ActionAsset(Provider.ActionProvider.Open(url), Provider.ActionProvider);
		}

		public BlockAsset GetBlockAsset(string url)
		{
			return new BlockAsset(Provider.BlockProvider.Open(url), Provider.BlockProvider);
		}
		public XModelAsset GetXModelAsset(string url)
		{
			return new XModelAsset(Provider.XModelProvider.Open(url), Provider.XModelProvider);
		}

		public void Close()
		{
			Provider.Close();
		}

		public XModelElement[] GetXModelDefaultElements()
		{
			List<XModelElement> elements = new List<XModelElement>();
			foreach (IXModelElementInfo info in Provider.XModelProvider.GetDefaultElements())
			{
				XModelElement element = new XModelElement(info.ID, info.Description);
				element.Capability = info.ExtractOnly ? AccessPrivilege.ExtractOnly : AccessPrivilege.ExtractPaste;
				element.InitialConstant = info.InitialConstant;
				element.InitialConstantProvided = info.InitialConstantProvided;
				elements.Add(element);
			}
			return elements.ToArray();
		}

		/// <summary>
		/// Unlike PromptForNewAppspaceAsset, this sets the XML to an empty serialized Appspace
		/// whether or not the provider supplied any.
		/// </summary>
		public AppspaceAsset GetNewAppspace()
		{
			IAsset asset = Provider.AppspaceProvider.New();
			Appspace appspace = new Appspace();
			asset.XML = Serializers.AppspaceSerializer.SerializeToString(appspace);
			return new AppspaceAsset(asset, Provider.AppspaceProvider);
		}

		public Process LoadPackageEditor()
		{
			return Provider.LoadPackageEditor();
		}

		public IXModelPrompter GetXModelPrompter()
		{
			return Provider.GetXModelPrompter();
		}

		/// <summary>
		/// Wraps non-empty info in parentheses when asked, so v2 becomes (v2); null or empty info
		/// is returned as it is.
		/// </summary>
		public string GetAdditionalInfo(string url, bool withParens)
		{
			string info = Provider.GetAdditionalInfo(url);
			if (String.IsNullOrEmpty(info)) return info;
			return (withParens ? "(" : "") + info + (withParens ? ")" : "");
		}

		public string GetDefaultProtocolString()
		{
			return Provider.GetDefaultProtocolString();
		}
		public string GetDevAssetFolderPath()
		{
			return Provider.GetDevAssetFolderPath();
		}
		public string GetRuntimeAssetFolderPath()
		{
			return Provider.GetRuntimeAssetFolderPath();
		}

	}

	/// <summary>
	/// Wraps an IAsset and forwards XML, URL, ReadOnly and Name to it; _fileProvider is kept for
	/// subclasses.
	/// </summary>
	public class Asset : IAsset
	{
		protected IFileProvider _fileProvider;

		public Asset(IAsset asset, IFileProvider fileProvider)
		{
			this._fileProvider = fileProvider;
			this.IAsset = asset;
		}

		/// <summary>
		/// A new asset held in memory (XML and URL), not yet stored by a provider.
		/// </summary>
		public Asset()
			: this(new MemoryAsset(), null)
		{
		}

		/// <summary>
		/// Plain in-memory IAsset: URL and XML are settable, Name is null and it is never
		/// read-only.
		/// </summary>
		private class MemoryAsset : IAsset
		{
			public string URL { get; set; }
			public string XML { get; set; }
			public string Name { get { return null; } }
			public bool ReadOnly { get { return false; } }
		}

		public IAsset IAsset { get; set; }
		public string XML { get { return this.IAsset.XML; } set { this.IAsset.XML = value; } }
		public string URL { get { return this.IAsset.URL; } set { this.IAsset.URL = value; } }
		public bool ReadOnly { get { return this.IAsset.ReadOnly; } }
		public string Name { get { return this.IAsset.Name; } }

	}
}
