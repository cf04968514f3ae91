using System;

namespace EVVIVO.Apps.NativeClient.Contracts.AutomationClient
{
    /// <summary>
    /// Defines the <see cref="AssetMetaData" />
    /// </summary>
    public class AssetMetaData
    {
        /// <summary>
        /// Gets or sets the AssetId
        /// </summary>
        public Guid AssetId { get; set; }

        /// <summary>
        /// Gets or sets the FileName
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the AssetHash
        /// </summary>
        public string AssetHash { get; set; }

        /// <summary>
        /// Gets or sets the AssetType
        /// </summary>
        public AssetType AssetType { get; set; }
    }
}
