/*
 * Bot update keyed by BotId. LastConnected and MaintenanceMode are nullable, so a request can
 * leave them unset, and the string members can be null as well.
 */
using System;

namespace BotService.Client.Contracts.Bot
{
	public class UpdateBotRequestDTO
	{
		public Guid BotId { get; set; }
		public string DisplayName { get; set; }
		public string MachineName { get; set; }
		public string ClientVersion { get; set; }
		public DateTime? LastConnected { get; set; }
		public bool? MaintenanceMode { get; set; }
		public string VncPassword { get; set; }
	}
}
