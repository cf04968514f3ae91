// Stand-in for WebSocketExtensions' WebSocketClient: a ClientWebSocket with a receive loop that
// hands each message to BinaryHandler or MessageHandler, and tells CloseHandler once how the
// connection ended (a close from the server, an error, or Dispose).
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace WebSocketExtensions
{
    public class WebSocketClient : IDisposable
    {
        private readonly Action<string, bool> _log;
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);
        private ClientWebSocket _client;
        private int _closed = 1;

        public WebSocketClient(Action<string, bool> logger)
        {
            _log = logger;
        }

        public Action<ClientWebSocketOptions> ConfigureOptionsBeforeConnect { get; set; }
        public Action<BinaryMessageReceivedEventArgs> BinaryHandler { get; set; }
        public Action<StringMessageReceivedEventArgs> MessageHandler { get; set; }
        public Action<WebSocketReceivedResultEventArgs> CloseHandler { get; set; }

        public async Task ConnectAsync(string url, CancellationToken ct = default(CancellationToken))
        {
            _client = new ClientWebSocket();
            ConfigureOptionsBeforeConnect?.Invoke(_client.Options);
            await _client.ConnectAsync(new Uri(url), ct).ConfigureAwait(false);
            _closed = 0;
            var _ = Task.Run(_receiveLoop);
        }

        private async Task _receiveLoop()
        {
            var buffer = new byte[64 * 1024];
            var message = new MemoryStream();
            try
            {
                while (true)
                {
                    var result = await _client.ReceiveAsync(new ArraySegment<byte>(buffer), _cts.Token).ConfigureAwait(false);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        if (_client.State == WebSocketState.CloseReceived)
                            await _client.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).ConfigureAwait(false);
                        _fireClose(new WebSocketReceivedResultEventArgs { CloseStatus = result.CloseStatus, CloseStatDescription = result.CloseStatusDescription });
                        return;
                    }
                    message.Write(buffer, 0, result.Count);
                    if (!result.EndOfMessage) continue;
                    var data = message.ToArray();
                    message.SetLength(0);
                    if (result.MessageType == WebSocketMessageType.Binary)
                        BinaryHandler?.Invoke(new BinaryMessageReceivedEventArgs(data, Guid.Empty));
                    else
                        MessageHandler?.Invoke(new StringMessageReceivedEventArgs(Encoding.UTF8.GetString(data), Guid.Empty));
                }
            }
            catch (Exception e)
            {
                _fireClose(new WebSocketReceivedResultEventArgs { Exception = e });
            }
        }

        private void _fireClose(WebSocketReceivedResultEventArgs args)
        {
            if (Interlocked.Exchange(ref _closed, 1) == 0)
            {
                _log("WebSocket client connection closed: " + (args.CloseStatus?.ToString() ?? args.Exception?.Message ?? "disposed"), args.Exception != null);
                CloseHandler?.Invoke(args);
            }
        }

        public Task SendBytesAsync(byte[] data, CancellationToken ct = default(CancellationToken))
        {
            return _send(data, WebSocketMessageType.Binary, ct);
        }

        public Task SendStringAsync(string data, CancellationToken ct = default(CancellationToken))
        {
            return _send(Encoding.UTF8.GetBytes(data), WebSocketMessageType.Text, ct);
        }

        private async Task _send(byte[] data, WebSocketMessageType type, CancellationToken ct)
        {
            // A websocket takes one send at a time.
            await _sendLock.WaitAsync(ct).ConfigureAwait(false);
            try
            {
                await _client.SendAsync(new ArraySegment<byte>(data), type, true, ct).ConfigureAwait(false);
            }
            finally
            {
                _sendLock.Release();
            }
        }

        /// <summary>
        /// An open connection is reported closed before this returns, so a close seen later by
        /// the receive loop can no longer reach CloseHandler.
        /// </summary>
        public void Dispose()
        {
            var wasOpen = Interlocked.Exchange(ref _closed, 1) == 0;
            _cts.Cancel();
            _client?.Abort();
            _client?.Dispose();
            if (wasOpen)
            {
                _log("WebSocket client disposed", false);
                CloseHandler?.Invoke(new WebSocketReceivedResultEventArgs());
            }
        }
    }
}
