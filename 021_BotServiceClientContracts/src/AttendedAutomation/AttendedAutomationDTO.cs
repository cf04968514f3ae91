/*
 * Full attended automation record: its Guid and display name, the selected user or group metadata
 * entries, and the assets configured for it.
 */
using System;
using System.Collections.Generic;

namespace BotService.Client.Contracts.AttendedAutomation
{
	public class AttendedAutomationDTO
	{
		public Guid AttendedAutomationId { get; set; }
		public string DisplayName { get; set; }
		public List<MetaDataDTO> SelectedUsersGroupsMetadata { get; set; }
		public List<AssetMetadataDTO> ConfiguredAssets { get; set; }
	}
}
