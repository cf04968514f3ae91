/*
 * Like UploadAssetRequestDTO, except the asset data travels as a Stream instead of a StreamToken.
 * AssetId is still optional.
 */
using System;
using System.IO;
using BotService.Client.Contracts.AttendedAutomation;

namespace BotService.Client.Contracts.Automation
{
	public class UploadAssetStreamRequestDTO
	{
		public Guid AutomationId { get; set; }
		public AssetType AssetType { get; set; }
		public Stream Stream { get; set; }
		public Guid? AssetId { get; set; }
	}
}
