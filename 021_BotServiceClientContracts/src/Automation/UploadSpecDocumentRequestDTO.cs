/*
 * Uploads a spec document for an automation: its original file name plus a StreamToken for the
 * content.
 */
using System;

namespace BotService.Client.Contracts.Automation
{
	public class UploadSpecDocumentRequestDTO
	{
		public Guid AutomationId { get; set; }
		public string OriginalFileName { get; set; }
		public StreamToken StreamToken { get; set; }
	}
}
