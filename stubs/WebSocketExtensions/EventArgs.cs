// Stand-in for WebSocketExtensions' event argument types: what a server behavior or a client
// handler receives for a message or a close.
using System;
using System.Net.WebSockets;

namespace WebSocketExtensions
{
    public class BinaryMessageReceivedEventArgs
    {
        public BinaryMessageReceivedEventArgs(byte[] data, Guid connectionId)
        {
            Data = data;
            ConnectionId = connectionId;
        }

        public byte[] Data { get; }
        public Guid ConnectionId { get; }
    }

    public class StringMessageReceivedEventArgs
    {
        public StringMessageReceivedEventArgs(string data, Guid connectionId)
        {
            Data = data;
            ConnectionId = connectionId;
        }

        public string Data { get; }
        public Guid ConnectionId { get; }
    }

    public class WebSocketClosedEventArgs
    {
        public WebSocketClosedEventArgs(Guid connectionId, WebSocketCloseStatus? closeStatus, string closeStatDescription)
        {
            ConnectionId = connectionId;
            CloseStatus = closeStatus;
            CloseStatDescription = closeStatDescription;
        }

        public Guid ConnectionId { get; }
        public WebSocketCloseStatus? CloseStatus { get; }
        public string CloseStatDescription { get; }
    }

    /// <summary>
    /// How a client's connection ended: the close the server sent, or the error that broke it.
    /// </summary>
    public class WebSocketReceivedResultEventArgs
    {
        public WebSocketCloseStatus? CloseStatus { get; set; }
        public string CloseStatDescription { get; set; }
        public Exception Exception { get; set; }
    }
}
