/*
 * Has the same members as AutomationDTO: AutomationId picks the automation to update, and the
 * other fields carry its new state, including bots, jobstamp template, priority and configured
 * assets.
 */
using System;
using System.Collections.Generic;
using BotService.Client.Contracts.AttendedAutomation;

namespace BotService.Client.Contracts.Automation
{
	public class UpdateAutomationRequestDTO
	{
		public Guid AutomationId { get; set; }
		public string DisplayName { get; set; }
		public List<Guid> BotIds { get; set; }
		public List<FolderTokenDTO> JobstampTemplate { get; set; }
		public int Priority { get; set; }
		public bool IsSpecConfigured { get; set; }
		public List<AssetMetadataDTO> ConfiguredAssets { get; set; }
	}
}
