/*
 * Uploads an asset of the given AssetType to an automation, passing the data as a StreamToken.
 * AssetId is nullable, so a request may leave it out.
 */
using System;
using BotService.Client.Contracts.AttendedAutomation;

namespace BotService.Client.Contracts.Automation
{
	public class UploadAssetRequestDTO
	{
		public Guid AutomationId { get; set; }
		public AssetType AssetType { get; set; }
		public StreamToken StreamToken { get; set; }
		public Guid? AssetId { get; set; }
	}
}
