/*
 * Stream counterpart of DownloadAssetResponseDTO, which gives the asset data as a Stream.
 */
using System.IO;

namespace BotService.Client.Contracts.Automation
{
	public class DownloadAssetStreamResponseDTO
	{
		public Stream Stream { get; set; }
	}
}
