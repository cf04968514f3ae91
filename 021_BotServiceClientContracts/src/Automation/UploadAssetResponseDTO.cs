/*
 * Upload result: the asset's Guid and hash string, the same pair that AssetMetadataDTO stores.
 */
using System;

namespace BotService.Client.Contracts.Automation
{
	public class UploadAssetResponseDTO
	{
		public Guid AssetId { get; set; }
		public string AssetHash { get; set; }
	}
}
