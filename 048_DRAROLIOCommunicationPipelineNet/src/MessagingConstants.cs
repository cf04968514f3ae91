/*
 * Holds the text payloads used for keep-alive pings and acknowledgements.
 */
namespace DRAROLIO.Communication.Pipeline.NetCoreWebSocket
{
    public static class MessagingConstants
    {
        public const string PingMessage = "ping";
        public const string AcknowledgeMessage = "ACK";
    }
}
