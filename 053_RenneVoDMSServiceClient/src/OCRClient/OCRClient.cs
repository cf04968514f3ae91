/*
 * Keeps one process-wide connection to an OCR service host over a named pipe and forwards screen
 * capture, recognition, image and settings calls to it. The lazily created singleton starts the
 * host executable if no process of that name is running, opens a duplex WCF channel whose address
 * includes the current session ID, and pings until the host answers before it starts a background
 * ping thread. Most forwarding methods share one pattern: a CommunicationException triggers a
 * reconnect and returns a default at once, while a TimeoutException triggers a reconnect and a
 * retry, for up to four attempts. The channel field and the ping flag are static, so the ping
 * thread and callers share them, and a reconnect replays the recorded subscription IDs and enabled
 * log types. Log messages pushed by the host arrive on a callback object that filters them by type
 * and raises them to registered handlers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using RenneVo.DMS.ServiceClient.OCRService;
using Logger = RenneVo.Common.Logger;
using RenneVo.SCARCommon;
using OCRResult = RenneVo.Common.OCRResult;


namespace RenneVo.DMS.ServiceClient.OCRClient
{
    /// <summary>
    /// Construction is private. Callers reach the single instance through Instance, and Close or
    /// UnInit drop the channel.
    /// </summary>
    public class OCRClient
    {
        //Implement Singleton
        private static OCRClient _instance;

        /// <summary>
        /// Every read runs Init, so reading after UnInit builds a new client, which starts the host
        /// and connects again. The check-then-create in Init takes no lock.
        /// </summary>
        public static OCRClient Instance
        {
            get
            {
                Init();
                return _instance;
            }
        }

        /// <summary>
        /// Closes the channel and clears the singleton, so the next Instance read creates a fresh
        /// one. When nothing was ever created it does nothing.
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
        /// Runs the private constructor only when no instance exists. The constructor blocks while
        /// the host is started and the channel is opened, so the first call can take several
        /// seconds.
        /// </summary>
        public static void Init()
        {
            if (_instance == null)
            {
                _instance = new OCRClient();
            }
        }

        /// <summary>
        /// Base pipe address. CreateServiceClient appends the session ID twice to build the
        /// endpoint.
        /// </summary>
        private const string OCRSERVICE_URI = "net.pipe://localhost/RenneVo.DMS.OCRService";
        /// <summary>
        /// Process name that StartOCRService looks for. The executable it launches is this name
        /// plus ".exe", taken from the assembly's folder.
        /// </summary>
        private const string OCRSERVICEHOST_FILENAME = @"RenneVo.DMS.ServiceHost";
        /// <summary>
        /// Static, so the static ping thread and every instance method share the same proxy. Null
        /// means there is no usable connection, and each forwarding method checks it before and
        /// inside its retry loop.
        /// </summary>
        private static OCRServiceClient _client = null;
        /// <summary>
        /// Created once in CreateServiceClient and reused for each new channel. It holds the log
        /// handlers and the type filter.
        /// </summary>
        private IOCRServiceCallback _callback;

        /// <summary>
        /// What this client has asked of the host, sent again after a reconnect.
        /// </summary>
        private readonly List<Guid> _subIDs = new List<Guid>();
        /// <summary>
        /// Union of every type passed to EnableLog, minus the types passed to DisableLog.
        /// ReConnectClient sends it to a new session when it is not zero.
        /// </summary>
        private Logger.MessageType _logTypes;

        /// <summary>
        /// The loops increment tryTime at the top and test 'tryTime &lt;= MAX_TRY_TIME', so the
        /// test passes at 0, 1, 2 and 3. Each retry loop therefore makes at most four attempts.
        /// </summary>
        private const int MAX_TRY_TIME = 3;
        //thread

        private static bool IsNeedToPing = true;
        /// <summary>
        /// After each check the ping thread sleeps this many milliseconds. With no traffic the host
        /// is pinged about every 5 seconds.
        /// </summary>
        private const int SLEEP_TIME = 5000; //5s
        /// <summary>
        /// Runs the static ThreadPing. It is created with the instance but started only after the
        /// constructor's first successful ping.
        /// </summary>
        private Thread _threadPing = new Thread(ThreadPing);
        
        /// <summary>
        /// Connects on construction. The constructor returns with a null channel when the host
        /// can't be reached, so the object exists but every forwarding call yields its default.
        /// </summary>
        private OCRClient()
        {
            try
            {
                // CreateServiceClient starts the host if needed and opens the channel. When it
                // returns false, no ping is sent and no ping thread is started.
                if (CreateServiceClient())
                {
                    //wait for server to accept connection.
                    while (true)
                    {
                        try
                        {
                            // The loop has no attempt limit. It ends on the first successful ping,
                            // or when a reconnect fails, which returns with _client null and the
                            // ping thread not started.
                            _client.Ping();
                            break;
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            // ReConnectClient creates a new proxy and replays subscriptions, which
                            // are still empty at this point. Failure ends construction.
                            if (!ReConnectClient())
                            {
                                return;
                            }
                        }
                    }
                    // A background thread does not keep the process alive, so the endless ping
                    // loop won't block application exit.
                    _threadPing.IsBackground = true;
                    _threadPing.Start();
                }
            }
            catch (CommunicationException ce)
            {
                // Reached by a CommunicationException that escapes the inner loop, for example one
                // thrown from CreateServiceClient.
                Console.WriteLine(ce.Message);
                _client.Abort();
                _client = null;
                _threadPing.Abort();
            }
            catch (TimeoutException te)
            {
                // Reached by a TimeoutException from CreateServiceClient or from the first Ping,
                // because the inner loop catches only CommunicationException. The channel is
                // aborted and cleared.
                Console.WriteLine(te.Message);
                _client.Abort();
                _client = null;
                _threadPing.Abort();
            }    
        }

        /// <summary>
        /// Closes only when this object is still the singleton. A stale instance's finalizer
        /// therefore leaves alone the static channel that the current instance uses.
        /// </summary>
        ~OCRClient()
        {
            try
            {
                if (_instance == this)
                {
                    Close();
                }
            }
            catch (TimeoutException te)
            {
                Console.WriteLine(te.Message);
                _client.Abort();
                _client = null;
                _threadPing.Abort();
            }  
        }

        #region Public methods      
        
        /// <summary>
        /// Returns true when a process named RenneVo.DMS.ServiceHost is already running, or when
        /// one is launched and reaches input idle. Returns false when the folder can't be found,
        /// Process.Start gives null, or the wait returns false.
        /// </summary>
        public bool StartOCRService()
        {
            lock (this)
            {
                //
                // if OCRService is running, just return existing OCRService.
                //
                if (Utility.IsProcessIsRunning(OCRSERVICEHOST_FILENAME))
                {
                    return true;
                }

                // get current folder position
                string folder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                if (!String.IsNullOrEmpty(folder))
                {
                    var filename = Path.Combine(folder, "RenneVo.DMS.ServiceHost.exe");
                    // A missing executable makes Process.Start throw. Nothing here catches that,
                    // so it passes through CreateServiceClient and out of the constructor, which
                    // catches only communication and timeout errors.
                    var process = Process.Start(filename);

                    // WaitForInputIdle without a timeout blocks until the new process's message
                    // loop goes idle, while the instance lock is held.
                    if (process != null)
                    {
                        // waiting for the process's idle, i.e., for the process to become loaded
                        if (process.WaitForInputIdle())
                        {
                            return true;
                        }
                    }
                }
                // could not find process

                return false;
            }
        }

        /// <summary>
        /// Aborts the ping thread first, then the channel, and prints any exception to the console.
        /// The thread locks this same instance before reconnecting, so it can't reconnect while
        /// Close holds the lock. The singleton field stays set; only UnInit clears it.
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
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Starts an asynchronous locate of text matching targetRegex inside the rectangle and
        /// returns the proxy's IAsyncResult for EndLocate. It returns null when there is no
        /// channel, after a communication error, or after four timeouts in a row.
        /// </summary>
        public IAsyncResult BeginLocate(Rectangle screenCoord, String targetRegex, AsyncCallback callback, object state)
        {
            lock (this)
            {
                if (_client != null)
                {
                    // Attempt counter for the shared retry pattern: up to four tries, and only
                    // timeouts lead to another try.
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            // Checked again on each pass because a failed ReConnectClient in the
                            // previous pass leaves _client null. The loop then breaks and null is
                            // returned.
                            if (_client == null) { break; }
                            // Marks activity so that the ping thread skips its next ping.
                            IsNeedToPing = false;
                            return _client.BeginLocate(screenCoord, targetRegex, callback, state);
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            // A communication error reconnects but does not retry this call. The
                            // caller gets null and can call again on the new channel.
                            ReConnectClient();
                            return null;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            // A timeout reconnects and loops, so the request is sent again on the
                            // new channel. Trace: timeouts on attempts 1 to 4 leave tryTime at 4,
                            // the test 4 <= 3 fails, and null is returned.
                            ReConnectClient();
                            //wait till reconnection
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Completes a BeginLocate and returns the rectangles found. Unlike BeginLocate it takes no
        /// instance lock, so it can run while another thread is inside a locked call.
        /// </summary>
        public Rectangle[] EndLocate(IAsyncResult ar)
        {
            if (_client != null)
            {
                int tryTime = 0;

                while (tryTime <= MAX_TRY_TIME)
                {
                    tryTime++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        // The IAsyncResult must be the one BeginLocate returned. Null comes back
                        // on the same failure cases as BeginLocate.
                        return _client.EndLocate(ar);
                    }
                    catch (CommunicationException ce)
                    {
                        // wait till accept new connection
                        Console.WriteLine(ce.Message);
                        ReConnectClient();

                        return null;
                    }
                    catch (TimeoutException te)
                    {
                        Console.WriteLine(te.Message);
                        ReConnectClient();

                        //wait till reconnection
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Starts asynchronous recognition of the rectangle using the same retry rules as
        /// BeginLocate. Pair it with EndRecognize.
        /// </summary>
        public IAsyncResult BeginRecognize(Rectangle screenCoord, AsyncCallback callback, object state)
        {
            lock (this)
            {
                if (_client != null)
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            if (_client == null) { break; }
                            IsNeedToPing = false;
                            return _client.BeginRecognize(screenCoord, callback, state);
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            ReConnectClient();
                            return null;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            ReConnectClient();

                            //wait till reconnection
                            Console.WriteLine(te.Message);
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Completes BeginRecognize and returns the OCRResult, or null when there is no channel or
        /// a call fails. It takes no instance lock.
        /// </summary>
        public OCRResult EndRecognize(IAsyncResult ar)
        {
            if (_client != null)
            {
                int tryTime = 0;

                while (tryTime <= MAX_TRY_TIME)
                {
                    tryTime++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        return _client.EndRecognize(ar);
                    }
                    catch (CommunicationException ce)
                    {
                        // wait till accept new connection
                        Console.WriteLine(ce.Message);
                        ReConnectClient();

                        return null;
                    }
                    catch (TimeoutException te)
                    {
                        Console.WriteLine(te.Message);
                        ReConnectClient();

                        //wait till reconnection
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Asks the host for a snapshot of the rectangle and passes timeOut and
        /// SmoothOffBeforeCapture through. The ScreenSnap it returns is the type that the locate,
        /// recognize, recheck, image and cache methods take.
        /// </summary>
        public ScreenSnap ScreenSnap(Rectangle screenCoordinate, TimeSpan timeOut, bool SmoothOffBeforeCapture = false)
        {
            lock (this)
            {
                if (_client != null)
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            if (_client == null) { break; }
                            IsNeedToPing = false;
                            // The only result or null. A null from the host and a failed call look
                            // the same to the caller.
                            return _client.ScreenSnap(screenCoordinate, timeOut, SmoothOffBeforeCapture);
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            ReConnectClient();
                            return null;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            ReConnectClient();
                            //wait till reconnection
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Synchronous locate against an existing snapshot. It takes no instance lock and returns
        /// null on failure.
        /// </summary>
        public Rectangle[] LocateRegEx(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, string targetRegex)
        {
            if (_client != null)
            {
                int tryTime = 0;

                while (tryTime <= MAX_TRY_TIME)
                {
                    tryTime++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        return _client.LocateRegEx(screenCoordinate, screenSnap, info, targetRegex);
                    }
                    catch (CommunicationException ce)
                    {
                        // wait till accept new connection
                        Console.WriteLine(ce.Message);
                        ReConnectClient();

                        return null;
                    }
                    catch (TimeoutException te)
                    {
                        Console.WriteLine(te.Message);
                        ReConnectClient();

                        //wait till reconnection
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Forwards an earlier OCRResult with its location and recheck parameters to the host and
        /// returns the host's result, or null on failure.
        /// </summary>
        public OCRResult Recheck(ScreenSnap screenSnap, Rectangle location, OCRResult ocrResult, RecheckParameter[] parameters, OCRInfo info)
        {
            lock (this)
            {
                if (_client != null)
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            if (_client == null) { break; }
                            IsNeedToPing = false;
                            return _client.Recheck(screenSnap, location, ocrResult, parameters, info);
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            ReConnectClient();
                            return null;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            ReConnectClient();

                            //wait till reconnection
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Synchronous recognition of the rectangle within a snapshot. It returns null when there
        /// is no channel or a call fails.
        /// </summary>
        public OCRResult RecognizeForOCRResult(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info)
        {
            lock (this)
            {
                if (_client != null)
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            if (_client == null) { break; }
                            IsNeedToPing = false;
                            return _client.RecognizeForOCRResult(screenCoordinate, screenSnap, info);
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            ReConnectClient();
                            return null;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            ReConnectClient();

                            //wait till reconnection
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the recognized text. Null is returned for every failure, so a null reply from
        /// the host can't be told apart from a failed call.
        /// </summary>
        public string RecognizeText(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info)
        {
            lock (this)
            {
                if (_client != null)
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            if (_client == null) { break; }
                            IsNeedToPing = false;
                            return _client.RecognizeText(screenCoordinate, screenSnap, info);
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            ReConnectClient();
                            return null;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            ReConnectClient();

                            //wait till reconnection
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Asks the host to drop a snapshot's image from its cache. Failures are not reported:
        /// every path returns normally.
        /// </summary>
        public void ClearImageFromCache(ScreenSnap screenSnap)
        {
            lock (this)
            {
                if (_client != null)
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            if (_client == null) { break; }
                            IsNeedToPing = false;
                            // The explicit return after success stops the loop. Without it the
                            // call would be repeated on each remaining pass.
                            _client.ClearImageFromCache(screenSnap);
                            return;
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            ReConnectClient();
                            return;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            ReConnectClient();

                            //wait till reconnection
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the captured bitmap for the rectangle, or null on failure.
        /// </summary>
        public Bitmap ScreenCapture(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info)
        {
            lock (this)
            {
                if (_client != null)
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            if (_client == null) { break; }
                            IsNeedToPing = false;
                            return _client.ScreenCapture(screenCoordinate, screenSnap, info);
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            ReConnectClient();
                            return null;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            ReConnectClient();
                            //wait till reconnection
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the capture and fills blobList with the rectangles the host reports. showBlobs
        /// is passed through.
        /// </summary>
        public Bitmap ScreenCaptureAndShowBlobs(Rectangle screenCoordinate, ScreenSnap screenSnap, out Rectangle[] blobList, OCRInfo info, bool showBlobs)
        {
            lock (this)
            {
                // An out parameter must be assigned on every path, including the null-channel and
                // failure returns, so it starts as null. A successful call overwrites it.
                blobList = null;
                if (_client != null)
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            if (_client == null) { break; }
                            IsNeedToPing = false;
                            // The proxy takes the out argument first, so the order differs from
                            // this method's signature.
                            return _client.ScreenCaptureAndShowBlobs(out blobList, screenCoordinate, screenSnap, info, showBlobs);
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            ReConnectClient();
                            return null;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            ReConnectClient();
                            //wait till reconnection
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Captures and recognizes in one call without a ScreenSnap from the caller. It returns
        /// null on failure.
        /// </summary>
        public OCRResult ScreenCaptureAndRecognize(Rectangle screenCoordinate, OCRInfo info)
        {
            lock (this)
            {
                if (_client != null)
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            if (_client == null) { break; }
                            IsNeedToPing = false;
                            return _client.ScreenCaptureAndRecognize(screenCoordinate, info);
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            ReConnectClient();
                            return null;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            ReConnectClient();
                            //wait till reconnection
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Asynchronous recognition with an OCRInfo. Pair it with EndRecognizeWithSCARInfo. It
        /// returns null on the same failures as BeginLocate.
        /// </summary>
        public IAsyncResult BeginRecognizeWithSCARInfo(Rectangle screenCoordinate, OCRInfo info, AsyncCallback callback, object state)
        {
            lock (this)
            {
                if (_client != null)
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            if (_client == null) { break; }
                            IsNeedToPing = false;
                            return _client.BeginRecognizeWithSCARInfo(screenCoordinate, info, callback, state);
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            ReConnectClient();
                            return null;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            ReConnectClient();

                            //wait till reconnection
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Completes BeginRecognizeWithSCARInfo without taking the instance lock. It returns null
        /// on failure.
        /// </summary>
        public OCRResult EndRecognizeWithSCARInfo(IAsyncResult ar)
        {
            if (_client != null)
            {
                int tryTime = 0;

                while (tryTime <= MAX_TRY_TIME)
                {
                    tryTime++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        return _client.EndRecognizeWithSCARInfo(ar);
                    }
                    catch (CommunicationException ce)
                    {
                        // wait till accept new connection
                        Console.WriteLine(ce.Message);
                        ReConnectClient();

                        return null;
                    }
                    catch (TimeoutException te)
                    {
                        Console.WriteLine(te.Message);
                        ReConnectClient();

                        //wait till reconnection
                    }
                }
            }
            return null;
        }

        public void SetSnapDelay(int snapDelay)
        {
            lock (this)
            {
                if (_client != null)
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            if (_client == null) { break; }
                            IsNeedToPing = false;
                            return;
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            ReConnectClient();
                            return;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            ReConnectClient();

                            //wait till reconnection
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the flag to the host and returns on success or after a communication error.
        /// Timeouts retry up to four attempts, and no failure is reported.
        /// </summary>
        public void SetSmoothTextManually(bool isSetManually)
        {
            lock (this)
            {
                if (_client != null)
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            if (_client == null) { break; }
                            IsNeedToPing = false;
                            _client.SetSmoothTextManually(isSetManually);
                            return;
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            ReConnectClient();
                            return;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            ReConnectClient();

                            //wait till reconnection
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the on/off flag to the host with the same retry and silent-failure behaviour as
        /// SetSmoothTextManually.
        /// </summary>
        public void SetSmoothText(bool isOn)
        {
            lock (this)
            {
                if (_client != null)
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            if (_client == null) { break; }
                            IsNeedToPing = false;
                            _client.SetSmoothText(isOn);
                            return;
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            ReConnectClient();
                            return;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            ReConnectClient();

                            //wait till reconnection
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the host's list of training files. Null means no channel or a failed call, which
        /// is different from an empty array from the host.
        /// </summary>
        public string[] GetTrainingFiles()
        {
            lock (this)
            {
                if (_client != null)
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            if (_client == null) { break; }
                            IsNeedToPing = false;
                            return _client.GetTrainingFiles();
                        }
                        catch (CommunicationException ce)
                        {
                            // wait till accept new connection
                            Console.WriteLine(ce.Message);
                            ReConnectClient();
                            return null;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            ReConnectClient();

                            //wait till reconnection
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Probes the channel with one Ping and maps any exception to false. Unlike the forwarding
        /// methods it neither reconnects nor clears IsNeedToPing, so recovery after false is left
        /// to the ping thread or the next forwarded call.
        /// </summary>
        public bool IsRunning()
        {
            if (_client != null)
            {
                try
                {
                    _client.Ping();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// One attempt without reconnect: true when the host accepted the value, false when there
        /// is no channel or any exception was thrown.
        /// </summary>
        public bool SetMaxScreenSnaps(int num)
        {
            if (_client != null)
            {
                try
                {
                    _client.SetMaxScreenSnaps(num);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same single-attempt behaviour as SetMaxScreenSnaps, for the screen-info limit.
        /// </summary>
        public bool SetMaxScreenInfos(int num)
        {
            if (_client != null)
            {
                try
                {
                    _client.SetMaxScreenInfos(num);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same single-attempt behaviour. The folder string is passed to the host unchanged and is
        /// not checked here.
        /// </summary>
        public bool SetDataFolder(string dataFolder)
        {
            if (_client != null)
            {
                try
                {
                    _client.SetDataFolder(dataFolder);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the host's status object, or null on failure. It takes no instance lock.
        /// </summary>
        public ServiceStatus GetServiceStatus()
        {
            if (_client != null)
            {
                int tryTime = 0;

                while (tryTime <= MAX_TRY_TIME)
                {
                    tryTime++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        return _client.GetServiceStatus();
                    }
                    catch (CommunicationException ce)
                    {
                        // wait till accept new connection
                        Console.WriteLine(ce.Message);
                        ReConnectClient();
                        return null;
                    }
                    catch (TimeoutException te)
                    {
                        Console.WriteLine(te.Message);
                        ReConnectClient();
                        //wait till reconnection
                    }
                }
            }
            return null;
        }

        #endregion

        #region Subscribe and UnSubscribe

        /// <summary>
        /// Records the ID, then subscribes on the host. A timeout retries, a communication error
        /// reconnects and stops, and success stops.
        /// </summary>
        public void Subscribe(Guid subID)
        {
            // The ID is recorded before the host is contacted and kept even when the call fails,
            // so the next successful reconnect sends it. An ID already present is not added a
            // second time.
            if (!_subIDs.Contains(subID))
                _subIDs.Add(subID);
            if (_client != null)
            {
                int tryTime = 0;

                while (tryTime <= MAX_TRY_TIME)
                {
                    tryTime++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        _client.Subscribe(subID);
                    }
                    catch (CommunicationException ce)
                    {
                        // wait till accept new connection
                        Console.WriteLine(ce.Message);
                        // ReConnectClient replays _subIDs, which now holds this ID, so the loop
                        // stops instead of sending it again.
                        ReConnectClient();
                        break;
                    }
                    catch (TimeoutException te)
                    {
                        Console.WriteLine(te.Message);
                        // After a timeout the reconnect has already replayed the list including
                        // this ID, and continue then sends Subscribe once more on the new channel.
                        ReConnectClient();

                        //wait till reconnection
                        continue;
                    }
                    // Reached only after a successful call. Without it the loop would subscribe
                    // again on each remaining pass.
                    break;
                }
            }
        }

        public void UnSubscribe(Guid subID)
        {
            // Removed locally first so that no later reconnect replays it, even if the host call
            // below fails. Removing an unknown ID is a no-op.
            _subIDs.Remove(subID);
            if (_client != null)
            {
                int tryTime = 0;

                while (tryTime <= MAX_TRY_TIME)
                {
                    tryTime++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        _client.UnSubscribe(subID);
                    }
                    catch (CommunicationException ce)
                    {
                        // wait till accept new connection
                        Console.WriteLine(ce.Message);
                        ReConnectClient();
                        break;
                    }
                    catch (TimeoutException te)
                    {
                        Console.WriteLine(te.Message);
                        ReConnectClient();

                        //wait till reconnection
                        continue;
                    }
                    break;
                }
            }
        }

        #endregion

        #region Log
        /// <summary>
        /// Adds types both locally and on the host, using the same retry shape as Subscribe.
        /// </summary>
        public void EnableLog(Logger.MessageType types)
        {
            // Bits accumulate. EnableLog(A) then EnableLog(B) leaves A|B, and a later reconnect
            // sends A|B in a single EnableLog call.
            _logTypes |= types;
            if (_client != null)
            {
                int tryTime = 0;

                while (tryTime <= MAX_TRY_TIME)
                {
                    tryTime++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        // Only the newly passed types are sent. The host is given the full mask
                        // only during a reconnect.
                        _client.EnableLog(types);
                    }
                    catch (CommunicationException ce)
                    {
                        // wait till accept new connection
                        Console.WriteLine(ce.Message);
                        ReConnectClient();
                        break;
                    }
                    catch (TimeoutException te)
                    {
                        Console.WriteLine(te.Message);
                        ReConnectClient();

                        //wait till reconnection
                        continue;
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Removes types both locally and on the host, with the same retry shape as EnableLog.
        /// </summary>
        public void DisableLog(Logger.MessageType types)
        {
            // '&= ~types' clears just the given bits: from A|B, DisableLog(B) leaves A. Bits that
            // were never enabled are unaffected.
            _logTypes &= ~types;
            if (_client != null)
            {
                int tryTime = 0;

                while (tryTime <= MAX_TRY_TIME)
                {
                    tryTime++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        _client.DisableLog(types);
                    }
                    catch (CommunicationException ce)
                    {
                        // wait till accept new connection
                        Console.WriteLine(ce.Message);
                        ReConnectClient();
                        break;
                    }
                    catch (TimeoutException te)
                    {
                        Console.WriteLine(te.Message);
                        ReConnectClient();

                        //wait till reconnection
                        continue;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Registers a handler on the callback object. Before any channel attempt _callback is null
        /// and the call does nothing. The types passed replace the callback's filter rather than
        /// extending it, and the filter applies to every handler.
        /// </summary>
        public void SubcribeLogCallback(Logger.MessageType types, Logger.CallBackLogEventHandler onSendLog)
        {
            if (_callback != null)
            {
                (_callback as OCRServiceCallback).Subcribe(types, onSendLog);
            }
        }

        /// <summary>
        /// Removes the handler from the callback object. The type filter is left as it was.
        /// </summary>
        public void UnsubcribeLogCallback(Logger.CallBackLogEventHandler onSendLog)
        {
            if (_callback != null)
            {
                (_callback as OCRServiceCallback).Unsubcribe(onSendLog);
            }
        }
        #endregion

        /// <summary>
        /// Reduce colors of image on OCRService.
        /// </summary>
        public Bitmap ReduceColors(ScreenSnap screenSnap, OCRInfo info)
        {
            // Returns the host's reduced-colour bitmap. The proxy method is named ReduceColor. It
            // takes no lock and returns null on failure.
            if (_client != null)
            {
                int tryTime = 0;

                while (tryTime <= MAX_TRY_TIME)
                {
                    tryTime++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        return _client.ReduceColor(screenSnap, info);
                    }
                    catch (CommunicationException ce)
                    {
                        // wait till accept new connection
                        Console.WriteLine(ce.Message);
                        ReConnectClient();

                        return null;
                    }
                    catch (TimeoutException te)
                    {
                        Console.WriteLine(te.Message);
                        ReConnectClient();

                        //wait till reconnection
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get source image from cache on OCRService for comparing two colored images directly.
        /// </summary>
        public Bitmap GetSourceImage(ScreenSnap screenSnap, OCRInfo info)
        {
            // Returns the cached source bitmap, or null when there is no channel or a call fails.
            if (_client != null)
            {
                int tryTime = 0;

                while (tryTime <= MAX_TRY_TIME)
                {
                    tryTime++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        return _client.GetSourceImage(screenSnap, info);
                    }
                    catch (CommunicationException ce)
                    {
                        // wait till accept new connection
                        Console.WriteLine(ce.Message);
                        ReConnectClient();

                        return null;
                    }
                    catch (TimeoutException te)
                    {
                        Console.WriteLine(te.Message);
                        ReConnectClient();

                        //wait till reconnection
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get original image from cache on OCRService.
        /// </summary>
        public Bitmap GetOriginalImage(Rectangle screencoordinate, ScreenSnap screenSnap, OCRInfo info)
        {
            // Returns the original bitmap for the rectangle from the host cache, or null on
            // failure.
            if (_client != null)
            {
                int tryTime = 0;

                while (tryTime <= MAX_TRY_TIME)
                {
                    tryTime++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        return _client.GetOriginalImage(screencoordinate, screenSnap, info);
                    }
                    catch (CommunicationException ce)
                    {
                        // wait till accept new connection
                        Console.WriteLine(ce.Message);
                        ReConnectClient();

                        return null;
                    }
                    catch (TimeoutException te)
                    {
                        Console.WriteLine(te.Message);
                        ReConnectClient();
                        //wait till reconnection
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns 1.0f for every failure, which is the same as an unscaled result, so a caller
        /// can't tell failure from a real factor of one.
        /// </summary>
        public float GetZoomFactor(ScreenSnap screenSnap, OCRInfo info)
        {
            if (_client != null)
            {
                int tryTime = 0;

                while (tryTime <= MAX_TRY_TIME)
                {
                    tryTime++;
                    try
                    {
                        if (_client == null) { break; }
                        IsNeedToPing = false;
                        return _client.GetZoomFactor(screenSnap, info);
                    }
                    catch (CommunicationException ce)
                    {
                        // wait till accept new connection
                        Console.WriteLine(ce.Message);
                        ReConnectClient();
                        return 1.0f;
                    }
                    catch (TimeoutException te)
                    {
                        Console.WriteLine(te.Message);
                        ReConnectClient();
                        //wait till reconnection
                    }
                }
            }
            return 1.0f;
        }

        /// <summary>
        /// Endless loop that ends only when Close aborts the thread or the process exits. Each pass
        /// either pings, when no call has cleared IsNeedToPing since the last pass, or re-arms the
        /// flag, and then sleeps.
        /// </summary>
        static void ThreadPing()
        {
            while (true)
            {
                try
                {
                    if (IsNeedToPing)
                    {
                        // No ping is sent while the channel is null. The thread just keeps
                        // sleeping and re-checking.
                        if (_client != null)
                        {
                            _client.Ping();
                        }
                    }
                    else
                    {
                        // Re-arms the flag. The next pass pings unless a forwarded call clears the
                        // flag again during the sleep.
                        IsNeedToPing = true;
                    }
                    // The sleep is inside the try, so after an exception the loop reconnects and
                    // goes straight into the next pass without waiting.
                    Thread.Sleep(SLEEP_TIME);
                }
                catch (CommunicationException ce)
                {
                    // wait till accept new connection
                    Console.WriteLine(ce.Message);
                    // The method is static, so it reads Instance instead of holding a reference.
                    // If UnInit has cleared the singleton, this read creates a new one. The lock
                    // serialises the reconnect with Close and the locked forwarding methods.
                    var inst = Instance;
                    lock (inst)
                    {
                        inst.ReConnectClient();
                    }
                }
                catch (TimeoutException te)
                {
                    Console.WriteLine(te.Message);
                    // Same recovery as for a communication error: reconnect under the instance
                    // lock, then continue the loop.
                    var inst = Instance;
                    lock (inst)
                    {
                        inst.ReConnectClient();
                    }
                }
            }
        }

        //Create channel between Client and OCRService
        private bool CreateServiceClient()
        {
            // Returns true only when a channel opened and the client process ID was sent. It
            // returns false when the host could not be started or all four attempts failed, and
            // then _client is null.
            try
            {
                // The host process must be running before the pipe can be opened, so it is started
                // or found first.
                if (StartOCRService())
                {
                    int tryTime = 0;

                    while (tryTime <= MAX_TRY_TIME)
                    {
                        tryTime++;
                        try
                        {
                            // Five-minute open, close and send timeouts and a ten-minute receive
                            // timeout. The message, buffer and reader-quota limits are raised to
                            // Int32.MaxValue (2147483647), well above the binding defaults, which
                            // lets bitmap replies fit in one message. The binding allows up to 10
                            // connections.
                            var netPipeBinding = new NetNamedPipeBinding()
                            {
                                CloseTimeout = new TimeSpan(0, 5, 0),
                                OpenTimeout = new TimeSpan(0, 5, 0),
                                ReceiveTimeout = new TimeSpan(0, 10, 0),
                                SendTimeout = new TimeSpan(0, 5, 0),

                                MaxBufferPoolSize = 2147483647,
                                MaxBufferSize = Int32.MaxValue,
                                MaxConnections = 10,
                                MaxReceivedMessageSize = 2147483647,
                                ReaderQuotas =
                                {
                                    MaxStringContentLength = Int32.MaxValue,
                                    MaxDepth = 32,
                                    MaxBytesPerRead = Int32.MaxValue,
                                    MaxArrayLength = Int32.MaxValue,
                                    MaxNameTableCharCount = Int32.MaxValue
                                }
                            };
                            // Session ID of the current process, used to tell pipes in different
                            // sessions apart.
                            int KEY = Utility.GetSessionID();
                            
                            var endPointAddr = new EndpointAddress(OCRSERVICE_URI + KEY.ToString() + "/" + KEY.ToString());

                            // create connection
                            // The callback object must exist before the client, since the
                            // InstanceContext wraps it. It is made once, so log handlers and the
                            // filter carry over to a new connection.
                            if (_callback == null)
                                _callback = new OCRServiceCallback();
                            _client = new OCRServiceClient(new InstanceContext(_callback), netPipeBinding, endPointAddr);
                            // If Open or SetClientProcessID throws a communication or timeout
                            // error, _client is set to null and another attempt follows after the
                            // pause.
                            _client.Open();
                            // Sends this process's ID to the host right after the channel opens,
                            // before any other call on it.
                            _client.SetClientProcessID(Process.GetCurrentProcess().Id);
                        }
                        catch (CommunicationException ce)
                        {
                            Console.WriteLine(ce.Message);
                            _client = null;
                        }
                        catch (TimeoutException te)
                        {
                            Console.WriteLine(te.Message);
                            _client = null;
                        }
                        // Pauses 2 seconds after each failed attempt, including the last. Four
                        // failures cost about 8 seconds of sleep plus any time spent waiting on
                        // the open timeout.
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
                        return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Wraps CreateServiceClient and swallows its exceptions. After a failed reconnect _client
        /// is null, so later calls return their defaults until a connect succeeds. The new session
        /// is given this client's subscriptions and log types again; an ID the host still holds
        /// for the old channel is dropped first.
        /// </summary>
        private bool ReConnectClient()
        {
            try
            {
                if (!CreateServiceClient())
                    return false;
                // Iterates a copy, so a change to _subIDs during the loop does not break the
                // enumeration.
                foreach (Guid subID in _subIDs.ToArray())
                {
                    _client.UnSubscribe(subID);
                    _client.Subscribe(subID);
                }
                // A zero mask sends nothing. Otherwise every accumulated type goes out in one
                // call.
                if (_logTypes != 0)
                    _client.EnableLog(_logTypes);
                return true;
            }
            catch (Exception ex)
            {
                // An exception during the replay is printed and false is returned, while _client
                // still refers to the newly opened channel.
                Console.WriteLine(ex.Message);
            }
            return false;
        }
    }

    /// <summary>
    /// UseSynchronizationContext = false makes WCF deliver host callbacks on its own threads
    /// instead of posting them to a captured context such as a UI thread. Handlers that touch
    /// Windows Forms controls must marshal the call themselves.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    class OCRServiceCallback : IOCRServiceCallback
    {
        /// <summary>
        /// Type filter that Subcribe sets. While it is zero, only a message whose type is itself
        /// zero passes.
        /// </summary>
        private Logger.MessageType _messageTypes;

        /// <summary>
        /// Handlers registered through Subcribe. It is raised with a null sender.
        /// </summary>
        event Logger.CallBackLogEventHandler _onSendLog;

        /// <summary>
        /// Forwards a host log message only when every bit of type is in the filter. Trace: with
        /// filter A|B, type A gives (A|B)&amp;A = A and passes, while type A|C gives A, which is
        /// not A|C, so it is dropped.
        /// </summary>
        public void OnSendLog(Logger.MessageType type, string message)
        {
            if ((_messageTypes & type) == type)
            {
                if (_onSendLog != null)
                {
                    var arg = new Logger.LogEventArgs()
                    {
                        Type = type,
                        Message = message
                    };
                    // Handlers run one after another on the thread WCF used for the callback.
                    _onSendLog.Invoke(null, arg);
                }
            }
        }

        public IAsyncResult BeginOnSendLog(Logger.MessageType type, string message, AsyncCallback callback, object asyncState)
        {
            return null;
        }

        public void EndOnSendLog(IAsyncResult result)
        {
            return;
        }

        /// <summary>
        /// Replaces the filter for all handlers. A null handler only updates the filter. Adding the
        /// same handler twice makes it run twice per message.
        /// </summary>
        public void Subcribe(Logger.MessageType types, Logger.CallBackLogEventHandler onSendLog)
        {            
            _messageTypes = types;
            if (onSendLog != null)
            {
                _onSendLog += onSendLog;
            }
        }

        /// <summary>
        /// Removes one registration of the handler. A null handler does nothing, and the filter is
        /// left unchanged.
        /// </summary>
        public void Unsubcribe(Logger.CallBackLogEventHandler onSendLog)
        {
            if (onSendLog != null)
            {
                _onSendLog -= onSendLog;
            }
        }
    }

}
