/*
 * Names one asset to download by its automation's Guid, its AssetType and its own Guid.
 */
using System;
using BotService.Client.Contracts.AttendedAutomation;

namespace BotService.Client.Contracts.Automation
{
	public class DownloadAssetRequestDTO
	{
		public Guid AutomationId { get; set; }
		public AssetType AssetType { get; set; }
		public Guid AssetId { get; set; }
	}
}
