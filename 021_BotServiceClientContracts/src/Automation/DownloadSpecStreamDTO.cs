/*
 * Like DownloadSpecDocumentDTO, but the document comes as a Stream instead of a token.
 */
using System.IO;

namespace BotService.Client.Contracts.Automation
{
	public class DownloadSpecStreamDTO
	{
		public string OriginalFileName { get; set; }
		public Stream Stream { get; set; }
	}
}
