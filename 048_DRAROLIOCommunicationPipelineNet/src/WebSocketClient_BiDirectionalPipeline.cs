/*
 * Wraps a WebSocketExtensions client as a bidirectional byte pipeline. ConnectToHostAsync runs
 * Connect under a Polly retry policy. Connect holds _clientLock while it disposes any earlier
 * client, builds a new one through _getClient, connects, and starts the health timer. Binary
 * frames go to the handler set by SetDataReceivedHandler on thread-pool tasks, capped by
 * _handlerSemaphore, and "ping" text frames are answered with "ACK". Both kinds of frame refresh
 * _messageLastRecv, and the timer aborts the client once that value is too old. The close handler
 * clears _isConnected and reports to the caller's disconnect handler.
 */
using DRAROLIO.Communication.Contracts.Authentication;
using DRAROLIO.Communication.Contracts.Pipeline;
using Microsoft.Extensions.Logging;
using Polly;
using System;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using WebSocketExtensions;

namespace DRAROLIO.Communication.Pipeline.NetCoreWebSocket
{
    public class WebSocketClient_BiDirectionalPipeline : IBidirectionalPipelineClient<byte[]>
    {
        private Func<byte[], Guid?, Task> _handler;
        private readonly Guid instanceClientId = Guid.NewGuid();
        public Guid InstanceClientId { get { return instanceClientId; } }

        private IWebSocketPipelineSettings _settings;
        private string _server { get { return _settings.Server + _settings.Path; } }

        private int _maxMessageRecievedHandlers = 20;
        private bool _initialConnectionEstablished = false;

        SemaphoreSlim _clientLock = new SemaphoreSlim(1, 1);
        private WebSocketClient _wsclient;

        private ILogger _logger;
        private IClientAuthenticationValueGetter _authGetter;

        private SemaphoreSlim _handlerSemaphore;
        private System.Timers.Timer _healthTimer;

        private readonly TimeSpan _messageHealthCheck = TimeSpan.FromMinutes(2);
        private readonly TimeSpan _disconnectAfter = TimeSpan.FromMinutes(3);
        private DateTime _messageLastRecv = DateTime.UtcNow;

        public bool _isConnected;

        public WebSocketClient_BiDirectionalPipeline(
            IWebSocketPipelineSettings settings,
            ILogger logger,
            IClientAuthenticationValueGetter authorizationGetter,
            int? maxMessageRecievedHandlers = default(int?))
        {
            _authGetter = authorizationGetter;
            _logger = logger;
            _settings = settings;
            // 20 is a floor on concurrent handlers. On a 4-core machine, passing null gives
            // Max(20, 8) = 20, while passing 32 gives 32.
            _maxMessageRecievedHandlers = Math.Max(_maxMessageRecievedHandlers, maxMessageRecievedHandlers ?? Environment.ProcessorCount * 2);
            _handlerSemaphore = new SemaphoreSlim(_maxMessageRecievedHandlers);

            // The timer repeats every two minutes because AutoReset is set, but it only starts
            // after a successful Connect.
            _healthTimer = new System.Timers.Timer(_messageHealthCheck.TotalMilliseconds);
            _healthTimer.AutoReset = true;
            _healthTimer.Elapsed += _healthTimer_Elapsed;
        }

        private void _healthTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            var elapsedTimeNoMessage = (DateTime.UtcNow - _messageLastRecv);
            // Checks run every two minutes against a three-minute limit, so silence is acted on at
            // the first check past three minutes, which is between three and five minutes after
            // the last frame.
            if (elapsedTimeNoMessage > _disconnectAfter)
            {
                _logger.LogError($"Health check triggering client abort, no messages for {elapsedTimeNoMessage.TotalSeconds}s");
                _healthTimer.Stop();  //  only one try
                // The timer is started again only by a later successful Connect.
                _wsclient.Dispose();
            }
        }

        public Task SendDataAsync(byte[] data, Guid? clientId = null, CancellationToken ct = default(CancellationToken))
        {
            // The flag is false before the first connect, after a failed attempt, and after the
            // close handler runs.
            if (!_isConnected)
            {
                throw new Exception("Web socket is not connected.");
            }

            return _wsclient.SendBytesAsync(data, ct);
        }

        public void SetDataReceivedHandler(Func<byte[], Guid?, Task> handler)
        {
            _handler = handler;
        }

        public Task<bool> ConnectToHostAsync(int numberOfAttempts, Action<DisconnectEventInfo> disconnectHandler)
        {
            //  Ensure the initial connection has not been established (will get set after the connect succeeds
            _initialConnectionEstablished = false;

            // The retry callback closes over this counter and increments it, so each log line
            // numbers the attempt that just failed.
            var connectionAttempt = 1;
            var retryPolicy = Policy
                // Specify which results the policy should handle
                .HandleResult<bool>(false)
                .WaitAndRetryAsync(
                    // Specify the number of retries
                    numberOfAttempts,
                    // Specify the time between retries
                    retryAttempt => TimeSpan.FromSeconds(Math.Min(Math.Pow(2, retryAttempt), 60)),
                    // Specify what to do on retry
                    (resultOfLastAttempt, timeWaited) => {
                        _logger.LogError($"Attempt {connectionAttempt++}/{numberOfAttempts} to connect to host completed in {timeWaited.TotalSeconds} seconds; Waiting longer before next attempt...");
                    }
                );

            // The task yields true on the first successful Connect, or false once every retry has
            // failed.
            return retryPolicy.ExecuteAsync(() => Connect(disconnectHandler));
        }

        private WebSocketClient _getClient(Action<DisconnectEventInfo> disconnectHandler)
        {
            var client = new WebSocketClient((msg, err) => {
                if (err)
                {
                    _logger.LogError(msg);
                }
                else
                {
                    _logger.LogInformation(msg);
                }
            });

            // This runs before each connect, so a fresh authorization value is fetched for every
            // connection, and both cookies are scoped to the configured Path and Host.
            client.ConfigureOptionsBeforeConnect = (o) =>
            {
                //  on connection, grab the current authorization value from the getter
                var authValue = _authGetter.GetAuthorizationCode();
                o.Cookies = new System.Net.CookieContainer();
                o.Cookies.Add(new System.Net.Cookie(_settings.AuthKey, authValue, _settings.Path, _settings.Host));
                o.Cookies.Add(new System.Net.Cookie(_settings.ClientIdKey, _settings.ClientIdentity.ToString(), _settings.Path, _settings.Host));
            };

            client.BinaryHandler = e =>
            {
                _messageLastRecv = DateTime.UtcNow;

                // This blocks the thread that invoked BinaryHandler until a handler slot is free;
                // the matching Release is in the finally block below.
                _handlerSemaphore.Wait();
                Task.Run(async () =>
                {
                    var data = e.Data;
                    try
                    {
                        // The handler receives this instance's InstanceClientId as the sender id.
                        await _handler(data, this.InstanceClientId);
                    }
                    catch (Exception ex)
                    {
                        // The length shows as -1 when Data is null, and the payload is logged as
                        // Base64 for inspection.
                        _logger.LogError($"Handler of WebSocket Data threw exception\n Len {data?.Length ?? -1} \r\n:{ex} BadData: {(data != null ? System.Convert.ToBase64String(data) : "")}");
                    }
                    finally
                    {
                        _handlerSemaphore.Release();
                    }
                });
            };

            client.MessageHandler = e =>
            {
                // Any other text is only logged, and it does not count as activity for the health
                // check.
                if (e.Data != "ping")
                {
                    _logger.LogError($"Received String message non Ping {e.Data}");
                    return;
                }
                _messageLastRecv = DateTime.UtcNow;
                Task.Run(async () =>
                {
                    // The ACK is skipped if the connection closed between receiving the ping and
                    // the task running.
                    if (!_isConnected)
                    {
                        return;
                    }
                    await client.SendStringAsync("ACK");
                });
            };

            client.CloseHandler += a =>
            {
                _logger.LogInformation($"Calling close handler for client '{_settings.ClientIdentity}'...");
                _isConnected = false;
                //  Call the disconnect hander only if the initial connection was established
                if (_initialConnectionEstablished)
                {
                    if (a.CloseStatus.HasValue)
                    {
                        // The close is reported as a status code with its description, else as the
                        // exception text, else as an empty DisconnectEventInfo.
                        disconnectHandler(new DisconnectEventInfo((ushort)a.CloseStatus.Value, a.CloseStatDescription));
                    }
                    else if (a.Exception != null)
                    {
                        disconnectHandler(new DisconnectEventInfo { Reason = a.Exception.ToString() });
                    }
                    else
                    {
                        disconnectHandler(new DisconnectEventInfo());
                    }
                }
            };

            return client;
        }

        private async Task<bool> Connect(Action<DisconnectEventInfo> disconnectHandler)
        {
            // This serializes Connect with other Connect calls and with Dispose, so _wsclient is
            // never replaced and disposed at the same time.
            await _clientLock.WaitAsync();

            _logger.LogInformation($"Initiating connection to server '" + _server + "'...");
            try
            {
                //  Cleanup the old client
                if (_wsclient != null)
                {
                    _logger.LogInformation($"Old client for server '" + _server + "' exists; disposing...");
                    try { _wsclient.Dispose(); } catch (Exception ex)
                    {
                        _logger.LogWarning(ex, "Exception disposing old client");
                    }
                }

                // The new client's close handler captures this call's disconnectHandler.
                _wsclient = _getClient(disconnectHandler); 
                _logger.LogInformation($"Attempting connection to server '" + _server + "'...");
                await _wsclient.ConnectAsync(_server);
                _logger.LogInformation($"Connection to server " + _server + " established.");
                _initialConnectionEstablished = true;
                _isConnected = true;
                // Resetting the timestamp here keeps time spent disconnected from counting toward
                // the three-minute limit.
                _messageLastRecv = DateTime.UtcNow;
                _healthTimer.Start();
                return true;
            }
            catch (Exception ex)
            {
                _initialConnectionEstablished = false;
                _isConnected = false;
                _wsclient?.Dispose();
                _logger.LogError(ex, "Failed to connect to gateway '" + _server + "'. Exception: " + ex.ToString());
            }
            finally
            {
                _clientLock.Release();
            }

            // This is reached only through the catch block, and returning false makes the retry
            // policy try again.
            return false;
        }

        private bool _disposed;

        public void Dispose()
        {
            // Both the services wrapper and the container that built this dispose it; the second
            // call would find the lock already disposed.
            if (_disposed) return;
            _disposed = true;

            // This waits for any in-progress Connect to finish before tearing down the timer, the
            // client and the handler semaphore.
            _clientLock.Wait();

            _healthTimer.Dispose();

            _logger.LogInformation($"Disposing client '{_settings.ClientIdentity}'...");
            _wsclient?.Dispose();
            _handlerSemaphore?.Dispose();

            _clientLock.Release();
            // Other members still use _clientLock, so it is disposed last, after everything it
            // guards has been torn down.
            _clientLock.Dispose();
        }
    }
}
