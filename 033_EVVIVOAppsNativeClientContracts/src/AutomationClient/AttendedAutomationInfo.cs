using System.Collections.Generic;
using System;

namespace EVVIVO.Apps.NativeClient.Contracts.AutomationClient
{
    /// <summary>
    /// Defines the <see cref="AttendedAutomationInfo" />
    /// </summary>
    public class AttendedAutomationInfo
    {
        /// <summary>
        /// Gets or sets the AttendedAutomationId
        /// </summary>
        public Guid AttendedAutomationId { get; set; }

        /// <summary>
        /// Gets or sets the DisplayName
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the SelectedUsersGroupsMetadata
        /// </summary>
        public List<MetaData> SelectedUsersGroupsMetadata { get; set; }

        /// <summary>
        /// Gets or sets the ConfiguredAssets
        /// </summary>
        public List<AssetMetaData> ConfiguredAssets { get; set; }
    }
}
