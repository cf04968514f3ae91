/*
 * Holds a single table SAS URL string as its only property.
 */
namespace BotService.Client.Contracts.Bot
{
    public class BotTableSasUrlDTO
    {

        public string BotTableSasUrl { get; set; }

    }
}
