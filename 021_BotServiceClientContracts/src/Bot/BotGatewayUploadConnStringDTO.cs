/*
 * Holds one connection string as its only property.
 */
namespace BotService.Client.Contracts.Bot
{
    public class BotGatewayUploadConnStringDTO
    {
        public string UploadOnlyConnectionString { get; set; }
    }
}
