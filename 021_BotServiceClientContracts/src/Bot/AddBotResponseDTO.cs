/*
 * Plain data holder returning a string value named Ticket and a Guid bot identifier.
 */
using System;

namespace BotService.Client.Contracts.Bot
{
    public class AddBotResponseDTO
    {

        public string Ticket { get; set; }
        public Guid BotId { get; set; }
    }
}
