/*
 * Keeps one process-wide WCF named-pipe connection to a separate screen recorder process, starting
 * that process when it is not running. The instance is created lazily through Instance or Init.
 * Its constructor connects, waits for a successful Ping, then starts a background thread that
 * pings every five seconds and reconnects on failure. Every public call reconnects and retries
 * after a timeout, for up to MAX_TRY_TIME + 1 attempts; a communication failure reconnects once
 * and returns false or 0. The channel, the ping flag and RecorderInformation are static, so each
 * reconnect replaces the one shared channel, and StartRecordingService resends the stored
 * information on it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading;
using BotGateway.Common;
using BotGateway.Services.Logger;
using BotGateway.Services.ScreenRecorderService;

namespace BotGateway.Services
{
    public class ScreenRecordingServiceClient
    {
        /// <summary>
        /// The retry loops run while i &lt;= MAX_TRY_TIME, so a call makes at most four attempts.
        /// </summary>
        private const int MAX_TRY_TIME = 3;
        /// <summary>
        /// Milliseconds between pings, so five seconds.
        /// </summary>
        private const int SLEEP_TIME = 5000;

        /// <summary>
        /// Stored by SetRecorderInformation and resent by StartRecordingService after every
        /// successful connection.
        /// </summary>
        public static RecorderInformation RecorderInformation { get; set; }

        /// <summary>
        /// StartRecordingService appends the session id to this base address, so each session uses
        /// its own endpoint.
        /// </summary>
        private const string RECORDINGSERVICE_URI = "net.pipe://localhost/RecorderService/";
        /// <summary>
        /// Process name used both to see whether the recorder is running and to find it for
        /// killing; the executable is this name plus .exe in the executing assembly's folder.
        /// </summary>
        private const string RECORDINGSERVICEHOST_FILENAME = "BotGateway.ScreenRecorder";

        /// <summary>
        /// The one shared channel; null when not connected, and replaced by every reconnect.
        /// </summary>
        private static RecorderServiceClient _client = null;
        private static ScreenRecordingServiceClient _instance;

        /// <summary>
        /// Instance field running the static ThreadPing; it is started only after the constructor's
        /// first successful Ping.
        /// </summary>
        private Thread _threadPing = new Thread(new ThreadStart(ThreadPing));
        /// <summary>
        /// Cleared by ReConnectClient and Shutdown, and set again when a connection is made; while
        /// false the ping thread only sleeps.
        /// </summary>
        private static bool IsNeedToPing = true;

        /// <summary>
        /// The first access constructs the instance, which blocks until the recorder answers or
        /// connecting fails.
        /// </summary>
        public static ScreenRecordingServiceClient Instance
        {
            get { Init(); return _instance; }
        }

        /// <summary>
        /// Aborts the channel and ping thread and drops the instance, so the next Instance access
        /// starts over with a new connection.
        /// </summary>
        public static void UnInit()
        {
            if (_instance != null)
            {
                _instance.Close();
                _instance = null;
            }
        }

        /// <summary>
        /// The null check and assignment run under a type-wide lock, so only one instance is
        /// constructed.
        /// </summary>
        public static void Init()
        {
            lock (typeof(ScreenRecordingServiceClient))
            {
                if (_instance == null) _instance = new ScreenRecordingServiceClient();
            }
        }

        /// <summary>
        /// CreateServiceClient starts the recorder if needed and connects. The loop then pings
        /// until one ping succeeds. After a communication failure it waits 100 ms; if the channel
        /// is faulted it reconnects, rethrowing when that fails, and an unfaulted channel is simply
        /// pinged again.
        /// </summary>
        private ScreenRecordingServiceClient()
        {
            try
            {
                if (CreateServiceClient())
                {
                    while (true)
                    {
                        try
                        {
                            _client.Ping();
                            break;
                        }
                        catch (CommunicationException)
                        {
                            Thread.Sleep(100);
                            // retry connecting
                            if (_client.State == CommunicationState.Faulted && !CreateServiceClient())
                                throw;
                        }
                    }
                    // Background, so the ping thread never keeps the process alive.
                    _threadPing.IsBackground = true;
                    _threadPing.Start();
                }
            }
            catch (CommunicationException)
            {
                _client.Abort();
                _client = null;
                _threadPing.Abort();
            }
            catch (TimeoutException)
            {
                _client.Abort();
                _client = null;
                _threadPing.Abort();
            }
        }

        /// <summary>
        /// Finalizer; releases the connection if Close was not called.
        /// </summary>
        ~ScreenRecordingServiceClient()
        {
            try
            {
                Close();
            }
            catch (TimeoutException)
            {
                _client.Abort();
                _client = null;
                _threadPing.Abort();
            }
        }

        /// <summary>
        /// Locks on the instance like StartRecordingService, so a close cannot interleave with a
        /// connect. It aborts the channel without calling the recorder's Shutdown and does nothing
        /// when there is no channel; errors are swallowed.
        /// </summary>
        public void Close()
        {
            lock (this)
            {
                if (_client != null)
                {
                    try
                    {
                        _threadPing.Abort();
                        _client.Abort();
                        _client = null;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// info is stored before each attempt, so a reconnect inside the loop, which resends
        /// RecorderInformation, also carries it. Both failure types reconnect and retry, up to four
        /// attempts, and the service's result is discarded.
        /// </summary>
        public void SetRecorderInformation(RecorderInformation info)
        {
            if (_client != null)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        RecorderInformation = info;
                        _client.Initialize(RecorderInformation);
                        break;
                    }
                    catch (CommunicationException)
                    {
                        // reconnect of CommunicationException
                        ReConnectClient();
                    }
                    catch (TimeoutException)
                    {
                        // reconnect if TimeoutException
                        ReConnectClient();
                    }
                }
            }
        }

        /// <summary>
        /// Sends the info argument. A timeout reconnects and retries; a communication failure
        /// reconnects once and returns false.
        /// </summary>
        public bool Initialize(RecorderInformation info)
        {
            bool result = false;
            if (_client != null)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        result = _client.Initialize(info);
                        break;
                    }
                    catch (System.ServiceModel.CommunicationException)
                    {
                        // reconnect if CommunicationException
                        ReConnectClient();
                        result = false;
                        break;
                    }
                    catch (TimeoutException)
                    {
                        // reconnect if TimeoutException
                        ReConnectClient();
                        continue;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the recorder's answer, or false when there is no channel or a communication
        /// failure occurs. For example, four timeouts in a row give false after four reconnects.
        /// </summary>
        public bool StartRecording(string fileName)
        {
            bool result = false;
            if (_client != null)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        result = _client.StartRecording(fileName);
                        break;
                    }
                    catch (CommunicationException)
                    {
                        ReConnectClient();
                        result = false;
                        break;
                    }
                    catch (TimeoutException)
                    {
                        ReConnectClient();
                        continue;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// isRestartBot defaults to false; both flags are passed through unchanged.
        /// </summary>
        public bool StopRecording(bool jobSuccess, bool isRestartBot = false)
        {
            bool result = false;
            if (_client != null)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        result = _client.StopRecording(jobSuccess, isRestartBot);
                        break;
                    }
                    catch (CommunicationException)
                    {
                        ReConnectClient();
                        result = false;
                        break;
                    }
                    catch (TimeoutException)
                    {
                        ReConnectClient();
                        continue;
                    }
                }
            }

            return result;
        }

        public bool UploadToPriorityQueue(string fileName)
        {
            bool result = false;
            if (_client != null)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        result = _client.UploadToPriorityQueue(fileName);
                        break;
                    }
                    catch (CommunicationException)
                    {
                        ReConnectClient();
                        result = false;
                        break;
                    }
                    catch (TimeoutException)
                    {
                        ReConnectClient();
                        continue;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Lets callers check the channel; the ping thread calls the channel's Ping directly
        /// instead.
        /// </summary>
        public bool Ping()
        {
            bool result = false;
            if (_client != null)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        result = _client.Ping();
                        break;
                    }
                    catch (System.ServiceModel.CommunicationException)
                    {
                        ReConnectClient();
                        result = false;
                        break;
                    }
                    catch (TimeoutException)
                    {
                        ReConnectClient();
                        continue;
                    }
                }
            }

            return result;
        }

        public bool Shutdown()
        {
            bool result = false;
            if (_client != null)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        // Set before the call so the ping thread stops pinging a recorder that is
                        // shutting down; a reconnect after a timeout turns pinging back on if it
                        // succeeds.
                        IsNeedToPing = false;
                        result = _client.Shutdown();
                        break;
                    }
                    catch (System.ServiceModel.CommunicationException)
                    {
                        ReConnectClient();
                        result = false;
                        break;
                    }
                    catch (TimeoutException)
                    {
                        ReConnectClient();
                        continue;
                    }
                }
            }

            return result;
        }

        public int GetUploadInfo(string fileName)
        {
            // Stays 0 when there is no channel or after a communication failure.
            int result = 0;
            if (_client != null)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        result = _client.GetUploadInfo(fileName);
                        break;
                    }
                    catch (System.ServiceModel.CommunicationException)
                    {
                        ReConnectClient();
                        result = 0;
                        break;
                    }
                    catch (TimeoutException)
                    {
                        ReConnectClient();
                        continue;
                    }
                }
            }

            return result;
        }

        #region Private  functions

        /// <summary>
        /// Runs until aborted. Only CommunicationException and TimeoutException are caught; each is
        /// logged and followed by a reconnect. A ping only happens while IsNeedToPing is set and a
        /// channel exists.
        /// </summary>
        private static void ThreadPing()
        {
            while (true)
            {
                try
                {
                    // Thread loop checking the service's state while running the bot.
                    if (IsNeedToPing && _client != null)
                        _client.Ping();
                    System.Threading.Thread.Sleep(SLEEP_TIME);
                }
                catch (CommunicationException exception)
                {
                    // LogFactory.Current must be set here, since it is used without a check.
                    LogFactory.Current.TraceDebug("Error while pinging BotGateway.ScreenRecorder" + exception.Message);

                    // reconnect
                    _instance.ReConnectClient();

                }
                catch (TimeoutException exception)
                {
                    LogFactory.Current.TraceDebug("Error while pinging BotGateway.ScreenRecorder" + exception.Message);
                    _instance.ReConnectClient();
                }
            }
        }

        /// <summary>
        /// Turns pinging off before rebuilding the channel so the ping thread does not use it
        /// meanwhile; CreateServiceClient turns it back on only on success. Any exception gives
        /// false with pinging left off.
        /// </summary>
        private bool ReConnectClient()
        {
            LogFactory.Current.TraceDebug("In ReconnectClient");
            IsNeedToPing = false;
            
            try
            {
                return CreateServiceClient();
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Locked on the instance so connects and Close do not overlap. Starts the recorder if no
        /// process of that name runs and waits 1 s, then makes up to 10 connection attempts 2 s
        /// apart, about 20 s in all. When all fail, or the assembly folder cannot be determined, it
        /// kills the first process with the recorder's name and returns false.
        /// </summary>
        public bool StartRecordingService()
        {
            lock (this)
            {
                if (!String.IsNullOrEmpty(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)))
                {

                    if (!Utility.IsProcessIsRunning(RECORDINGSERVICEHOST_FILENAME))
                    {
                        string serviceFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        LogFactory.Current.TraceInfo(String.Format("Starting BotGateway.ScreenRecorder... Path: {0}", serviceFolder));
                        Process.Start(Path.Combine(serviceFolder, "BotGateway.ScreenRecorder.exe"));
                        Thread.Sleep(1000);
                    }

                    // Initialize the WCF Client with contracts type and URI
                    for (int i = 0; i < 10; i++)
                    {
                        try
                        {
                            var netNamedPipeBinding = new NetNamedPipeBinding();

                            // Open, close and send wait up to five minutes and receive up to ten;
                            // the limits set to int.MaxValue raise message sizes to their maximum.
                            netNamedPipeBinding.CloseTimeout = new TimeSpan(0, 5, 0);
                            netNamedPipeBinding.OpenTimeout = new TimeSpan(0, 5, 0);
                            netNamedPipeBinding.ReceiveTimeout = new TimeSpan(0, 10, 0);
                            netNamedPipeBinding.SendTimeout = new TimeSpan(0, 5, 0);
                            netNamedPipeBinding.MaxBufferPoolSize = 2147483647;
                            netNamedPipeBinding.MaxBufferSize = 2147483647;
                            netNamedPipeBinding.MaxConnections = 10;
                            netNamedPipeBinding.MaxReceivedMessageSize = 2147483647;
                            netNamedPipeBinding.ReaderQuotas.MaxStringContentLength = 2147483647;
                            netNamedPipeBinding.ReaderQuotas.MaxDepth = 32;
                            netNamedPipeBinding.ReaderQuotas.MaxBytesPerRead = 2147483647;
                            netNamedPipeBinding.ReaderQuotas.MaxArrayLength = 2147483647;
                            netNamedPipeBinding.ReaderQuotas.MaxNameTableCharCount = 2147483647;

                            // The session id becomes the last segment of the endpoint address.
                            int sessionId = Utility.GetSessionID();
                            EndpointAddress endpointAddr = new EndpointAddress(RECORDINGSERVICE_URI + sessionId.ToString());
                            _client = new RecorderServiceClient(netNamedPipeBinding, endpointAddr);
                            _client.Open();

                            LogFactory.Current.TraceInfo("Connected to BotGateway.ScreenRecorder");
                            // A new channel gets the stored recorder information at once, so
                            // reconnects keep the recorder configured.
                            if (ScreenRecordingServiceClient.RecorderInformation != null)
                                _client.Initialize(ScreenRecordingServiceClient.RecorderInformation);

                            return true;
                        }
                        catch (Exception)
                        {
                            LogFactory.Current.TraceInfo("Failed to connect to BotGateway.ScreenRecorder, retrying." + i.ToString());
                            Thread.Sleep(2000);
                        }
                    }
                }

                LogFactory.Current.TraceInfo("Failed to start BotGateway.ScreenRecorder, killing process if it exists");
                // Attempt to kill recording service
                try
                {
                    // Only the first process with that name is killed.
                    var process = System.Diagnostics.Process.GetProcessesByName(RECORDINGSERVICEHOST_FILENAME).FirstOrDefault();

                    if (process != null)
                        process.Kill();
                }
                catch (Exception)
                {
                    LogFactory.Current.TraceInfo("Failed to kill BotGateway.ScreenRecorder");
                }

                return false;
            }
        }

        private bool CreateServiceClient()
        {
            if (StartRecordingService())
            {
                // Resumes pinging now that a channel is open.
                IsNeedToPing = true;
                return true;
            }
            else
            {
                LogFactory.Current.TraceInfo("ERROR: Could not connect to BotGateway.ScreenRecorder");
                return false;
            }
        }

        #endregion
    }
}
