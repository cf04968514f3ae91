/*
 * Answers an asset download with a StreamToken instead of the stream itself.
 */
namespace BotService.Client.Contracts.Automation
{
	public class DownloadAssetResponseDTO
	{
		public StreamToken StreamToken { get; set; }
	}
}
