/*
 * Pairs a file name with the StreamToken that identifies its registered stream.
 */
using BotService.Client.Contracts;

namespace BotService.Client.Contracts.Bot
{
    public class FileTransferDTO 
    {
        public string FileName { get; set; }
        public StreamToken StreamToken { get; set; }

    }
}
