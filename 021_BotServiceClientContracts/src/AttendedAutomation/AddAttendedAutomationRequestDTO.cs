/*
 * Request body for creating an attended automation: a display name plus the selected user or group
 * metadata entries, with no Guid yet.
 */
using System.Collections.Generic;

namespace BotService.Client.Contracts.AttendedAutomation
{
	public class AddAttendedAutomationRequestDTO
	{
		public string DisplayName { get; set; }
		public List<MetaDataDTO> SelectedUsersGroupsMetadata { get; set; }
	}
}
