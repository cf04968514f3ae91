using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using RenneVo.Extensibility;

namespace RenneVo.AssetProviderAlvaDor.ProtocolProvider
{
  public class InstallFolderProtocol : IProtocol
  {
    #region IProtocol members

    /// <summary>
    /// The caption shown on the Protocol selector for this Protocol Provider
    /// </summary>
    public string Caption
    {
      get { return "Install Folder"; }
    }

    public RenneVo.AssetProviderAlvaDor.ProtocolProvider.ProtocolControl GetSelectorControl(AssetType type)
    {
      return null;
    }

    public RenneVo.AssetProviderAlvaDor.ProtocolProvider.ProtocolControl GetSaveAsControl(AssetType type, IAsset asset, string name)
    {
      return null;
    }

    /// <summary>
    /// The protocol string that this Protocol Provider supports
    /// </summary>
    public string[] ProtocolStrings
    {
      get { return new string[] { "installfolder" }; }
    }

    public void Init(RenneVo.Extensibility.IAssetContext context, string state)
    {
    }

    public void Ready(RenneVo.Extensibility.IAssetContext context)
    {
    }

    public List<string> GetAppspaceListToRegister()
    {
      return new List<string>();
    }

    public List<string> GetActionListToRegister()
    {
      return new List<string>();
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

      string file = url.ToLower().Replace("installfolder://", "");
      file = System.IO.Path.Combine(Application.StartupPath, file);
      if (!System.IO.File.Exists(file))
      {
        throw new Exception("File not found - " + url);
      }
      return System.IO.File.ReadAllText(file);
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
      // ProtocolSorter orders providers by ascending Sort, so this value places the provider among
      // the others.
      get { return 100; }
    }

    public IAsset[] GetSamples(AssetType type)
    {
      List<IAsset> result = new List<IAsset>();

      // Only the top level of the samples folder is searched, and Directory.GetFiles throws if
      // that folder does not exist.
      string[] results = Directory.GetFiles(Path.Combine(Application.StartupPath, "samples"), "*" + AssetProviderAlvaDor.GetExtensionFromAssetType(type));
      foreach (string file in results)
      {
        Asset asset = new Asset();
        // The URL keeps the capitalised folder name "Samples", but GetFile lower-cases it, so it
        // still resolves to the same folder.
        asset.URL = "installfolder://Samples/" + Path.GetFileName(file);
        asset.XML = File.ReadAllText(file);

        result.Add(asset);
      }

      return result.ToArray();
    }

    private void AssertMatchingAsset(string url)
    {
      if (!(url.ToLower().StartsWith("installfolder://")))           
      {
        throw new Exception("Invalid Asset Protocol for InstallFolder Protocol Provider");
      }
    }

    public string[] GetRegistered(AssetType type)
    {
      // The per-type registry section can hold URLs of any scheme, so only entries with this
      // prefix are returned.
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
      // Every URL is read-only, which matches CreateFile and UpdateFile both throwing.
      return true;
    }

    public bool IsDevOnly(string url)
    {
      return false;
    }
    #endregion
  }
}
