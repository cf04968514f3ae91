/*
 * Hosts a WebSocket server that links each server connection to a client id taken from a cookie,
 * and lets callers send bytes to one client or to all of them. BeginHostingAsync starts the
 * listener and registers a behavior factory. The behaviors check the auth cookie, keep the shared
 * connection-to-client map current, and pass incoming binary messages to the data handler.
 * Outgoing data goes through a lazily created ProcessDataQueue for each connection. A timer every
 * 25 seconds pings idle connections and aborts any connection silent for over 4 minutes. The
 * clients-changed callback also prunes queues and last-received times for connections that are
 * gone.
 */
using Microsoft.Net.Http.Server;
using DRAROLIO.Communication.Contracts.Authentication;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using WebSocketExtensions;
using Microsoft.Extensions.Logging;
using System.Timers;
using DRAROLIO.Communication.Contracts.Pipeline;
using Timer = System.Timers.Timer;

namespace DRAROLIO.Communication.Pipeline.NetCoreWebSocket
{
    public class WebSocketHost_BiDirectionalPipeline : IBidirectionalPipelineHost<byte[]>
    {
        private IWebSocketPipelineSettings _settings;
        private IHostAuthenticator _authValidator;
        private ILogger _logger;

        /// <summary>
        /// Used only when _wsServer is assigned after a successful start.
        /// </summary>
        private object lockServerObj = new object();
        private WebListenerWebSocketServer _wsServer;
        /// <summary>
        /// These two handler fields are read each time the behavior factory runs, so handlers set
        /// later reach only behaviors created afterwards.
        /// </summary>
        private Func<byte[], Guid?, Task> _handler;
        private Action _clientsChangedHandler;
        /// <summary>
        /// Maps a server connection id to the client id string parsed from its cookie; the host and
        /// every behavior instance share this one dictionary.
        /// </summary>
        private ConcurrentDictionary<Guid, string> _clientConnectionIds = 
            new ConcurrentDictionary<Guid, string>();
        /// <summary>
        /// Keyed by connection id; entries are added on first send and removed by
        /// _reconcileClientSendQueues once the connection is no longer active.
        /// </summary>
        private ConcurrentDictionary<Guid, ProcessDataQueue<byte[]>> _sendQueues;
        private readonly TimeSpan _pingIntervalTimeSpan = TimeSpan.FromSeconds(25.0);
        /// <summary>
        /// A connection whose last message is older than this is aborted by the health timer;
        /// between 25 seconds and this limit it is only pinged.
        /// </summary>
        private readonly TimeSpan _timeoutIntervalTimeSpan = TimeSpan.FromMinutes(4.0);
        private Timer _healthTimer;
        /// <summary>
        /// UTC time of the last message seen per connection id, written by the behaviors through
        /// _updateLastReceived and read by the health timer.
        /// </summary>
        private ConcurrentDictionary<Guid, DateTime> _clientsLastReceived = new ConcurrentDictionary<Guid, DateTime>();
       
        public WebSocketHost_BiDirectionalPipeline(IWebSocketPipelineSettings settings, IHostAuthenticator authValueValidator, ILogger logger)
        {
            _settings = settings;
            _authValidator = authValueValidator;
            _logger = logger;

            _sendQueues = new ConcurrentDictionary<Guid, ProcessDataQueue<byte[]>>();
        }

        /// <summary>
        /// Force-aborts every connection the server currently reports as active; the server itself
        /// keeps running.
        /// </summary>
        public void Abort()
        {
            foreach (var connectionId in _wsServer.GetActiveConnectionIds())
            {
                _wsServer.AbortConnection(connectionId);
            }
        }

        /// <summary>
        /// Creates and starts the server, then arms the health timer. Only after both succeed is
        /// the server published to _wsServer, which is what IsHosting checks.
        /// </summary>
        public async Task BeginHostingAsync()
        {
            WebListenerWebSocketServer server = null;

            try
            {
                //Logging method
                Action<string, bool> loggingMethod = (string msg, bool err) =>
                {
                    if (err)
                    {
                        _logger.LogError(msg);
                    }
                    else
                    {
                        _logger.LogInformation(msg);
                    }
                };

                //Create the web socket service
                server = new WebListenerWebSocketServer(
                        loggingMethod, //logging method
                    400000000,  //max read size
                    enableCompression: false);  //compression enablement

                //For now, we have just one behavior across the entire host. May adjust that such that each
                //distinct url route (e.g., /myroute/{someid}) spawns a separate WebSocketHost with a separate
                //settings and behavior applied. We'd have to make modifications to the behavior class for that.
                Func<MessagePassingWSServerBehavior> behaviorDelegate = () => new MessagePassingWSServerBehavior(_clientConnectionIds, maxConcurrentHandlers: 20)
                {
                    Settings = _settings,
                    AuthValueValidator = _authValidator,
                    Logger = _logger,
                    Handler = _handler,
                    ClientsChangedHandler = _clientsChangedHandler,
                    MessageReceivedHandler = _updateLastReceived
                };
                
                //Add specification and application logic for how to handle the sockets
                server.AddRouteBehavior(_settings.Path, behaviorDelegate);

                //Start the server.
                
                var serverStart = String.Format("http://+:{0}/", _settings.Port);
                
                await server.StartAsync(serverStart, CancellationToken.None);
                //Start a health timer

                _healthTimer = new Timer(_pingIntervalTimeSpan.TotalMilliseconds);
                // The timer fires every 25 seconds, as a repeating System.Timers.Timer by default.
                _healthTimer.Elapsed += _healthTimer_Elapsed;
                _healthTimer.Start();
            }
            catch (Exception ex)
            {
                //log
                _logger.LogWarning("An exception occurred when attempting to start the web socket server: " + ex.ToString());

                //clean up
                server?.Dispose();
                // Both resources are disposed on failure so a failed start leaves no listener or
                // timer behind before the exception is rethrown.
                _healthTimer?.Dispose();

                //rethrow
                throw;
            }

            // Reached only if start succeeded, so IsHosting stays false after a failed start.
            lock (lockServerObj)
            {
                _wsServer = server;
            }

            //log/publish we are hosting....
            _logger.LogInformation("Hosting from " + _settings.Server);
        }

        /// <summary>
        /// Runs on a timer thread for each active connection. A connection silent for over 4
        /// minutes is aborted, and one silent for over 25 seconds is pinged. For example, a last
        /// message 30 seconds ago gets a ping, while one 5 minutes ago triggers an abort.
        /// </summary>
        private void _healthTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            var connectionIds = _wsServer.GetActiveConnectionIds();

            foreach (var connectionId in connectionIds)
            {
                // An entry is missing for a connection never seen by the timer or a message, or
                // for one just aborted. It is treated as fresh: it gets stamped now and pinged.
                if (_clientsLastReceived.TryGetValue(connectionId, out DateTime lastReceived))
                {
                    var delta = DateTime.UtcNow - lastReceived;
                    if (delta > _timeoutIntervalTimeSpan)
                    {
                        //kill connection
                        string clientId = string.Empty;
                        _clientConnectionIds.TryGetValue(connectionId, out clientId);
                        _logger.LogWarning($"Health check triggering abort connection ClientId:{clientId} ConnectionId:{connectionId}.");
                        // The entry is removed before aborting so it does not count toward later
                        // timeout checks.
                        _clientsLastReceived.TryRemove(connectionId, out DateTime x);
                        _wsServer.AbortConnection(connectionId);
                    }
                    else if (delta > _pingIntervalTimeSpan)
                    {
                        //send ping
                        _pingAsync(connectionId);
                    }
                }
                else
                {
                    _updateLastReceived(connectionId);
                    _pingAsync(connectionId);
                }
            }
        }

        /// <summary>
        /// Stores the current UTC time for the connection, inserting or overwriting.
        /// </summary>
        private void _updateLastReceived(Guid connectionId)
        {
            //update last received
            _clientsLastReceived.AddOrUpdate(connectionId, DateTime.UtcNow, (key, oldValue) => DateTime.UtcNow);
        }

        /// <summary>
        /// True once BeginHostingAsync has completed successfully.
        /// </summary>
        public bool IsHosting()
        {
            if (_wsServer == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The query is lazy, so it reads active connections and the id map when enumerated, not
        /// when returned. Connections without a mapped client id are skipped, and the stored
        /// strings came from Guid.ToString, so Guid.Parse reads them back.
        /// </summary>
        public IEnumerable<Guid> GetActiveClientIds()
        {
            var clientIds = _wsServer.GetActiveConnectionIds()
                .Select((connectionId) =>
                {
                    if (!_clientConnectionIds.TryGetValue(connectionId, out string clientId))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return clientId;
                    }
                })
                .Where(v => !string.IsNullOrWhiteSpace(v))
                .Select(Guid.Parse);

            return clientIds;
        }

        /// <summary>
        /// Wraps the caller's callback into the parameterless action the behaviors invoke on close
        /// and after validation. It passes the current client ids, then prunes state for
        /// connections that are gone.
        /// </summary>
        public void SetClientsChangedHandler(Action<IList<Guid>> clientsChanged)
        {
            _clientsChangedHandler = new Action(() =>
            {
                var connectionIds = _wsServer.GetActiveConnectionIds();
                var clientIds = connectionIds.Select((k) =>
                {
                    if (!_clientConnectionIds.TryGetValue(k, out string clientId))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return clientId;
                    }
                })
                .Where(v => !string.IsNullOrWhiteSpace(v))
                .Select(Guid.Parse)
                .ToList();
                clientsChanged.Invoke(clientIds);

                // The pruning runs after the callback, so an exception from the callback skips
                // both cleanups for that call.
                _reconcileClientSendQueues(connectionIds);

                _cleanupClientLastReceived(connectionIds);
            });
        }

        /// <summary>
        /// Drops last-received entries for connection ids not in the active list.
        /// </summary>
        private void _cleanupClientLastReceived(IList<Guid> connectionIds)
        {
            var disconnectedIds = _clientsLastReceived.Keys.Except(connectionIds).ToList();
            foreach (var disconnected in disconnectedIds)
            {
                _clientsLastReceived.TryRemove(disconnected, out DateTime x);
            }
        }

        /// <summary>
        /// Closes the client's connection with EndpointUnavailable if one is mapped; returns true
        /// whether or not a connection was found.
        /// </summary>
        public bool RemoveActiveClient(Guid clientId)
        {
            var connectionId = _getConnectionIdFromClientId(clientId);

            if (connectionId.HasValue)
            {
                _wsServer.DisconnectConnection(connectionId.Value, "Client disconnected by order of the server.", WebSocketCloseStatus.EndpointUnavailable);
            }

            return true;
        }

        /// <summary>
        /// With a client id, the data is queued on that client's connection, and a faulted task is
        /// returned if no connection is mapped. Without one, the data is queued on every active
        /// connection.
        /// </summary>
        public Task SendDataAsync(byte[] data, Guid? clientID = default, CancellationToken ct = default)
        {
            if (clientID != null)
            {
                var connectionId = _getConnectionIdFromClientId(clientID.Value);

                if (connectionId == null)
                {
                    var error = $"Requested send to client {clientID} failed; client not available.";
                    return Task.FromException(new Exception(error));
                }

                return _enqueueForSend((Guid)connectionId, data, ct);
            }
            else
            {
                var connectionIds = _wsServer.GetActiveConnectionIds();
                var tasks = new List<Task>();

                foreach (var connectionId in connectionIds)
                {
                    var task = _enqueueForSend(connectionId, data, ct);

                    tasks.Add(task);
                }

                //If there is only 1 task we can await that specifically
                if (tasks.Count == 1)
                {
                    return tasks[0];
                }
                else
                {
                    return Task.WhenAll(tasks);
                }
            }
        }

        /// <summary>
        /// Stored only; behaviors pick it up when the factory creates them.
        /// </summary>
        public void SetDataReceivedHandler(Func<byte[], Guid?, Task> handler)
        {
            _handler = handler;
        }

        /// <summary>
        /// Disposes the send queues first, then the server and the health timer; each part is
        /// skipped if it was never created.
        /// </summary>
        public void Dispose()
        {
            foreach (var queue in _sendQueues.Values)
            {
                queue.Dispose();
            }

            if (_wsServer != null)
            {
                _wsServer.Dispose();
            }

            if (_healthTimer != null)
            {
                _healthTimer.Dispose();
            }
        }

        /// <summary>
        /// Linear scan of the connection map comparing string forms. If the same client id is
        /// mapped on several connections, the first one enumerated wins.
        /// </summary>
        private Guid? _getConnectionIdFromClientId(Guid clientId)
        {
            var id = clientId.ToString();

            foreach (var client in _clientConnectionIds)
            {
                if (client.Value == id)
                {
                    return client.Key;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes and disposes queues whose connection ids are not in the given active list.
        /// </summary>
        private void _reconcileClientSendQueues(IList<Guid> connectionsToSendTo)
        {
            var missingClientConnectionIds = _sendQueues.Keys.Except(connectionsToSendTo).ToList();

            foreach(var id in missingClientConnectionIds)
            {
                if (_sendQueues.TryRemove(id, out ProcessDataQueue<byte[]> queue))
                {
                    queue.Dispose();
                }
            }
        }

        /// <summary>
        /// GetOrAdd creates the queue on first use, so each connection has at most one queue, and
        /// its sends pass through that queue in order.
        /// </summary>
        private Task<bool> _enqueueForSend(Guid connectionId, byte[] data, CancellationToken ct)
        {
            var queue = _sendQueues.GetOrAdd(connectionId, _buildDataQueue);
            var task = queue.Enqueue(data, ct);
            return task;
        }

        /// <summary>
        /// Each queue captures its connection id and pushes items to that connection through
        /// _sendDataToConnectionId.
        /// </summary>
        private ProcessDataQueue<byte[]> _buildDataQueue(Guid id)
        {
            var next = new ProcessDataQueue<byte[]>((d) => _sendDataToConnectionId(id, d));

            return next;
        }
        
        private async Task<bool> _sendDataToConnectionId(Guid connectionId, byte[] data)
        {
            await _wsServer.SendBytesAsync(connectionId, data);

            return true;
        }

        /// <summary>
        /// Callers do not await this task, so any send failure is caught and logged here instead of
        /// going unobserved.
        /// </summary>
        private async Task _pingAsync(Guid connectionId)
        {
            try
            {
                await _wsServer.SendStringAsync(
                connectionId: connectionId,
                data: MessagingConstants.PingMessage);
            }
            catch (Exception e)
            {
                _logger.LogError($"Error Sending Ping {e}");
            }
        }

        /// <summary>
        /// Per-route socket behavior: checks cookies during the handshake, records client ids,
        /// tracks activity and runs the data handler with bounded concurrency.
        /// </summary>
        protected class MessagePassingWSServerBehavior : WebListenerWebSocketServerBehavior
        {
            private Guid _connectionId = Guid.Empty;
            private readonly ConcurrentDictionary<Guid, string> _clientConnectionIds;
            /// <summary>
            /// Limits how many Handler calls run at once to maxConcurrentHandlers (20 by default
            /// and as built by the host).
            /// </summary>
            private SemaphoreQueue _handlerSemaphore;

            public IWebSocketPipelineSettings Settings { get; internal set; }
            public IHostAuthenticator AuthValueValidator { get; internal set; }
            public ILogger Logger { get; internal set; }
            public Func<byte[], Guid?, Task> Handler { get; set; }
            public Action ClientsChangedHandler { get; set; }
            public Action<Guid> MessageReceivedHandler { get; set; }

            public MessagePassingWSServerBehavior(ConcurrentDictionary<Guid, string> clientConnectionIds, int maxConcurrentHandlers = 20)
            {
                _clientConnectionIds = clientConnectionIds;
                _handlerSemaphore = new SemaphoreQueue(maxConcurrentHandlers);
            }

            /// <summary>
            /// Every binary message refreshes the connection's last-received time before the
            /// handler is scheduled.
            /// </summary>
            public override void OnBinaryMessage(BinaryMessageReceivedEventArgs e)
            {
                //update last received
                MessageReceivedHandler.Invoke(e.ConnectionId);
                
                // A slot is taken before starting the task and released in the finally block, so a
                // failing handler still frees its slot.
                _handlerSemaphore.Wait();
                var task = Task.Run(async () =>
                {
                    var data = e.Data;
                    try
                    {
                        // The second argument is _connectionId, which OnValidateContext sets to
                        // the client id parsed from the cookie.
                        await Handler.Invoke(data, _connectionId);
                    }
                    catch (Exception ex)
                    {
                        // A null payload is logged as length -1 with empty data; otherwise the
                        // bytes are logged as Base64.
                        var dataLen = data == null ? -1 : data.Length;
                        var dataString = data == null ? "" : Convert.ToBase64String(data);
                        Logger.LogError("Handler of NetCoreWebSocket.WebSocketHost OnBinaryMessage threw exception\n" +
                            $" Len {dataLen} \r\n:{ex} BadData: {dataString}");
                    }
                    finally
                    {
                        _handlerSemaphore.Release();
                    }
                });
            }

            /// <summary>
            /// Records the connection's client id from the cookie, overwriting any earlier entry
            /// for the same connection id.
            /// </summary>
            public override void OnConnectionEstablished(Guid connectionId, RequestContext context)
            {
                var cookies = CookieTools.GetCookies(context.Request.Headers);
                var clientId = _getClientId(cookies);
                _clientConnectionIds.AddOrUpdate(connectionId, (id) => clientId.ToString(), (id, val) => clientId.ToString());

                Logger.LogWarning($"Clients: Added clientId: {clientId} connectionId: {connectionId}");
            }

            /// <summary>
            /// Removes the connection's mapping before notifying, so the clients-changed callback
            /// no longer sees this client.
            /// </summary>
            public override void OnClose(WebSocketClosedEventArgs e)
            {
                if(_clientConnectionIds.TryRemove(e.ConnectionId, out string clientId))
                {
                    Logger.LogWarning($"Clients: Removed clientId: {clientId} connection id: {e.ConnectionId}");
                }
                
                if (e.CloseStatDescription != null)
                {
                    Logger.LogWarning("Closing connection Reason:{0}, Desc:{1}", e.CloseStatus, e.CloseStatDescription);
                }

                //Call base
                base.OnClose(e);

                //Call the handler on client changes
                try
                {
                    // Callback failures are logged so they do not escape the close event.
                    ClientsChangedHandler?.Invoke();
                }
                catch (Exception exc)
                {
                    Logger.LogError("ClientsChangedHandler threw an exception on client close: " + exc.ToString());
                }
            }

            public override void OnError(ErrorEventArgs e)
            {
                Logger.LogError($"Error in host behavior: {e.GetException()}");
                base.OnError(e);
            }

            /// <summary>
            /// Text messages also count as activity for the health timer.
            /// </summary>
            public override void OnStringMessage(StringMessageReceivedEventArgs e)
            {
                //update last received
                MessageReceivedHandler.Invoke(e.ConnectionId);

                base.OnStringMessage(e);
            }

            /// <summary>
            /// Handshake check. It parses the client id cookie, validates the token found in the
            /// Settings.AuthKey cookie, and rejects with 401 when validation fails. A missing
            /// cookie or a malformed id throws and is caught below.
            /// </summary>
            public override bool OnValidateContext(RequestContext context, ref int errStatusCode, ref string statusDescription)
            {
                try
                {
                    //Get the cookies from the passed in context
                    var cookies = CookieTools.GetCookies(context.Request.Headers);
                        
                    //Obtain client id from the cookie token
                    var clientId = _getClientId(cookies);

                    //Trace information for use by operators to trouble shoot
                    Logger.LogTrace($"Connection open for clientId {clientId}.");
                    
                    //Verify client connections
                    string token = cookies[Settings.AuthKey].Value;
                    var computedTokens = AuthValueValidator.ValidateValue(token);
                    if (!computedTokens)
                    {
                        Logger.LogError("OnValidateContext(WebListenerWebSocketServer): Could not validate cookie header value; context is unauthorized");
                        errStatusCode = 401;
                        statusDescription = "Unauthorized";
                        return false;
                    }

                    //Trace information for use by operators to trouble shoot
                    Logger.LogTrace($"Connection authenticated for clientId {clientId}.");

                    //Wait one second and then execute on the client changes...*give some time for opp. connection to be removed*
                    Task.Delay(1000)
                        .ContinueWith((t) => {
                            // This runs in a continuation after the one-second delay, so any
                            // exception is only logged and cannot fail the handshake.
                            try
                            {
                                ClientsChangedHandler?.Invoke();
                            }
                            catch (Exception e)
                            {
                                //Catchall
                                Logger.LogError("ClientsChangedHandler threw an unhandled exception during context validation: " + e.ToString());
                            }
                        });

                    // Stores the client id, not a server connection id, in the field that
                    // OnBinaryMessage later passes to Handler.
                    _connectionId = clientId;

                    return true;
                }
                catch (Exception exc)
                {
                    Logger.LogError($"Exception occurred during context validation: {exc.ToString()}");
                    // Rejects the handshake and leaves errStatusCode and statusDescription as the
                    // caller passed them.
                    return false;
                }
            }

            /// <summary>
            /// Attempts to extract a client id from the specified cookies.
            /// </summary>
            /// <param name="cookies"></param>
            /// <returns></returns>
            private Guid _getClientId(CookieCollection cookies)
            {
                // CookieCollection returns null for a missing name, which throws here, and
                // Guid.Parse throws on a value that is not a GUID.
                var clientId = Guid.Parse(cookies[Settings.ClientIdKey].Value);
                return clientId;
            }
        }
    }
}
