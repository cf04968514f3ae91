/*
 * Stream form of UploadSpecDocumentRequestDTO: the same automation Guid and file name, with the
 * content as a Stream.
 */
using System;
using System.IO;

namespace BotService.Client.Contracts.Automation
{
	public class UploadSpecStreamRequestDTO
	{
		public Guid AutomationId { get; set; }
		public string OriginalFileName { get; set; }
		public Stream Stream { get; set; }
	}
}
