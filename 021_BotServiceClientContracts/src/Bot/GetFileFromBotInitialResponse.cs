/*
 * Holds a dialog-open flag and the Guid assigned to a file transfer.
 */
using System;

namespace BotService.Client.Contracts.Bot
{
    public class GetFileFromBotInitialResponse
    {
        public bool IsDialogOpen { get; set; }
        public Guid TransferId { get; set; }
    }
}
