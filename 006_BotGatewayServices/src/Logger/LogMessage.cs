/*
 * Pairs one message's text with its MessageType.
 */
namespace BotGateway.Services.Logger
{
    class LogMessage
    {
        public MessageType Type 
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }
    }
}
