/*
 * Describes one stored asset by its Guid, file name, hash string and AssetType.
 */
using System;

namespace BotService.Client.Contracts.AttendedAutomation
{
	public class AssetMetadataDTO
	{
		public Guid AssetId { get; set; }
		public string FileName { get; set; }
		public string AssetHash { get; set; }
		public AssetType AssetType { get; set; }
	}
}
