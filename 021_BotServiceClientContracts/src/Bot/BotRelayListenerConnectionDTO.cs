/*
 * Groups three strings: a namespace, a relay name and a listener key.
 */
namespace BotService.Client.Contracts.Bot
{
    public class BotRelayListenerConnectionDTO
    {
        public string Namespace { get; set; }
        public string RelayName { get; set; }
        public string ListenerKey { get; set; }
    }
}
