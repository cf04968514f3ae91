/*
 * Request for creating an automation: a name, the Guids of its bots, jobstamp folder tokens, an
 * integer priority and a spec flag; configured assets are not part of it.
 */
using System;
using System.Collections.Generic;

namespace BotService.Client.Contracts.Automation
{
	public class AddAutomationRequestDTO
	{
		public string DisplayName { get; set; }
		public List<Guid> BotIds { get; set; }
		public List<FolderTokenDTO> JobstampTemplate { get; set; }
		public int Priority { get; set; }
		public bool IsSpecConfigured { get; set; }
	}
}
