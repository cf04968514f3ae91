/*
 * Pairs a VNC password with a relay SAS connection URL string.
 */
namespace BotService.Client.Contracts.Bot
{
    public class BotRelaySenderConnectionDTO
    {
        public string VncPassword { get; set; }
        public string RelaySasConnectionUrl { get; set; }
    }
}
