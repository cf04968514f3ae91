/*
 * Keeps one shared connection from this process to a host process over a named pipe, and starts
 * the host executable if no process of that name is running. Building the instance starts the
 * host, opens the channel and retries a first Ping. It then runs a background thread that pings
 * every five seconds and reconnects when the channel is missing or fails. Each public operation
 * wraps one service call in a short retry loop and clears IsNeedToPing, so the thread skips its
 * next ping. Subscription IDs and log types are kept locally and sent again on every reconnect,
 * and host log messages are filtered by one callback object.
 */
using RenneVo.Common;
using RenneVo.Common.Logger;
using RenneVo.DMS.ServiceClient.AccessibilityService;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading;

namespace RenneVo.DMS.ServiceClient.AccessibilityClient
{
    /// <summary>
    /// Reached through Instance, which builds the single object on first use; UnInit closes it and
    /// clears the reference, so a later Instance call builds and connects a new one.
    /// </summary>
    public class AccessibilityClient
    {
        private static AccessibilityClient _instance;
        /// <summary>
        /// CreateServiceClient appends the session ID twice, so for session 2 the address ends in
        /// AccessibilityService2/2.
        /// </summary>
        private const string ACCESSIBILITYSERVICE_URI = "net.pipe://localhost/RenneVo.DMS.AccessibilityService";
        private const string ACCESSIBILITYSERVICEHOST_FILENAME = "RenneVo.DMS.ServiceHost";
        /// <summary>
        /// Loops test count &lt;= MAX_TRY_TIME before incrementing it, so counts 1 through 4 pass
        /// and each loop makes up to four attempts.
        /// </summary>
        private const int MAX_TRY_TIME = 3;
        /// <summary>
        /// Ping thread interval in milliseconds, five seconds.
        /// </summary>
        private const int SLEEP_TIME = 5000;

        /// <summary>
        /// Never null once Init has run, but the object may have no open channel if the host could
        /// not be started or reached; the operations then return null or do nothing.
        /// </summary>
        public static AccessibilityClient Instance
        {
            get
            {
                Init();
                return _instance;
            }
        }

        public static void UnInit()
        {
            if (_instance != null)
            {
                _instance.Close();
                _instance = null;
            }
        }

        /// <summary>
        /// Builds the client only when none exists, so repeated calls keep the same connection.
        /// </summary>
        public static void Init()
        {
            if (_instance == null)
            {
                _instance = new AccessibilityClient();
            }
        }

#region private
        /// <summary>
        /// Created with the object but started only after the first Ping succeeds; it runs the
        /// static ThreadPing, not an instance method.
        /// </summary>
        private Thread _threadPing = new Thread(ThreadPing);
        /// <summary>
        /// When CreateServiceClient returns false, _client stays null and the ping thread is never
        /// started, so no background reconnect takes place.
        /// </summary>
        private AccessibilityClient()
        {
            try
            {
                if (CreateServiceClient())
                {
                    // Repeats Ping with a delay while it throws CommunicationException, up to
                    // MAX_TRY_TIME retries; the last failure or a TimeoutException reaches the
                    // outer catch.
                    int pingCount = 0;
                    while (true)
                    {
                        try
                        {
                            _client.Ping();
                            break;
                        }
                        catch (CommunicationException e)
                        {
                            Console.WriteLine(e.Message);
                            if (++pingCount > MAX_TRY_TIME)
                            {
                                throw;
                            }
                            Thread.Sleep(2000);
                        }
                    }

                    _threadPing.IsBackground = true;
                    _threadPing.Start();
                }
            }
            catch (CommunicationException e)
            {
                Console.WriteLine(e.Message);
                _client.Abort();
                _client = null;
                _threadPing.Abort();
            }
            catch (TimeoutException e)
            {
                Console.WriteLine(e.Message);
                _client.Abort();
                _client = null;
                _threadPing.Abort();
            }
        }

        /// <summary>
        /// Static and shared by the ping thread and every operation; any of them may replace it
        /// with a new channel or leave it null after a failed reconnect.
        /// </summary>
        private static AccessibilityServiceClient _client = null;

        /// <summary>
        /// Cleared by each operation before its call and set again by the ping thread, so a call
        /// made within the interval takes the place of one ping.
        /// </summary>
        private static bool IsNeedToPing = true;

        /// <summary>
        /// Loops until the thread is aborted. Any Communication or Timeout exception leads to a
        /// reconnect attempt, and the loop goes on at once without the five-second sleep for that
        /// round.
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
                        else
                        {
                            // Reaches the object through Instance because this method is static
                            // and has no instance of its own.
                            Instance.ReConnectClient();
                        }
                    }
                    else
                    {
                        // Skips one ping right after an operation has used the channel, and rearms
                        // the flag for the next round.
                        IsNeedToPing = true;
                    }
                    Thread.Sleep(SLEEP_TIME);
                }
                catch (CommunicationException e)
                {
                    Console.WriteLine(e.Message);
                    Instance.ReConnectClient();
                }
                catch (TimeoutException e)
                {
                    Console.WriteLine(e.Message);
                    Instance.ReConnectClient();
                }
            }
        }

        /// <summary>
        /// After all four attempts fail, _client is null and false is returned; if the host cannot
        /// be started, false is returned and _client is left as it was.
        /// </summary>
        private bool CreateServiceClient()
        {
            if (StartAccessibilityService())
            {
                int count = 0;
                while (count <= MAX_TRY_TIME)
                {
                    count++;
                    try
                    {
                        // A new binding is built on every attempt; raising the size quotas to
                        // int.MaxValue lifts the binding's default limits on message, buffer and
                        // string sizes.
                        NetNamedPipeBinding binding = new NetNamedPipeBinding();
                        binding.CloseTimeout = new TimeSpan(0, 5, 0);
                        binding.OpenTimeout = new TimeSpan(0, 5, 0);
                        binding.ReceiveTimeout = new TimeSpan(0, 10, 0);
                        binding.SendTimeout = new TimeSpan(0, 5, 0);
                        binding.MaxBufferPoolSize = int.MaxValue;
                        binding.MaxBufferSize = int.MaxValue;
                        binding.MaxConnections = 10;
                        binding.MaxReceivedMessageSize = int.MaxValue;
                        binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                        binding.ReaderQuotas.MaxDepth = 32;
                        binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                        binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
                        binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                        int sessionID = Utility.GetSessionID();
                        // With sessionID 2 this yields the base URI followed by 2/2, so each
                        // session reaches its own endpoint.
                        EndpointAddress endpointAddress = new EndpointAddress(string.Format("{0}{1}/{1}", ACCESSIBILITYSERVICE_URI, sessionID));
                        // The callback object is made once, so log handlers and the filter
                        // subscribed on it carry over to every later connection.
                        if (_callback == null)
                            _callback = new AccessibilityServiceCallback();
                        _client = new AccessibilityServiceClient(new InstanceContext(_callback), binding, endpointAddress);
                        _client.Open();
                        // Sent right after Open, so the host learns this process ID before any
                        // other call on the new channel.
                        _client.SetClientProcessID(System.Diagnostics.Process.GetCurrentProcess().Id);
                    }
                    catch (CommunicationException e)
                    {
                        Console.WriteLine(e.Message);
                        _client = null;
                    }
                    catch (TimeoutException e)
                    {
                        Console.WriteLine(e.Message);
                        _client = null;
                    }

                    // Waits two seconds after each failed attempt; a success leaves the loop with
                    // no wait.
                    if (_client == null)
                    {
                        Thread.Sleep(2000);
                    }
                    else
                    {
                        break;
                    }
                }

                if (_client != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Swallows every exception and reports only true or false, so it can be called from catch
        /// blocks and the ping thread. The new session is given this client's subscriptions and
        /// log types again; an ID the host still holds for the old channel is dropped first.
        /// </summary>
        private bool ReConnectClient()
        {
            try
            {
                if (!CreateServiceClient())
                    return false;
                // ToArray copies the IDs, so Subscribe or UnSubscribe changing _subIDs while the
                // loop runs cannot break the enumeration.
                foreach (Guid subID in _subIDs.ToArray())
                {
                    _client.UnSubscribe(subID);
                    _client.Subscribe(subID);
                }
                // Skipped while _logTypes still has its default zero value, or after DisableLog
                // has cleared every bit.
                if (_logTypes != 0)
                    _client.EnableLog(_logTypes);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Locks on the instance so that two of its threads cannot both start the host. If no
        /// process by that name is found, starts the executable from this assembly's directory and
        /// returns true once it is idle for input.
        /// </summary>
        private bool StartAccessibilityService()
        {
            lock (this)
            {
                if (Utility.IsProcessIsRunning(ACCESSIBILITYSERVICEHOST_FILENAME))
                {
                    return true;
                }

                string hostDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (!string.IsNullOrEmpty(hostDir))
                {
                    hostDir = Path.Combine(hostDir, "RenneVo.DMS.ServiceHost.exe");
                    System.Diagnostics.Process process = System.Diagnostics.Process.Start(hostDir);
                    // Fails if Start returns no process object or WaitForInputIdle returns false.
                    if (process != null && process.WaitForInputIdle())
                    {
                        return true;
                    }
                }

                return false;
            }
        }
#endregion

#region ServiceOpertion
        /// <summary>
        /// Set once by CreateServiceClient and kept across reconnects; it stays null until a
        /// connection is first tried against a running host.
        /// </summary>
        private IAccessibilityServiceCallback _callback;

        /// <summary>
        /// What this client has asked of the host, sent again after a reconnect.
        /// </summary>
        private readonly List<Guid> _subIDs = new List<Guid>();
        /// <summary>
        /// Flags added by EnableLog and removed by DisableLog; ReConnectClient sends the result
        /// again.
        /// </summary>
        private MessageType _logTypes;

        /// <summary>
        /// Returns null when there is no channel, on a CommunicationException (after one reconnect,
        /// with no retry), or when all four attempts time out; each TimeoutException reconnects and
        /// tries again.
        /// </summary>
        public TextResult ScrapeText(Rectangle screenCoordinate)
        {
            if (_client != null)
            {
                int count = 0;
                while (count <= MAX_TRY_TIME)
                {
                    count++;
                    try
                    {
                        // Checked again on each pass because a failed ReConnectClient can leave
                        // _client null.
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        return _client.ScrapeText(screenCoordinate);
                    }
                    catch (CommunicationException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                        return null;
                    }
                    catch (TimeoutException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                        continue;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same retry and null rules as ScrapeText; only the service call differs.
        /// </summary>
        public TextResult ScrapeTextWithControlTypes(Rectangle screenCoordinate, string[] controlTypes)
        {
            if (_client != null)
            {
                int count = 0;
                while (count <= MAX_TRY_TIME)
                {
                    count++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        return _client.ScrapeTextWithControlTypes(screenCoordinate, controlTypes);
                    }
                    catch (CommunicationException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                        return null;
                    }
                    catch (TimeoutException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                        continue;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same retry and null rules as ScrapeText; only the service call differs.
        /// </summary>
        public TextResult ScrapeAndFindRegex(Rectangle screenCoordinate, string targetRegex)
        {
            if (_client != null)
            {
                int count = 0;
                while (count <= MAX_TRY_TIME)
                {
                    count++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        return _client.ScrapeAndFindRegex(screenCoordinate, targetRegex);
                    }
                    catch (CommunicationException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                        return null;
                    }
                    catch (TimeoutException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                        continue;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same retry and null rules as ScrapeText; only the service call differs.
        /// </summary>
        public TextResult ScrapeAndFindText(Rectangle screenCoordinate, string searchText)
        {
            if (_client != null)
            {
                int count = 0;
                while (count <= MAX_TRY_TIME)
                {
                    count++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        return _client.ScrapeAndFindText(screenCoordinate, searchText);
                    }
                    catch (CommunicationException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                        return null;
                    }
                    catch (TimeoutException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                        continue;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike the scrape calls, both exception types reconnect and retry, up to four attempts;
        /// a final failure is only printed and the caller is not told.
        /// </summary>
        public void SetAccessibilityConfiguration(AccessibilityConfiguration config)
        {
            if (_client != null)
            {
                int count = 0;
                while (count <= MAX_TRY_TIME)
                {
                    count++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        _client.SetAccessibilityConfiguration(config);
                        break;
                    }
                    catch (CommunicationException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                    }
                    catch (TimeoutException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                    }
                }
            }
        }

        /// <summary>
        /// If CloseService throws, the error is printed and the channel is still aborted and the
        /// ping thread stopped.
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
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                    _client.Abort();
                    _client = null;
                    _threadPing.Abort();
                }
            }
        }

        /// <summary>
        /// The ID is stored before the call, and the Contains check keeps the list free of
        /// duplicates, so a reconnect resends it once even if the host never got it here.
        /// </summary>
        public void Subscribe(Guid subID)
        {
            if (!_subIDs.Contains(subID))
                _subIDs.Add(subID);
            if (_client != null)
            {
                int count = 0;
                while (count <= MAX_TRY_TIME)
                {
                    count++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        _client.Subscribe(subID);
                    }
                    catch (CommunicationException e)
                    {
                        Console.WriteLine(e.Message);
                        // ReConnectClient already resubscribes every stored ID, this one included,
                        // so this path falls through to the break instead of retrying.
                        ReConnectClient();
                    }
                    catch (TimeoutException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                        // A timeout retries the call on the new channel.
                        continue;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Removing the ID first keeps a reconnect from sending it again; Remove does nothing when
        /// the ID is not stored.
        /// </summary>
        public void UnSubscribe(Guid subID)
        {
            _subIDs.Remove(subID);
            if (_client != null)
            {
                int count = 0;
                while (count <= MAX_TRY_TIME)
                {
                    count++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        _client.UnSubscribe(subID);
                    }
                    catch (CommunicationException e)
                    {
                        Console.WriteLine(e.Message);
                        // The reconnect no longer replays this ID, so the break after this catch
                        // leaves the new session without it.
                        ReConnectClient();
                    }
                    catch (TimeoutException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                        continue;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Types accumulate: enabling A and then B leaves A|B in _logTypes. A reconnect sends that
        /// whole set, while this call sends only the types given.
        /// </summary>
        public void EnableLog(MessageType types)
        {
            _logTypes |= types;
            if (_client != null)
            {
                int count = 0;
                while (count <= MAX_TRY_TIME)
                {
                    count++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        _client.EnableLog(types);
                    }
                    catch (CommunicationException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                    }
                    catch (TimeoutException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                        continue;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Clears only the given bits, so with A|B stored, disabling B leaves A for the next
        /// reconnect.
        /// </summary>
        public void DisableLog(MessageType types)
        {
            _logTypes &= ~types;
            if (_client != null)
            {
                int count = 0;
                while (count <= MAX_TRY_TIME)
                {
                    count++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        _client.DisableLog(types);
                    }
                    catch (CommunicationException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                    }
                    catch (TimeoutException e)
                    {
                        Console.WriteLine(e.Message);
                        ReConnectClient();
                        continue;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Does nothing while _callback is null. The types given here replace any earlier filter
        /// for all handlers.
        /// </summary>
        public void SubcribeLogCallback(MessageType types, CallBackLogEventHandler onSendLog)
        {
            if (_callback != null)
            {
                (_callback as AccessibilityServiceCallback).Subcribe(types, onSendLog);
            }
        }

        public void UnsubcribeLogCallback(CallBackLogEventHandler onSendLog)
        {
            if (_callback != null)
            {
                (_callback as AccessibilityServiceCallback).Unsubcribe(onSendLog);
            }
        }
#endregion
    }

    /// <summary>
    /// Callbacks are not posted to a captured synchronization context, so OnSendLog runs on a
    /// service thread rather than a UI thread.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    class AccessibilityServiceCallback : IAccessibilityServiceCallback
    {
        MessageType _messageTypes;
        event CallBackLogEventHandler _onSendLog;

        /// <summary>
        /// Forwards a message only when every bit of type is set in the filter: with filter A|B, a
        /// message of type A passes and one of A|C does not. Handlers receive a null sender.
        /// </summary>
        public void OnSendLog(MessageType type, string message)
        {
            if ((_messageTypes & type) == type && _onSendLog != null)
            {
                LogEventArgs e = new LogEventArgs();
                e.Type = type;
                e.Message = message;
                _onSendLog(null, e);
            }
        }

        /// <summary>
        /// Replaces the filter rather than adding to it, and a null handler still changes the
        /// filter.
        /// </summary>
        public void Subcribe(MessageType types, CallBackLogEventHandler onSendLog)
        {
            _messageTypes = types;
            if (onSendLog != null)
            {
                _onSendLog += onSendLog;
            }
        }

        public void Unsubcribe(CallBackLogEventHandler onSendLog)
        {
            if (onSendLog != null)
            {
                _onSendLog -= onSendLog;
            }
        }
    }
}
