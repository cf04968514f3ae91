/*
 * Stream counterpart of SendFileToBotRequest: a StreamTransferDTO plus the Guid of the target bot.
 */
using System;

namespace BotService.Client.Contracts.Bot
{
	public class SendStreamToBotRequest
	{
		public StreamTransferDTO StreamDTO { get; set; }
		public Guid BotId { get; set; }
	}
}
