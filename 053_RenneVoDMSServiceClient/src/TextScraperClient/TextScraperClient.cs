/*
 * Keeps one duplex WCF named-pipe connection per process to an out-of-process text-scraper host
 * and wraps each service call in retry and reconnect logic. The first read of Instance starts the
 * host executable if none is running, connects to an endpoint built from the session ID, pings
 * until the host answers and starts a background thread that pings every five seconds. Public
 * calls clear IsNeedToPing so that thread skips one round, and on communication or timeout errors
 * call ReConnectClient, which reopens the channel and resends remembered subscriptions and log
 * types. Log messages pushed by the host reach TextScraperServiceCallback, which filters them by
 * type for registered handlers.
 */
using System;
using System.Collections.Generic;
using RenneVo.DMS.ServiceClient.TextScraperService;
using System.Diagnostics;
using System.Threading;
using System.ServiceModel;
using System.IO;
using RenneVo.Common;
using RenneVo.Common.TextScraper;
using System.ServiceModel.Channels;
using RenneVo.Common.Logger;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace RenneVo.DMS.ServiceClient.TextScraperClient
{
    /// <summary>
    /// If the constructor fails to connect, the instance still exists with _client null; the scrape
    /// methods then return a TextResult with Success false, and the other calls send nothing.
    /// </summary>
    public class TextScraperClient
    {
        private static TextScraperClient _instance;

        /// <summary>
        /// Static so the static ThreadPing loop can reach it. It is replaced on every reconnect and
        /// set to null when a connection attempt fails or Close runs.
        /// </summary>
        private static TextScraperServiceClient _client = null;

        private const string TEXTSCRAPERSERVICE_URI = "net.pipe://localhost/RenneVo.DMS.TextScrapeService";
        /// <summary>
        /// Process name used both to check whether the host runs and to find it to kill; the
        /// executable launched is this name plus .exe beside the assembly.
        /// </summary>
        private const string TEXTSCRAPERSERVICEHOST_FILENAME = "RenneVo.DMS.ServiceHost";
        /// <summary>
        /// Each retry loop here counts from 0 with &lt;= MAX_TRY_TIME, so it allows four attempts.
        /// </summary>
        private const int MAX_TRY_TIME = 3;
        /// <summary>
        /// Milliseconds between background pings.
        /// </summary>
        private const int SLEEP_TIME = 5000;

        /// <summary>
        /// Calls Init on every read, so after UnInit the next read builds a new instance, which
        /// starts the host and connects again.
        /// </summary>
        public static TextScraperClient Instance
        {
            get
            {
                Init();
                return _instance;
            }
        }

        /// <summary>
        /// Created once in CreateServiceClient and shared by every channel; it stays null until the
        /// host has been started.
        /// </summary>
        private ITextScraperServiceCallback _callback;

        /// <summary>
        /// What this client has asked of the host, sent again after a reconnect.
        /// </summary>
        private readonly List<Guid> _subIDs = new List<Guid>();
        /// <summary>
        /// Union of log types enabled and not since disabled, which ReConnectClient resends.
        /// </summary>
        private MessageType _logTypes;

        /// <summary>
        /// Close sends CloseService to the host and aborts the channel and ping thread before the
        /// instance is dropped.
        /// </summary>
        public static void UnInit()
        {
            if (_instance != null)
            {
                _instance.Close();
                _instance = null;
            }
        }

        public static void Init()
        {
            if (_instance == null)
            {
                _instance = new TextScraperClient();
            }
        }

        /// <summary>
        /// Created with the object but started only after the first ping succeeds; as a background
        /// thread it does not keep the process alive.
        /// </summary>
        private Thread _threadPing = new Thread(ThreadPing);

        private TextScraperClient()
        {
            try
            {
                if (CreateServiceClient())
                {
                    // Blocks until the service answers a ping. A CommunicationException reconnects
                    // and repeats the ping up to MAX_TRY_TIME times, while a TimeoutException leaves
                    // the loop for the catch below, which drops _client.
                    int pingTry = 0;
                    while (true)
                    {
                        try
                        {
                            _client.Ping();
                            break;
                        }
                        catch (CommunicationException ex)
                        {
                            Console.WriteLine(ex.Message);
                            // pingTry reaches 4 on the fourth failed ping, which rethrows to the
                            // outer catch. Each earlier failure reconnects first, and a failed
                            // reconnect returns from the constructor without starting the ping
                            // thread.
                            if (++pingTry > MAX_TRY_TIME) { throw; }
                            if (!ReConnectClient()) { return; }
                        }
                    }

                    _threadPing.IsBackground = true;
                    _threadPing.Start();
                }
            }
            catch (CommunicationException ex)
            {
                Console.WriteLine(ex.Message);

                _client.Abort();
                _client = null;
                _threadPing.Abort();
            }
            catch (TimeoutException ex)
            {
                Console.WriteLine(ex.Message);

                _client.Abort();
                _client = null;
                _threadPing.Abort();
            }
        }

        /// <summary>
        /// Volatile because service calls on caller threads clear it while the ping thread reads
        /// and resets it. A cleared flag means a call has just used the channel, so one ping is
        /// skipped.
        /// </summary>
        private static volatile bool IsNeedToPing = true;

        /// <summary>
        /// Runs for the life of the thread. The catch paths skip the sleep, so after a failed ping
        /// and a reconnect the next ping is sent at once.
        /// </summary>
        private static void ThreadPing()
        {
            while (true)
            {
                try
                {
                    if (IsNeedToPing)
                    {
                        if (_client != null)
                        {
                            _client.Ping();
                        }
                    }
                    else
                    {
                        IsNeedToPing = true;
                    }

                    Thread.Sleep(SLEEP_TIME);
                }
                catch (CommunicationException ex)
                {
                    Console.WriteLine(ex.Message);
                    Instance.ReConnectClient();
                }
                catch (TimeoutException ex)
                {
                    Console.WriteLine(ex.Message);
                    Instance.ReConnectClient();
                }
            }
        }

        /// <summary>
        /// Returns false without trying when the host cannot be started. Otherwise it makes up to
        /// four attempts, waiting two seconds after each failed one; communication and timeout
        /// errors go to the console and leave _client null, while other exceptions propagate. True
        /// means the channel opened and the host was told this process's ID.
        /// </summary>
        private bool CreateServiceClient()
        {
            if (StartTextScraperService())
            {
                int retryTime = 0;
                while (retryTime <= MAX_TRY_TIME)
                {
                    retryTime++;

                    try
                    {
                        // Open, send and close time out after five minutes, and an idle receive
                        // after ten. Size and quota limits are raised to int.MaxValue so large
                        // results are not rejected, while MaxDepth stays at 32.
                        NetNamedPipeBinding pipeBinding = new NetNamedPipeBinding();
                        pipeBinding.CloseTimeout = new TimeSpan(0, 5, 0);
                        pipeBinding.OpenTimeout = new TimeSpan(0, 5, 0);
                        pipeBinding.ReceiveTimeout = new TimeSpan(0, 10, 0);
                        pipeBinding.SendTimeout = new TimeSpan(0, 5, 0);
                        pipeBinding.MaxBufferPoolSize = int.MaxValue;
                        pipeBinding.MaxBufferSize = int.MaxValue;
                        pipeBinding.MaxConnections = 10;
                        pipeBinding.MaxReceivedMessageSize = int.MaxValue;
                        pipeBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                        pipeBinding.ReaderQuotas.MaxDepth = 32;
                        pipeBinding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                        pipeBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
                        pipeBinding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;

                        int sessionId = Utility.GetSessionID();

                        EndpointAddress endpoint = new EndpointAddress(string.Format("{0}{1}/{1}", TEXTSCRAPERSERVICE_URI, sessionId.ToString()));

                        // Made once, so log handlers and the filter carry over to a new connection.
                        if (_callback == null)
                            _callback = new TextScraperServiceCallback();

                        _client = new TextScraperServiceClient(
                            new InstanceContext(_callback), pipeBinding,
                            endpoint);

                        _client.Open();
                        // Sent right after opening, on every new connection including reconnects.
                        _client.SetClientProcessID(Process.GetCurrentProcess().Id);
                        break;
                    }
                    catch (CommunicationException ex)
                    {
                        Console.WriteLine(ex.Message);
                        _client = null;
                    }
                    catch (TimeoutException ex)
                    {
                        Console.WriteLine(ex.Message);
                        _client = null;
                    }

                    if (_client == null)
                    {
                        Thread.Sleep(2 * 1000);
                    }
                }

                if (_client != null)
                {
                    return true;
                }
            }

            return false;
        }

        private bool ReConnectClient()
        {
            try
            {
                // Any exception, including one from starting the host, is written to the console
                // and reported as false. Callers here ignore the result and rely on their own
                // retry loops. The new session is given this client's subscriptions and log
                // types again; an ID the host still holds for the old channel is dropped first.
                if (!CreateServiceClient())
                    return false;
                foreach (Guid subID in _subIDs.ToArray())
                {
                    _client.UnSubscribe(subID);
                    _client.Subscribe(subID);
                }
                if (_logTypes != 0)
                    _client.EnableLog(_logTypes);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        private void StopServiceHost()
        {
            // Kills whatever process Utility.GetRunningProcess finds under the host name; a
            // missing host is ignored.
            Process process = Utility.GetRunningProcess(TEXTSCRAPERSERVICEHOST_FILENAME);

            if (process != null)
            {
                process.Kill();
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so only one thread at a time checks for the host
        /// and possibly launches it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private bool StartTextScraperService()
        {
            // True when a host is already running or a newly launched one reaches input idle.
            // False when the assembly directory is unknown, Process.Start returns null or the wait
            // reports false.
            if (Utility.IsProcessIsRunning(TEXTSCRAPERSERVICEHOST_FILENAME)) { return true; }

            string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            if (!string.IsNullOrEmpty(directory))
            {
                directory = Path.Combine(directory, "RenneVo.DMS.ServiceHost.exe");

                Process process = Process.Start(directory);

                if (process != null)
                {
                    if (process.WaitForInputIdle()) { return true; }
                }
            }

            return false;
        }

        /// <summary>
        /// A communication or timeout error stores its message and reconnects, allowing up to four
        /// attempts before that message is returned with Success false. A FaultException kills the
        /// host, waits 100 ms and reconnects, which relaunches it. A fault on the second attempt
        /// returns the fault's Detail; on any other attempt it retries. A connection missing at
        /// entry or at the top of an attempt gives Success false with an empty Message.
        /// </summary>
        public TextResult ScrapeText(System.Drawing.Rectangle screenCoordinate)
        {
            TextResult textResult = new TextResult();

            if (_client != null)
            {
                int retryTime = 0;

                while (retryTime <= MAX_TRY_TIME)
                {
                    // Cleared on each attempt so the returned Message comes only from the last
                    // failure.
                    textResult.Message = string.Empty;

                    retryTime++;

                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        textResult = _client.ScrapeText(screenCoordinate);
                        return textResult;
                    }
                    catch (FaultException<TextResult> ex)
                    {
                        StopServiceHost();
                        Thread.Sleep(100);
                        ReConnectClient();

                        if (retryTime == (MAX_TRY_TIME - 1))
                        {
                            return ex.Detail;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    catch (CommunicationException ex)
                    {
                        textResult.Message = ex.Message;
                        ReConnectClient();
                        continue;
                    }
                    catch (TimeoutException ex)
                    {
                        textResult.Message = ex.Message;
                        ReConnectClient();
                        continue;
                    }
                }
            }

            textResult.Success = false;
            return textResult;
        }

        /// <summary>
        /// Same retry and fault handling as ScrapeText, with targetRegex passed through to the
        /// host.
        /// </summary>
        public TextResult ScrapeAndFindRegex(System.Drawing.Rectangle screenCoordinate, string targetRegex)
        {
            TextResult textResult = new TextResult();
            if (_client != null)
            {
                int retryTime = 0;

                while (retryTime <= MAX_TRY_TIME)
                {
                    textResult.Message = string.Empty;

                    retryTime++;

                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        textResult = _client.ScrapeAndFindRegex(screenCoordinate, targetRegex);
                        return textResult;
                    }
                    catch (FaultException<TextResult> ex)
                    {
                        StopServiceHost();
                        Thread.Sleep(100);
                        ReConnectClient();

                        if (retryTime == (MAX_TRY_TIME - 1))
                        {
                            return ex.Detail;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    catch (CommunicationException ex)
                    {
                        textResult.Message = ex.Message;
                        ReConnectClient();
                        continue;
                    }
                    catch (TimeoutException ex)
                    {
                        textResult.Message = ex.Message;
                        ReConnectClient();
                        continue;
                    }
                }
            }

            textResult.Success = false;
            return textResult;
        }

        /// <summary>
        /// Same retry and fault handling as ScrapeText, but Message is not cleared at the start of
        /// each attempt, so it keeps the last communication or timeout error seen.
        /// </summary>
        public TextResult ScrapeAndFindText(System.Drawing.Rectangle screenCoordinate, string searchText)
        {
            TextResult textResult = new TextResult();
            if (_client != null)
            {
                int retryTime = 0;

                while (retryTime <= MAX_TRY_TIME)
                {
                    retryTime++;

                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        textResult = _client.ScrapeAndFindText(screenCoordinate, searchText);
                        return textResult;
                    }
                    catch (FaultException<TextResult> ex)
                    {
                        StopServiceHost();
                        Thread.Sleep(100);
                        ReConnectClient();

                        if (retryTime == (MAX_TRY_TIME - 1))
                        {
                            return ex.Detail;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    catch (CommunicationException ex)
                    {
                        textResult.Message = ex.Message;
                        ReConnectClient();
                        continue;
                    }
                    catch (TimeoutException ex)
                    {
                        textResult.Message = ex.Message;
                        ReConnectClient();
                        continue;
                    }
                }
            }

            textResult.Success = false;
            return textResult;
        }

        /// <summary>
        /// Up to four attempts, with a reconnect after each communication or timeout error. If all
        /// fail, or there is no connection, the setting is not applied and nothing reports it; a
        /// FaultException is not caught here and reaches the caller.
        /// </summary>
        public void SetConfiguration(RedrawWindowType redrawType)
        {
            if (_client != null)
            {
                int retryTime = 0;
                while (retryTime <= MAX_TRY_TIME)
                {
                    retryTime++;

                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        _client.SetConfiguration(redrawType);
                        return;
                    }
                    catch (CommunicationException ex)
                    {
                        Console.WriteLine(ex.Message);
                        ReConnectClient();
                    }
                    catch (TimeoutException ex)
                    {
                        Console.WriteLine(ex.Message);
                        ReConnectClient();
                    }
                }
            }
        }

        /// <summary>
        /// Locks on this instance, so a second concurrent Close finds _client already null. If
        /// CloseService throws, the error goes to the console and _client and the ping thread are
        /// left as they were.
        /// </summary>
        public void Close()
        {
            lock (this)
            {
                if (_client != null)
                {
                    try
                    {
                        _client.CloseService();
                        _client.Abort();
                        _client = null;
                        _threadPing.Abort();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// The ID is recorded once, before any call, so ReConnectClient resends it to later
        /// connections even if this call never reaches the host. A CommunicationException
        /// reconnects and then leaves the loop, relying on the reconnect's replay, which already
        /// includes this ID. A TimeoutException reconnects and retries, up to four attempts.
        /// </summary>
        public void Subscribe(Guid subID)
        {
            if (!_subIDs.Contains(subID))
                _subIDs.Add(subID);
            if (_client != null)
            {
                int reTryTime = 0;
                while (reTryTime <= MAX_TRY_TIME)
                {
                    reTryTime++;

                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        _client.Subscribe(subID);
                    }
                    catch (CommunicationException ex)
                    {
                        Console.WriteLine(ex.Message);
                        ReConnectClient();
                    }
                    catch (TimeoutException ex)
                    {
                        Console.WriteLine(ex.Message);
                        ReConnectClient();
                        continue;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// The ID leaves the replay list first, so later reconnects do not subscribe it again; the
        /// retry works as in Subscribe.
        /// </summary>
        public void UnSubscribe(Guid subID)
        {
            _subIDs.Remove(subID);
            if (_client != null)
            {
                int reTryTime = 0;
                while (reTryTime <= MAX_TRY_TIME)
                {
                    reTryTime++;

                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        _client.UnSubscribe(subID);
                    }
                    catch (CommunicationException ex)
                    {
                        Console.WriteLine(ex.Message);
                        ReConnectClient();
                    }
                    catch (TimeoutException ex)
                    {
                        Console.WriteLine(ex.Message);
                        ReConnectClient();
                        continue;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Flags accumulate: enabling A and then B leaves _logTypes as A|B, and a reconnect sends
        /// that union in one EnableLog call. That replay covers a CommunicationException, as in
        /// Subscribe.
        /// </summary>
        public void EnableLog(MessageType types)
        {
            _logTypes |= types;
            if (_client != null)
            {
                int reTryTime = 0;
                while (reTryTime <= MAX_TRY_TIME)
                {
                    reTryTime++;

                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        _client.EnableLog(types);
                    }
                    catch (CommunicationException ex)
                    {
                        Console.WriteLine(ex.Message);
                        ReConnectClient();
                    }
                    catch (TimeoutException ex)
                    {
                        Console.WriteLine(ex.Message);
                        ReConnectClient();
                        continue;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Clears only the given flags: with A|B stored, DisableLog(A) leaves B, so later
        /// reconnects enable B alone. The retry works as in Subscribe.
        /// </summary>
        public void DisableLog(MessageType types)
        {
            _logTypes &= ~types;
            if (_client != null)
            {
                int reTryTime = 0;
                while (reTryTime <= MAX_TRY_TIME)
                {
                    reTryTime++;

                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        _client.DisableLog(types);
                    }
                    catch (CommunicationException ex)
                    {
                        Console.WriteLine(ex.Message);
                        ReConnectClient();
                    }
                    catch (TimeoutException ex)
                    {
                        Console.WriteLine(ex.Message);
                        ReConnectClient();
                        continue;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Does nothing if the host never started, because _callback is created only inside
        /// CreateServiceClient after the host is running.
        /// </summary>
        public void SubcribeLogCallback(MessageType types, CallBackLogEventHandler onSendLog)
        {
            // Handlers attach to the callback object, which every connection shares.
            if (_callback != null)
            {
                ((_callback as TextScraperServiceCallback)).Subcribe(types, onSendLog);
            }
        }

        public void UnsubcribeLogCallback(CallBackLogEventHandler onSendLog)
        {
            if (_callback != null)
            {
                ((_callback as TextScraperServiceCallback)).Unsubcribe(onSendLog);
            }
        }
    }

    /// <summary>
    /// UseSynchronizationContext false makes WCF run these callbacks on its own threads instead of
    /// posting them to the caller's synchronization context, so handlers may run on any thread.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    internal class TextScraperServiceCallback : ITextScraperServiceCallback
    {
        /// <summary>
        /// Filter shared by all handlers; each Subcribe call replaces it rather than merging into
        /// it.
        /// </summary>
        MessageType _messageTypes;

        private event CallBackLogEventHandler _onSendLog = null;

        /// <summary>
        /// A message passes only when every bit of its type is in the filter: with a filter of A|B,
        /// type A passes and type C is dropped, and a type of 0 always passes. Handlers receive a
        /// null sender.
        /// </summary>
        public void OnSendLog(MessageType type, string message)
        {
            if (((_messageTypes & type) == type) && _onSendLog != null)
            {
                LogEventArgs arg = new LogEventArgs();
                arg.Type = type;
                arg.Message = message;

                _onSendLog(null, arg);
            }
        }

        /// <summary>
        /// The filter is overwritten even when onSendLog is null, so the last caller's types apply
        /// to every registered handler.
        /// </summary>
        public void Subcribe(MessageType types, CallBackLogEventHandler onSendLog)
        {
            _messageTypes = types;

            if (onSendLog != null)
            {
                _onSendLog += onSendLog;
            }
        }

        /// <summary>
        /// Only the handler is removed; the type filter stays as last set.
        /// </summary>
        public void Unsubcribe(CallBackLogEventHandler onSendLog)
        {
            if (onSendLog != null)
            {
                _onSendLog -= onSendLog;
            }
        }
    }
}
