/*
 * Has the same members as AttendedAutomationDTO: the Guid picks the automation to update, and the
 * other members carry its new name, users and groups, and assets.
 */
using System;
using System.Collections.Generic;

namespace BotService.Client.Contracts.AttendedAutomation
{
	public class UpdateAttendedAutomationRequestDTO
	{
		public Guid AttendedAutomationId { get; set; }
		public string DisplayName { get; set; }
		public List<MetaDataDTO> SelectedUsersGroupsMetadata { get; set; }
		public List<AssetMetadataDTO> ConfiguredAssets { get; set; }
	}
}
