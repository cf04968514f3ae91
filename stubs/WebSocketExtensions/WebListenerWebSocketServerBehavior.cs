// Stand-in for WebSocketExtensions' server behavior: one instance per connection, told of the
// upgrade request, each message, errors and the close.
using System;
using System.IO;
using Microsoft.Net.Http.Server;

namespace WebSocketExtensions
{
    public class WebListenerWebSocketServerBehavior
    {
        /// <summary>
        /// Return false to refuse the upgrade with the given HTTP status and description.
        /// </summary>
        public virtual bool OnValidateContext(RequestContext context, ref int errStatusCode, ref string statusDescription)
        {
            return true;
        }

        public virtual void OnConnectionEstablished(Guid connectionId, RequestContext context) { }
        public virtual void OnBinaryMessage(BinaryMessageReceivedEventArgs e) { }
        public virtual void OnStringMessage(StringMessageReceivedEventArgs e) { }
        public virtual void OnClose(WebSocketClosedEventArgs e) { }
        public virtual void OnError(ErrorEventArgs e) { }
    }
}
