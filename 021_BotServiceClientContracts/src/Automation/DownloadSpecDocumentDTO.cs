/*
 * Spec document download result: the original file name plus a StreamToken for its contents.
 */
namespace BotService.Client.Contracts.Automation
{
	public class DownloadSpecDocumentDTO
	{
		public string OriginalFileName { get; set; }
		public StreamToken StreamToken { get; set; }
	}
}
