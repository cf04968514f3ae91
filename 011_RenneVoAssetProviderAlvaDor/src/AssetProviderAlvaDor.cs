/*
 * Supplies the application's asset services: file providers, skinning text, icons and bitmaps,
 * licence-based editor permissions, config export and import, and per-URL work handed to protocol
 * providers. Init must run before anything that touches protocols. It stores the context, requires
 * a config file, fills the static Protocols array by reflection and initialises each entry.
 * GetProtocolFor, IsNamespaceValid, Ready, the registration lists and the default-protocol methods
 * all walk or index that shared array. ButtonRenderer takes one source bitmap and lazily draws
 * four bordered, brightness-shifted button states, caching each one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using RenneVo.Core;
using static RenneVo.Core.Serializers;
using RenneVo.Extensibility;
using RenneVo.AssetProviderAlvaDor.ProtocolProvider;
using RenneVo.AssetProviderBasic;

namespace RenneVo.AssetProviderAlvaDor
{
  public class AssetProviderAlvaDor : IAssetProvider
  {
    private readonly IAppspaceFileProvider _appspaceFileProvider;
    private readonly IActionFileProvider _actionFileProvider;
    private readonly IXModelFileProvider _xmodelFileProvider;
    private readonly IBlockFileProvider _blockFileProvider;
    /// <summary>
    /// Fallback path for the compact-mode document, checked by CompactModeURL before it writes the
    /// embedded resource into the temp folder.
    /// </summary>
    private string _compactModeTempFile = "";
    /// <summary>
    /// Set by Init. ExportConfig and ImportConfig use it to find the config file names, so those
    /// calls need Init to have run first.
    /// </summary>
    public IAssetContext Context;
    /// <summary>
    /// Static, so every instance shares the array that the latest Init filled. It is sorted by
    /// ProtocolSorter, and index 0 is the default protocol.
    /// </summary>
    public static IProtocol[] Protocols;


    public AssetProviderAlvaDor()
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
    /// Returns null for a null URL and throws when no prefix matches. Because providers are tried
    /// in sorted order, an earlier provider wins when prefixes overlap.
    /// </summary>
    public static IProtocol GetProtocolFor(string url)
    {
      if (url == null)
      {
        return null;
      }

      //
      // Match it up, try each protocol in sequence.
      //

      foreach(IProtocol pProtocol in Protocols)
      {
        foreach(string sPrefix in pProtocol.ProtocolStrings)
        {
          // The comparison is case-insensitive and needs no colon after the prefix, so prefix
          // "abc" matches both "ABC:x" and "abcd:x".
          if (url.ToLower().StartsWith(sPrefix.ToLower()))
          {
            return pProtocol;
          }
        }
      }

      throw new Exception("No matching protocol provider for: " + url);
    }
    public virtual IAppspaceFileProvider AppspaceProvider
    {
      get
      {
        return _appspaceFileProvider;
      }
    }
    public virtual IActionFileProvider ActionProvider
    {
      get
      {
        return _actionFileProvider;
      }
    }
    /// <summary>
    /// The returned extension includes the leading dot. Any asset type not listed gives null.
    /// </summary>
    public static string GetExtensionFromAssetType(AssetType type)
    {
      switch (type)
      {
        case AssetType.Appspace:  return ".appspace";
        case AssetType.XModel:    return ".xmodel";
        case AssetType.Action:    return ".action";
        case AssetType.Block:     return ".block";
        case AssetType.Config:    return ".xml";
      }

      return null;
    }
    public virtual IXModelFileProvider XModelProvider
    {
      get
      {
        return _xmodelFileProvider;
      }
    }
    public virtual IBlockFileProvider BlockProvider
    {
      get
      {
        return _blockFileProvider;
      }
    }
    /// <summary>
    /// Reads the same flag as IsConfigLocked.
    /// </summary>
    public virtual bool GetConfigLocked()
    {
      return InstallData.Current.ConfigLocked;
    }
    public virtual string GetState()
    {
      return null;
    }
    /// <summary>
    /// Keys are matched exactly and case-sensitively, one after another. An unknown key throws
    /// instead of returning null, while a few known keys such as MagicButtonWhatIsThisURL return
    /// null on purpose.
    /// </summary>
    public virtual string GetSkinningText(string skinKey)
    {
      //
      // Most of these are available somewhere else thru AssetManager.
      // Please limit this list to avoid confusion.
      //

      if ( skinKey == "CommanderFullName" )
      {
        // In SPL mode the SPL title replaces the built-in product name.
        if (SPLMode.Current.IsMode)
        {
          return SPLMode.Current.Title;
        }

        return "AlvaDor Commander";
      }

      if ( skinKey == "ProductSuiteShortName" )
      {
        if (SPLMode.Current.IsMode)
        {
          // Falls back to the full title when no short title is set.
          return SPLMode.Current.ShortTitle ?? SPLMode.Current.Title;
        }

        return "AlvaDor";
      }

      if ( skinKey == "ProductSuiteDevShortName" )
      {
        return "AlvaDor";
      }

      if ( skinKey == "CommanderHelpURL" )
      {
        return "https://www.productsuite.example";
      }

      if ( skinKey == "ActionEditorHelpURL" )
      {
        return "https://www.productsuite.example";
      }

      if ( skinKey == "ScriptingSyntaxURL" )
      {
        // Points at a help file beside the running executable.
        return Application.StartupPath + "\\RenneVo.Scripting.chm";
      }

      if ( skinKey == "AppspaceEditorHelpURL" )
      {
        return "https://www.productsuite.example";
      }

      if ( skinKey == "XModelEditorHelpURL" )
      {
        return "https://www.productsuite.example";
      }

      if ( skinKey == "MagicButtonWhatIsThisURL" )
      {
        return null;
      }

      if (skinKey == "MainCopyright")
      {
        return @"Copyright © 2005-2020";
      }

      if (skinKey == "ProductSuiteName")
      {
        return "AlvaDor Desktop Integration";
      }

      if (skinKey == "Publisher")
      {
        return "AlvaDor, Inc.";
      }

      if (skinKey == "HomeTabURL")
      {
        return "https://www.productsuite.example";
      }

      if (skinKey == "TrayContextMenuExit") {
        return "Exit";
      }

      if (skinKey == "TrayContextMenuAbout") {
        return "About...";
      }

      if (skinKey == "MagicButtonWhatIsThis") {
        return "What is this?";
      }

      if (skinKey == "MagicButtonActionsRightClickToShowFields") {
        return "Actions (Right-Click to Show Fields)";
      }

      if (skinKey == "MagicButtonShowShortcutsForThisWindow") {
        return "Show Shortcuts for this window";
      }

      if (skinKey == "MagicButtonNoActionsAreAvailable") {
        return "No actions are available";
      }

      if (skinKey == "MagicButtonWorking") {
        return "...";
      }

      // Tries three places in turn: the SPL document path, then the stored fallback path, then the
      // embedded resource written to the temp folder as CompactMode.mht.
      if (skinKey == "CompactModeURL")
      {
        var pURL = SPLMode.Current.GetDocPath();
        
        if (!File.Exists(pURL))
        {
          pURL = _compactModeTempFile;

          if (!File.Exists(pURL))
          {
            pURL = Path.Combine(Path.GetTempPath(), "CompactMode.mht");

            // WriteAllBytes overwrites any file already at that temp path.
            File.WriteAllBytes(pURL, Properties.Resources.CompactMode);
          }
        }
        return pURL;
      }

      throw new Exception("Unknown text skinning key: " + skinKey);
    }
    /// <summary>
    /// Two keys are supported, and in SPL mode the commander icon comes from SPLMode. Any other key
    /// throws.
    /// </summary>
    public virtual Icon GetSkinningIcon(string skinKey)
    {
      if ( skinKey == "CommanderIcon" )
      {
        if (SPLMode.Current.IsMode)
        {
          return SPLMode.Current.GetIcon();
        }

        return Properties.Resources.CommanderIcon;
      }
      
      if ( skinKey == "SnaggleIcon" )
      {
        return Properties.Resources.SnaggleIcon;
      }

      throw new Exception("Unknown icon skinning key: " + skinKey);
    }
    /// <summary>
    /// Three keys depend on SPL mode. The titlebar image converts the SPL icon to a bitmap, and an
    /// unknown key throws.
    /// </summary>
    public virtual Bitmap GetSkinningBitmap(string skinKey)
    {
      switch (skinKey)
      {
        case "CommanderHelpAbout":
          return Properties.Resources.CommanderHelpAbout;

        case "MagicButtonBanner":
          return SPLMode.Current.IsMode ? Properties.Resources.ActionBanner : Properties.Resources.MagicButtonBanner;

        case "MagicButtonBannerSpacer":
          return SPLMode.Current.IsMode ? Properties.Resources.ActionBannerSpacer : Properties.Resources.MagicButtonBannerSpacer;

        case "MagicButtonRight":
          return Properties.Resources.MagicButtonRight;

        case "MagicButtonRightBlank":
          return Properties.Resources.MagicButtonRightBlank;

        case "MagicButtonTitlebar":
          return SPLMode.Current.IsMode ? SPLMode.Current.GetIcon().ToBitmap() : Properties.Resources.MagicButtonTitlebar;

        case "MagicButtonTitlebarBlank":
          return Properties.Resources.MagicButtonTitlebarBlank;

        case "MagicButtonTop":
          return Properties.Resources.MagicButtonTop;

        case "MagicButtonTopBlank":
          return Properties.Resources.MagicButtonTopBlank;

        case "OnlineBanner":
          return Properties.Resources.OnlineBanner;
          
        case "OnlineBannerSpacer":
          return Properties.Resources.OnlineBannerSpacer;

        case "AppspaceBanner":
          return Properties.Resources.AppspaceBanner;

        case "AppspaceBannerSpacer":
          return Properties.Resources.AppspaceBannerSpacer;

        case "ActionBanner":
          return Properties.Resources.ActionBanner;

        case "ActionBannerSpacer":
          return Properties.Resources.ActionBannerSpacer;
      }

      throw new Exception("Unknown image:" + skinKey);
    }
    /// <summary>
    /// Each call builds its own renderer, so no cache is shared between calls. The four out bitmaps
    /// are separate images drawn from the same original.
    /// </summary>
    public void RenderButtonStates(
      Bitmap    original,
      out Bitmap normal,
      out Bitmap pressed,
      out Bitmap hovered,
      out Bitmap excited)
    {
      var pButtonRenderer = new ButtonRenderer(original);
      
      normal   = pButtonRenderer.CreateNormal();
      pressed  = pButtonRenderer.CreatePressed();
      hovered  = pButtonRenderer.CreateHovered();
      excited  = pButtonRenderer.CreateExcited();
    }
    /// <summary>
    /// Returns false for null, for a string that is not an absolute well-formed URI, or when no
    /// provider prefix is followed by a colon. With a prefix "abc", "ABC:thing" is lowercased to
    /// "abc:thing" and is then checked against "abc:".
    /// </summary>
    public virtual bool IsNamespaceValid(string ns)
    {
      if (ns == null)
      {
        return false;
      }
      
      // Lowercasing happens before both checks. The prefixes themselves are not lowercased here.
      ns = ns.ToLower();

      if (!Uri.IsWellFormedUriString(ns, UriKind.Absolute))
      {
        return false;
      }

      foreach(IProtocol pProtocol in Protocols)
      {
        foreach(string sPrefix in pProtocol.ProtocolStrings)
        {
          if (ns.StartsWith(sPrefix + ":"))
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
    /// Closing only asks InstallData to stamp the version when it decides to.
    /// </summary>
    public virtual void Close()
    {
      InstallData.Current.MaybeStampVersion();
    }
    /// <summary>
    /// Either the broad DevTools component or the editor-specific component grants permission. The
    /// next two methods follow the same rule.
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
    /// <summary>
    /// Always returns false here.
    /// </summary>
    public virtual bool IsPackageEditorPermitted()
    {
      return false;
    }
    public virtual bool IsConfigLocked()
    {
      return InstallData.Current.ConfigLocked;
    }
    /// <summary>
    /// Both flags return false.
    /// </summary>
    public virtual bool IsConfigExportable()
    {
      return false;
    }
    public virtual bool IsConfigImportable()
    {
      return false;
    }
    public virtual bool IsAlvaDorAttended()
    {
      return InstallData.Current.IsAttendedBot;
    }
    public virtual bool IsAlvaDorUnattended()
    {
      return InstallData.Current.IsUnattendedBot;
    }
    public virtual bool IsLegacy()
    {
      return InstallData.Current.IsLegacy;
    }
    public virtual bool IsAlvaDorUnattendedAndLegacy()
    {
      return false;
    }
    public virtual string AlvaDorDomain()
    {
      return InstallData.Current.AlvaDorDomain;
    }
    /// <summary>
    /// Copies the live config file to the chosen path, overwriting it. Cancelling the dialog does
    /// nothing.
    /// </summary>
    public virtual void ExportConfig()
    {
      var pSaveFileDialog = new SaveFileDialog();

      pSaveFileDialog.Filter     = "Xml files (*.xml)|*.xml|All files (*.*)|*.*" ;
      pSaveFileDialog.DefaultExt = "xml";
      pSaveFileDialog.Title      = @"Export " + AssetManager.Current.ProductSuiteDevShortName + " Configuration";

      if (pSaveFileDialog.ShowDialog() == DialogResult.OK)
      {
        File.Copy(Context.ConfigGetFileName(), pSaveFileDialog.FileName, true);
      }
    }
    public virtual void ImportConfig()
    {
      var pOpenFileDialog = new OpenFileDialog();

      pOpenFileDialog.Filter     = "Xml files (*.xml)|*.xml|All files (*.*)|*.*" ;
      pOpenFileDialog.DefaultExt = "xml";
      pOpenFileDialog.Title      = @"Import " + AssetManager.Current.ProductSuiteDevShortName + " Configuration";

      if (pOpenFileDialog.ShowDialog() == DialogResult.OK)
      {
        // Copies the chosen file over the import file name. As the message says, the import only
        // takes effect after a restart.
        File.Copy(pOpenFileDialog.FileName, Context.ConfigGetImportFileName(), true);

        MessageBox.Show(
          "You will need to close and restart Commander to complete the import process."
        , "Configuration Import Almost Complete");
      }
    }
    public Process LoadPackageEditor()
    {
      return null;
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
    /// <summary>
    /// Explicit interface member that returns the first prefix of the first sorted protocol. It
    /// needs Init, because Protocols is empty until then.
    /// </summary>
    string IAssetProvider.GetDefaultProtocolString()
    {
      return Protocols[0].ProtocolStrings[0];
    }
    /// <summary>
    /// Any failure, including a URL no protocol matches, becomes the exception message returned as
    /// the info text.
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
    /// Any failure, including no matching protocol, is reported as not dev-only.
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
    /// The context is stored before the config probe. If no config file is found, Init throws and
    /// the protocols are left as they were.
    /// </summary>
    public virtual void Init(IAssetContext context, string state)
    {
      Context = context;

      if ( null == ConfigProber.ProbeForConfigFilePath() )
      {
        throw new Exception("No Configuration File Available");
      }

      //
      // All the prefixes we will support.
      //
      Protocols = ProbeForProtocolProviders();

      // Every discovered protocol gets the same context and state, in sorted order.
      foreach (IProtocol pItem in Protocols)
      {
        pItem.Init(context, state);
      }
    }
    /// <summary>
    /// Returns "Logout" only for an attended install and null otherwise. DoToolsMenuExtension
    /// performs the matching action.
    /// </summary>
    public string GetToolsMenuExtensionCaption()
    {
      if (IsAlvaDorAttended())
      {
        return "Logout";
      }

      return null;
    }
    /// <summary>
    /// Produces, for example, "Config=X", or "Config=X, SelectedConfig=Caption(URL)" when the
    /// config is shared with a prompt.
    /// </summary>
    public string GetHelpText()
    {
      var pOut = "Config=" + InstallData.Current.Configuration;

      if (InstallData.Current.ConfigSharedWithPrompt)
      {
        pOut += ", SelectedConfig=" + SharedConfigPrompterForm.SelectedConfigCaption + "(" + SharedConfigPrompterForm.SelectedConfigURL + ")";
      }

      return pOut;
    }
    public void DoToolsMenuExtension(IMenuExtensionContext context)
    {
      if (IsAlvaDorAttended())
      {
        AlvaDorAppsClientManager.Logout();
      }
    }
    public string GetActionPackHelpURL(string actionPackKey)
    {
      return null;
    }
    public string GetDevAssetFolderPath()
    {
      return KLProtocol.GetDevAssetFolderPath();
    }
    public string GetRuntimeAssetFolderPath()
    {
      return KLProtocol.GetRuntimeAssetFolderPath();
    }
    /// <summary>
    /// Passes the ready signal to each protocol in sorted order. It assumes Init has already filled
    /// Protocols.
    /// </summary>
    public void Ready(IAssetContext context)
    {
      foreach(var pItem in Protocols)
      {
        pItem.Ready(context);
      }
    }
    /// <summary>
    /// Joins the lists in protocol order. Duplicates across providers are kept.
    /// </summary>
    public List<string> GetAppspaceListToRegister()
    {
      var pAppspaces = new List<string>();

      foreach(var pItem in Protocols)
      {
        var pList = pItem.GetAppspaceListToRegister();
        pAppspaces.AddRange(pList);
      }

      return pAppspaces;
    }
    /// <summary>
    /// Built the same way as the appspace list: joined in protocol order, with duplicates kept.
    /// </summary>
    public List<string> GetActionListToRegister()
    {
      var pActions = new List<string>();

      foreach(var pItem in Protocols)
      {
        var pList = pItem.GetActionListToRegister();
        pActions.AddRange(pList);
      }

      return pActions;
    }
    /// <summary>
    /// Scans the public types of this assembly and creates every concrete IProtocol through its
    /// parameterless constructor. Activator throws if a type has none. The sort order decides both
    /// the default protocol and which provider wins in GetProtocolFor.
    /// </summary>
    public IProtocol[] ProbeForProtocolProviders()
    {
      var types = Assembly.GetExecutingAssembly().GetExportedTypes();

      var list = new List<IProtocol>();

      foreach (var type in types)
      {
        if (typeof(IProtocol).IsAssignableFrom(type) && !type.IsAbstract)
        {
          var pItem = (IProtocol)Activator.CreateInstance(type);
          
          list.Add(pItem);
        }
      }

      list.Sort(new ProtocolSorter());

      return list.ToArray();
    }
    public virtual IAsset GetLicense()
    {
      return null;
    }
    public virtual IAsset ActivateLicense()
    {
      return null;
    }
    /// <summary>
    /// A per-user application data path, shared by SaveUserConfig and ExportUserConfig.
    /// </summary>
    static string GetFileName() {
      return System.Windows.Forms.Application.UserAppDataPath + "\\RenneVo.Config.xml";
    }
    /// <summary>
    /// Passes the asset XML through ConfigSerializer and writes the result to the per-user config
    /// file, replacing it.
    /// </summary>
    public virtual void SaveUserConfig(IAsset configItem)
    {
      var configData = ConfigSerializer.DeserializeFromString(configItem.XML);

      string fileName = GetFileName();

      ConfigSerializer.SerializeToFile(configData, fileName);
    }
    /// <summary>
    /// Writes to the chosen file only on OK. The per-user config file below is written whatever the
    /// dialog result.
    /// </summary>
    public void ExportUserConfig(IAsset configItem)
    {
      var configData = ConfigSerializer.DeserializeFromString(configItem.XML);

      var saveFileDialog = new SaveFileDialog();
      saveFileDialog.Title = "Export Configuration File";
      saveFileDialog.FileName = "RenneVo.Config.xml";
      saveFileDialog.Filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*";
      saveFileDialog.DefaultExt = "xml";

      if (saveFileDialog.ShowDialog() == DialogResult.OK)
      {
        ConfigSerializer.SerializeToFile(configData, saveFileDialog.FileName);
      }

      string fileName = GetFileName();
      ConfigSerializer.SerializeToFile(configData, fileName);
    }

    /// <summary>
    /// Same source as GetDefaultProtocolString: the first sorted protocol. It needs Init first.
    /// </summary>
    public static IProtocol GetDefaultProtocol()
    {
      return Protocols[0];
    }
  }

  /// <summary>
  /// Each state bitmap is drawn once and kept in its field, so repeated Create calls return the
  /// same instance until Reset clears the cache.
  /// </summary>
  public class ButtonRenderer
  {
    private Bitmap _pBitmap;
    private Bitmap _pBitmapNormal;
    private Bitmap _pBitmapPressed;
    private Bitmap _pBitmapHovered;
    private Bitmap _pBitmapExcited;

    public ButtonRenderer(Bitmap bitmap)
    {
      // A null source is rejected here, because CreateBitmap reads its width and height.
      if (bitmap == null)
        throw new Exception();

      _pBitmap = bitmap;
    }

    public void Reset()
    {
      Reset(_pBitmap);
    }

    /// <summary>
    /// Clearing the four cached states makes the next Create call redraw from the new source.
    /// </summary>
    public void Reset(Bitmap bitmap)
    {
      if (bitmap == null)
        throw new Exception();

      _pBitmapNormal = null;
      _pBitmapPressed = null;
      _pBitmapHovered = null;
      _pBitmapExcited = null;

      _pBitmap = bitmap;
    }

    public Bitmap CreateNormal()
    {
      return CreateNormal(Color.FromArgb(239, 247, 253));
    }

    public Bitmap CreateNormal(Color pColorAround)
    {
      // Color.Transparent means "skip this bevel line", and an offset of 0 skips the brightness
      // pass, so normal gets only the outer border.
      return CreateBitmap(ref _pBitmapNormal, pColorAround, Color.Transparent, Color.Transparent, 0);
    }

    public Bitmap CreatePressed()
    {
      // Darkens by 60 and draws the dark colour top-left and the light colour bottom-right, the
      // reverse of the hovered state.
      return CreatePressed(Color.FromArgb(239, 247, 253), Color.FromArgb(4, 5, 26), Color.FromArgb(182, 211, 239), -60);
    }

    public Bitmap CreatePressed(Color pColorAround, Color pColorLeftTop, Color pColorRightButtom, int iAdjustColor)
    {
      return CreateBitmap(ref _pBitmapPressed, pColorAround, pColorLeftTop, pColorRightButtom, iAdjustColor);
    }

    public Bitmap CreateHovered()
    {
      // Brightens by 30, with the light colour top-left and the dark colour bottom-right.
      return CreateHovered(Color.FromArgb(239, 247, 253), Color.FromArgb(182, 211, 239), Color.FromArgb(4, 5, 26), 30);
    }

    public Bitmap CreateHovered(Color pColorAround, Color pColorLeftTop, Color pColorRightButtom, int iAdjustColor)
    {
      return CreateBitmap(ref _pBitmapHovered, pColorAround, pColorLeftTop, pColorRightButtom, iAdjustColor);
    }

    public Bitmap CreateExcited()
    {
      // Brightens by 60 with no bevel lines, only the outer border.
      return CreateExcited(Color.FromArgb(239, 247, 253), 60);
    }

    public Bitmap CreateExcited(Color pColorAround, int iAdjustColor)
    {
      return CreateBitmap(ref _pBitmapExcited, pColorAround, Color.Transparent, Color.Transparent, iAdjustColor);
    }

    /// <summary>
    /// Draws only when the cached reference is null. Once a state is built, later calls return it
    /// unchanged even if they pass different colours. Drawing copies the source pixel for pixel,
    /// shifts brightness, draws a 1-pixel border, then adds the inner bevel lines.
    /// </summary>
    private Bitmap CreateBitmap(ref Bitmap pBitmap, Color pColorAround, Color pColorLeftTop, Color pColorRightButtom,
      int iAdjustColor)
    {
      if (pBitmap == null)
      {
        Rectangle destRect = new Rectangle(0, 0, _pBitmap.Width, _pBitmap.Height);

        pBitmap = new Bitmap(_pBitmap.Width, _pBitmap.Height);

        Graphics g = Graphics.FromImage(pBitmap);

  
        g.DrawImage(_pBitmap, destRect, destRect, GraphicsUnit.Pixel);
      

        // Brightness is shifted before the border and bevel are drawn, so those lines keep their
        // exact colours.
        if (iAdjustColor != 0)
        {
          AdjustColor(pBitmap, iAdjustColor);
        }

        // DrawRectangle covers width+1 by height+1 pixels, hence the -1. For a 20x10 bitmap it
        // covers x 0..19 and y 0..9.
        g.DrawRectangle(new Pen(pColorAround),
          new Rectangle(0, 0, _pBitmap.Width - 1, _pBitmap.Height - 1));

        if (pColorLeftTop != Color.Transparent)
        {
          // For a 20x10 bitmap this line runs from (17,1) to (1,1) and then down to (1,7).
          g.DrawLines(new Pen(pColorLeftTop), 
            new Point[] {new Point(_pBitmap.Width - 3, 1), new Point(1, 1), new Point(1, _pBitmap.Height - 3)});
        }

        if (pColorRightButtom != Color.Transparent)
        {
          // For a 20x10 bitmap this line runs from (18,1) down to (18,8) and then left to (1,8).
          g.DrawLines(new Pen(pColorRightButtom),
            new Point[] {new Point(_pBitmap.Width - 2, 1), new Point(_pBitmap.Width - 2, _pBitmap.Height - 2),
                         new Point(1, _pBitmap.Height - 2)});
        }
      }

      return pBitmap;
    }

    /// <summary>
    /// Works pixel by pixel with GetPixel and SetPixel. Color.FromArgb with three values sets alpha
    /// to 255, so transparent source pixels become opaque.
    /// </summary>
    private static void AdjustColor(Bitmap pBitmap, int iAdjustColor)
    {
      for (int i = 0; i < pBitmap.Width; i++)
      {
        for (int j = 0; j < pBitmap.Height; j++)
        {
          Color clrTemp = pBitmap.GetPixel(i, j);
          pBitmap.SetPixel(i, j, Color.FromArgb(
            AdjustColor(clrTemp.R, iAdjustColor), AdjustColor(clrTemp.G, iAdjustColor), AdjustColor(clrTemp.B, iAdjustColor)));
        }
      }
    }

    /// <summary>
    /// Clamps each channel to 0..255. For example, 230+60 becomes 255 and 40-60 becomes 0.
    /// </summary>
    private static int AdjustColor(int iIn, int iOffset)
    {
      int iOut = iIn + iOffset;
      if (iOut < 0)
        iOut = 0;
      if (iOut > 255)
        iOut = 255;

      return iOut;
    }
  }
}
