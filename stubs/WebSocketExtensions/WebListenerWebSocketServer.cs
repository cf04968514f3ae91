// Stand-in for WebSocketExtensions' WebListenerWebSocketServer (http.sys based, Windows only): a
// websocket server on a TcpListener bound to 127.0.0.1, with the RFC 6455 upgrade written here and
// the framing done by the served WebSocketProtocol package.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Net.Http.Server;

namespace WebSocketExtensions
{
    public class WebListenerWebSocketServer : IDisposable
    {
        private class Connection
        {
            public WebSocket Socket;
            public TcpClient Tcp;
            public SemaphoreSlim SendLock = new SemaphoreSlim(1, 1);
        }

        private readonly Action<string, bool> _log;
        private readonly long _maxReadSize;
        private readonly Dictionary<string, Func<WebListenerWebSocketServerBehavior>> _routes = new Dictionary<string, Func<WebListenerWebSocketServerBehavior>>();
        private readonly ConcurrentDictionary<Guid, Connection> _connections = new ConcurrentDictionary<Guid, Connection>();
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        private TcpListener _listener;

        public WebListenerWebSocketServer(Action<string, bool> logger, long maxReadSize, bool enableCompression = false)
        {
            _log = logger;
            _maxReadSize = maxReadSize;
        }

        /// <summary>
        /// Requests whose path equals route exactly get a new behavior from the builder.
        /// </summary>
        public void AddRouteBehavior<TBehavior>(string route, Func<TBehavior> behaviorBuilder) where TBehavior : WebListenerWebSocketServerBehavior
        {
            _routes[route] = () => behaviorBuilder();
        }

        /// <summary>
        /// Listens on the prefix's port (for example http://+:8080/) and returns once listening.
        /// </summary>
        public Task StartAsync(string listenerPrefix, CancellationToken ct)
        {
            var port = new Uri(listenerPrefix.Replace("://+", "://localhost").Replace("://*", "://localhost")).Port;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Task.Run(_acceptLoop);
            return Task.CompletedTask;
        }

        private async Task _acceptLoop()
        {
            while (!_cts.IsCancellationRequested)
            {
                TcpClient tcp;
                try
                {
                    tcp = await _listener.AcceptTcpClientAsync().ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    if (!_cts.IsCancellationRequested) _log($"Accept failed: {e}", true);
                    return;
                }
                var _ = Task.Run(() => _handleConnection(tcp));
            }
        }

        private async Task _handleConnection(TcpClient tcp)
        {
            var stream = tcp.GetStream();
            WebListenerWebSocketServerBehavior behavior;
            RequestContext context;
            string key;
            try
            {
                var head = await _readRequestHead(stream).ConfigureAwait(false);
                var lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
                var path = lines[0].Split(' ')[1];
                var headers = new HeaderCollection();
                foreach (var line in lines.Skip(1).Where(l => l.Contains(":")))
                {
                    var colon = line.IndexOf(':');
                    headers.Add(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
                }
                key = headers["Sec-WebSocket-Key"];
                if (!_routes.TryGetValue(path, out var builder) || key == null)
                {
                    await _writeStatus(stream, 404, "Not Found").ConfigureAwait(false);
                    tcp.Close();
                    return;
                }
                behavior = builder();
                context = new RequestContext(new Request(path, headers));
                int status = 400;
                string description = "Bad Request";
                if (!behavior.OnValidateContext(context, ref status, ref description))
                {
                    await _writeStatus(stream, status, description).ConfigureAwait(false);
                    tcp.Close();
                    return;
                }
            }
            catch (Exception e)
            {
                _log($"Upgrade request failed: {e.Message}", true);
                tcp.Close();
                return;
            }

            string accept;
            using (var sha1 = SHA1.Create())
            {
                accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            }
            var response = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
            await stream.WriteAsync(response, 0, response.Length).ConfigureAwait(false);

            var id = Guid.NewGuid();
            var connection = new Connection { Socket = WebSocketProtocol.CreateFromStream(stream, true, null, Timeout.InfiniteTimeSpan), Tcp = tcp };
            _connections[id] = connection;
            await _receiveLoop(id, connection, behavior, context).ConfigureAwait(false);
        }

        private async Task _receiveLoop(Guid id, Connection connection, WebListenerWebSocketServerBehavior behavior, RequestContext context)
        {
            WebSocketCloseStatus? closeStatus = null;
            string closeDescription = null;
            var buffer = new byte[64 * 1024];
            var message = new MemoryStream();
            try
            {
                behavior.OnConnectionEstablished(id, context);
                while (true)
                {
                    var result = await connection.Socket.ReceiveAsync(new ArraySegment<byte>(buffer), _cts.Token).ConfigureAwait(false);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        closeStatus = result.CloseStatus;
                        closeDescription = result.CloseStatusDescription;
                        // Answers a close the client started; one this server started is already done.
                        if (connection.Socket.State == WebSocketState.CloseReceived)
                            await connection.Socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).ConfigureAwait(false);
                        break;
                    }
                    message.Write(buffer, 0, result.Count);
                    if (message.Length > _maxReadSize)
                    {
                        closeStatus = WebSocketCloseStatus.MessageTooBig;
                        closeDescription = "Message too big";
                        await connection.Socket.CloseOutputAsync(closeStatus.Value, closeDescription, CancellationToken.None).ConfigureAwait(false);
                        break;
                    }
                    if (!result.EndOfMessage) continue;
                    var data = message.ToArray();
                    message.SetLength(0);
                    if (result.MessageType == WebSocketMessageType.Binary)
                        behavior.OnBinaryMessage(new BinaryMessageReceivedEventArgs(data, id));
                    else
                        behavior.OnStringMessage(new StringMessageReceivedEventArgs(Encoding.UTF8.GetString(data), id));
                }
            }
            catch (Exception e)
            {
                if (!_cts.IsCancellationRequested) behavior.OnError(new ErrorEventArgs(e));
            }
            finally
            {
                // Removed before OnClose, so the behavior sees the remaining connections only.
                _connections.TryRemove(id, out _);
                connection.Socket.Dispose();
                connection.Tcp.Close();
                behavior.OnClose(new WebSocketClosedEventArgs(id, closeStatus, closeDescription));
            }
        }

        private static async Task<string> _readRequestHead(Stream stream)
        {
            // Byte by byte, so nothing after the blank line is taken from the websocket stream.
            var head = new StringBuilder();
            var one = new byte[1];
            while (head.Length < 4 || head.ToString(head.Length - 4, 4) != "\r\n\r\n")
            {
                if (await stream.ReadAsync(one, 0, 1).ConfigureAwait(false) == 0 || head.Length > 16 * 1024)
                    throw new IOException("Connection closed before the request headers ended");
                head.Append((char)one[0]);
            }
            return head.ToString();
        }

        private static Task _writeStatus(Stream stream, int status, string description)
        {
            var bytes = Encoding.ASCII.GetBytes($"HTTP/1.1 {status} {description}\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
            return stream.WriteAsync(bytes, 0, bytes.Length);
        }

        public IList<Guid> GetActiveConnectionIds()
        {
            return _connections.Keys.ToList();
        }

        public Task SendBytesAsync(Guid connectionId, byte[] data, CancellationToken ct = default(CancellationToken))
        {
            return _send(connectionId, data, WebSocketMessageType.Binary, ct);
        }

        public Task SendStringAsync(Guid connectionId, string data, CancellationToken ct = default(CancellationToken))
        {
            return _send(connectionId, Encoding.UTF8.GetBytes(data), WebSocketMessageType.Text, ct);
        }

        private async Task _send(Guid connectionId, byte[] data, WebSocketMessageType type, CancellationToken ct)
        {
            if (!_connections.TryGetValue(connectionId, out var connection))
                throw new InvalidOperationException($"Connection {connectionId} is not active");
            // A websocket takes one send at a time.
            await connection.SendLock.WaitAsync(ct).ConfigureAwait(false);
            try
            {
                await connection.Socket.SendAsync(new ArraySegment<byte>(data), type, true, ct).ConfigureAwait(false);
            }
            finally
            {
                connection.SendLock.Release();
            }
        }

        public void AbortConnection(Guid connectionId)
        {
            if (_connections.TryGetValue(connectionId, out var connection))
            {
                connection.Socket.Abort();
                connection.Tcp.Close();
            }
        }

        /// <summary>
        /// Sends a close with the given status; the connection ends when the client answers it.
        /// </summary>
        public Task DisconnectConnection(Guid connectionId, string description, WebSocketCloseStatus status = WebSocketCloseStatus.NormalClosure)
        {
            if (!_connections.TryGetValue(connectionId, out var connection))
                return Task.CompletedTask;
            return connection.Socket.CloseOutputAsync(status, description, CancellationToken.None);
        }

        public void Dispose()
        {
            _cts.Cancel();
            _listener?.Stop();
            foreach (var id in _connections.Keys.ToList())
            {
                AbortConnection(id);
            }
        }
    }
}
