/*
 * Holds a bot's processing status together with an optional current run Guid.
 */
using System;

namespace BotService.Client.Contracts.Bot
{
    public class BotStatusDTO
    {
        public Guid? CurrentRunId { get; set; }
        public BotProcessingStatus ProcessingStatus { get; set; }
    }
}
