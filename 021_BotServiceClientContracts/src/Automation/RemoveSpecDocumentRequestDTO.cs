/*
 * Asks to remove the spec document of the automation with this Guid.
 */
using System;

namespace BotService.Client.Contracts.Automation
{
	public class RemoveSpecDocumentRequestDTO
	{
		public Guid AutomationId { get; set; }
	}
}
