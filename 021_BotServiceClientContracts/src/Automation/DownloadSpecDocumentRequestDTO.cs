/*
 * Asks for the spec document of the automation with this Guid.
 */
using System;

namespace BotService.Client.Contracts.Automation
{
	public class DownloadSpecDocumentRequestDTO
	{
		public Guid AutomationId { get; set; }
	}
}
