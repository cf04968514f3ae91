/*
 * Pairs a FileTransferDTO with the Guid of the bot that receives it.
 */
using System;

namespace BotService.Client.Contracts.Bot
{
	public class SendFileToBotRequest
	{
		public FileTransferDTO FileDTO { get; set; }
		public Guid BotId { get; set; }
	}
}
