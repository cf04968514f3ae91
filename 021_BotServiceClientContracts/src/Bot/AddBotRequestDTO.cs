/*
 * Plain data holder pairing a display name with a host string.
 */
namespace BotService.Client.Contracts.Bot
{
    public class AddBotRequestDTO
    {
        public string DisplayName { get; set; }
        public string Host { get; set; }
    }
}
