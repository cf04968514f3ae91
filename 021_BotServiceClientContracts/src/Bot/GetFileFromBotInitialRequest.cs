/*
 * Starts fetching a file from a bot, naming only the bot's Guid.
 */
using System;
namespace BotService.Client.Contracts.Bot {

	public class GetFileFromBotInitialRequest {

		public Guid BotId {
			get; set;
		}
	}

}
