using System.IO;
using RenneVo.Extensibility;

namespace RenneVo.AssetProviderBasic
{
    /// <summary>
    /// The provider's own asset: XML addressed by URL. The name is the file part of the URL, which
    /// is what the protocols store the asset under.
    /// </summary>
    public class Asset : IAsset
    {
        public string URL { get; set; }

        public string XML { get; set; }

        public string Name
        {
            get { return URL == null ? null : Path.GetFileName(URL); }
        }

        public bool ReadOnly
        {
            get { return URL != null && AssetProviderBasic.GetProtocolFor(URL).IsReadOnly(URL); }
        }
    }
}
