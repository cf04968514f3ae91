/*
 * Identifies a file transfer by pairing a bot Guid with a transfer Guid.
 */
using System;

namespace BotService.Client.Contracts.Bot
{
    public class GetFileFromBotRequest
    {
        public Guid BotId { get; set; } 
        public Guid TransferId { get; set; }
    }
}
