/*
 * Declares the settings a WebSocket pipeline host reads: the route path, port, and the cookie
 * names that carry the client id and the auth token.
 */
using System;

namespace DRAROLIO.Communication.Pipeline.NetCoreWebSocket
{
    public interface IWebSocketPipelineSettings
    {
        string Path { get; set; }
        string Server { get; }
        string Host { get; set; }
        string Scheme { get; set; }
        Guid? ClientIdentity { get; set; }
        string ClientIdKey { get; set; }
        string AuthKey { get; set; }
        int Port { get; set; }
    }
}
