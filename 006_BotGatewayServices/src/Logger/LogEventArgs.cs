/*
 * Carries one published log message, already formatted, and its type to sink handlers.
 */
using System;

namespace BotGateway.Services.Logger
{
    public class LogEventArgs : EventArgs
    {
        public MessageType Type { get; set; }

        public string Message { get; set; }
    }
}
