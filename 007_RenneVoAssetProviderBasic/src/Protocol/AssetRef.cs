namespace RenneVo.Extensibility.Protocol
{
    /// <summary>
    /// One grid row: display caption, file path, and source text from GetAdditionalInfo.
    /// </summary>
    public class AssetRef
    {
        public string Caption { get; set; }

        public string FileName { get; set; }

        public string Source { get; set; }
    }
}
