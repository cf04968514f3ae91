/*
 * Automation as returned to clients: the creation fields plus its Guid and the configured assets.
 * The assets reuse AssetMetadataDTO from the attended automation namespace.
 */
using System;
using System.Collections.Generic;
using BotService.Client.Contracts.AttendedAutomation;

namespace BotService.Client.Contracts.Automation
{
	public class AutomationDTO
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
