/*
 * Routes log messages from a shared Logger to pluggable sinks, keyed by a string log id.
 * LogFactory keeps a static dictionary of LogInstance objects, and Create, Close and Close-all run
 * under one lock. For a given id, Create builds either a RemoteLogger alone, or a Logger plus one
 * sink per File or Callback flag. A sink's Init must run before its Subcribe. Subcribe attaches
 * one handler per MessageType flag to the Logger, and those handlers write each message to a daily
 * file or pass it to a single callback. Closing detaches and closes the sinks before the Logger or
 * RemoteLogger.
 */
namespace RenneVo.Common.Logger
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Collections.Generic;

    /// <summary>
    /// Create stores this delegate on RemoteLogger.OnRemoteLoggerInit together with the log id,
    /// before calling RemoteLogger.Init.
    /// </summary>
    public delegate void RemoteLoggerInit(string remoteIp, int port, string logId);

    /// <summary>
    /// Per-id state. Create fills either Logger or RemoteLogger, never both, so code reading one of
    /// them must allow for null.
    /// </summary>
    class LogInstance
    {
         public Logger Logger { get; set; }
        public RemoteLogger RemoteLogger { get; set; }
        /// <summary>
        /// Keyed by LogType, so each instance holds at most one sink per type, and a second Add for
        /// the same key would throw.
        /// </summary>
        public Dictionary<LogType, ISubcribeLogger> SubcribeLogInstances { get; set; }

        public LogInstance()
        {
            SubcribeLogInstances = new Dictionary<LogType, ISubcribeLogger>();
        }
    }

    public delegate void CallBackLogEventHandler(object sender, LogEventArgs arg);

    /// <summary>
    /// Forwards every subscribed message, whatever its level, to one OnReceiveLog handler. Handlers
    /// are set with SetOnReceiveLog and removed in Close.
    /// </summary>
    public class CallBackLogger : ISubcribeLogger
    {
        public event CallBackLogEventHandler OnReceiveLog;

        /// <summary>
        /// Each MessageType flag is tested on its own, so combined flags such as Error|Warning
        /// attach several handlers in one call. A null logger does nothing.
        /// </summary>
        public void Subcribe(Logger logger, MessageType types)
        {
            if(logger != null)
            {
                if ((types & MessageType.Debug) == MessageType.Debug)
                {
                    logger.SubcribeEvent(MessageType.Debug, OnDebugLogReceive);
                }

                if ((types & MessageType.Error) == MessageType.Error)
                {
                    logger.SubcribeEvent(MessageType.Error, OnErrorLogReceive);
                }

                if ((types & MessageType.Warning) == MessageType.Warning)
                {
                    logger.SubcribeEvent(MessageType.Warning, OnWarningLogReceive);
                }

                if ((types & MessageType.Info) == MessageType.Info)
                {
                    logger.SubcribeEvent(MessageType.Info, OnInfoLogReceive);
                }

                if ((types & MessageType.Verbose) == MessageType.Verbose)
                {
                    logger.SubcribeEvent(MessageType.Verbose, OnVerboseLogReceive);
                }
            }
        }

        /// <summary>
        /// Detaches only the handlers whose flags are set in types, so a sink can narrow its levels
        /// without being closed.
        /// </summary>
        public void UnSubcribe(Logger logger, MessageType types)
        {
            if(logger != null)
            {
                if ((types & MessageType.Debug) == MessageType.Debug)
                {
                    logger.UnSubcribeEvent(MessageType.Debug, OnDebugLogReceive);
                }

                if ((types & MessageType.Error) == MessageType.Error)
                {
                    logger.UnSubcribeEvent(MessageType.Error, OnErrorLogReceive);
                }

                if ((types & MessageType.Warning) == MessageType.Warning)
                {
                    logger.UnSubcribeEvent(MessageType.Warning, OnWarningLogReceive);
                }

                if ((types & MessageType.Info) == MessageType.Info)
                {
                    logger.UnSubcribeEvent(MessageType.Info, OnInfoLogReceive);
                }

                if ((types & MessageType.Verbose) == MessageType.Verbose)
                {
                    logger.UnSubcribeEvent(MessageType.Verbose, OnVerboseLogReceive);
                }
            }
        }

        /// <summary>
        /// Returns true without any setup, because forwarding to a callback needs no resource.
        /// </summary>
        public bool Init(Logger logger)
        {
            return true;
        }

        /// <summary>
        /// Detaches all five handlers whatever was subscribed, then drops the callback, so a later
        /// SetOnReceiveLog can install a new one.
        /// </summary>
        public void Close(Logger logger)
        {
            if (logger != null)
            {
                logger.UnSubcribeEvent(MessageType.Debug, OnDebugLogReceive);
                logger.UnSubcribeEvent(MessageType.Error, OnErrorLogReceive);
                logger.UnSubcribeEvent(MessageType.Warning, OnWarningLogReceive);
                logger.UnSubcribeEvent(MessageType.Info, OnInfoLogReceive);
                logger.UnSubcribeEvent(MessageType.Verbose, OnVerboseLogReceive);
            }

            OnReceiveLog = null;
        }

        /// <summary>
        /// The first non-null handler wins. Later calls are ignored until Close clears the event,
        /// and a null argument is ignored too.
        /// </summary>
        public void SetOnReceiveLog(CallBackLogEventHandler onReceiveLog)
        {
            if(OnReceiveLog == null && onReceiveLog != null)
            {
                OnReceiveLog += onReceiveLog;
            }
        }

        void OnDebugLogReceive(object sender, LogEventArgs arg)
        {
            SendLog(arg);
        }

        void OnErrorLogReceive(object sender, LogEventArgs arg)
        {
            SendLog(arg);
        }

        void OnWarningLogReceive(object sender, LogEventArgs arg)
        {
            SendLog(arg);
        }

        void OnInfoLogReceive(object sender, LogEventArgs arg)
        {
            SendLog(arg);
        }

        void OnVerboseLogReceive(object sender, LogEventArgs arg)
        {
            SendLog(arg);
        }

        /// <summary>
        /// Drops null arguments and empty messages. The callback receives a null sender instead of
        /// the Logger that raised the event.
        /// </summary>
        void SendLog(LogEventArgs arg)
        {
            if (arg != null && 
               (!string.IsNullOrEmpty(arg.Message)) && 
               OnReceiveLog != null)
            {
                OnReceiveLog(null, arg);
            }
        }
    }

    /// <summary>
    /// Appends each subscribed message as one line to a per-day file. The writer is opened in Init,
    /// flushed on every line and closed in Close.
    /// </summary>
    public class FileLogger : ISubcribeLogger
    {
        /// <summary>
        /// Read only in Init, so it must be set before Init. When it is null,
        /// Application.UserAppDataPath is used, and "\\logs" is always appended.
        /// </summary>
        public string LogFolder { get; set; }
        public string LogFileNamePrefix { get; set; }
        /// <summary>
        /// Null before Init, after a failed Init and after Close. WriteToFile checks it, so
        /// messages arriving at those times are dropped.
        /// </summary>
        private StreamWriter _streamWriter = null;

        public void Subcribe(Logger logger, MessageType types)
        {
            if(logger != null)
            {
                if ((types & MessageType.Debug) == MessageType.Debug)
                {
                    logger.SubcribeEvent(MessageType.Debug, OnDebugLogReceive);
                }

                if ((types & MessageType.Error) == MessageType.Error)
                {
                    logger.SubcribeEvent(MessageType.Error, OnErrorLogReceive);
                }

                if ((types & MessageType.Warning) == MessageType.Warning)
                {
                    logger.SubcribeEvent(MessageType.Warning, OnWarningLogReceive);
                }

                if ((types & MessageType.Info) == MessageType.Info)
                {
                    logger.SubcribeEvent(MessageType.Info, OnInfoLogReceive);
                }

                if ((types & MessageType.Verbose) == MessageType.Verbose)
                {
                    logger.SubcribeEvent(MessageType.Verbose, OnVerboseLogReceive);
                }
            }
        }

        public void UnSubcribe(Logger logger, MessageType types)
        {
            if (logger != null)
            {
                if ((types & MessageType.Debug) == MessageType.Debug)
                {
                    logger.UnSubcribeEvent(MessageType.Debug, OnDebugLogReceive);
                }

                if ((types & MessageType.Error) == MessageType.Error)
                {
                    logger.UnSubcribeEvent(MessageType.Error, OnErrorLogReceive);
                }

                if ((types & MessageType.Warning) == MessageType.Warning)
                {
                    logger.UnSubcribeEvent(MessageType.Warning, OnWarningLogReceive);
                }

                if ((types & MessageType.Info) == MessageType.Info)
                {
                    logger.UnSubcribeEvent(MessageType.Info, OnInfoLogReceive);
                }

                if ((types & MessageType.Verbose) == MessageType.Verbose)
                {
                    logger.UnSubcribeEvent(MessageType.Verbose, OnVerboseLogReceive);
                }
            }
        }

        public bool Init(Logger logger)
        {
            try
            {
                // CreateDirectory builds any missing parent folders as well, so a deep LogFolder
                // path works on first run.
                string logPath = (LogFolder ?? Application.UserAppDataPath ) + "\\logs";
                if(!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }

                // The name is the prefix (or the process name when the prefix is null), an
                // underscore, the four-digit year, the month and day padded to two digits, and
                // ".log". For example, prefix "app" with month 3 and day 7 gives
                // "app_<year>0307.log".
                string timestampStr = string.Format("{0}_{1}{2}{3}.log", LogFileNamePrefix ?? Process.GetCurrentProcess().ProcessName, DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString("00"), DateTime.Now.Day.ToString("00"));
                string logFileName = string.Format("{0}\\{1}", logPath, timestampStr);
                // Opened in append mode, so a second Init on the same day continues the existing
                // file. The date is read only here, so every line through this writer goes to that
                // one file.
                _streamWriter = new StreamWriter(logFileName, true);
                return true;
            }
            catch (Exception exp)
            {
                // Failure is reported only on the console and by returning false. Create discards
                // that result, so the sink stays registered with a null writer and writes nothing.
                Console.WriteLine("An error occured: {0}", exp.Message);
                _streamWriter = null;
                return false;
            }
        }

        /// <summary>
        /// Handlers are detached before the writer is closed, so no event can reach WriteToFile
        /// while the writer is being closed.
        /// </summary>
        public void Close(Logger logger)
        {
            if (logger != null)
            {
                logger.UnSubcribeEvent(MessageType.Debug, OnDebugLogReceive);
                logger.UnSubcribeEvent(MessageType.Error, OnErrorLogReceive);
                logger.UnSubcribeEvent(MessageType.Warning, OnWarningLogReceive);
                logger.UnSubcribeEvent(MessageType.Info, OnInfoLogReceive);
                logger.UnSubcribeEvent(MessageType.Verbose, OnVerboseLogReceive);
            }

            if (_streamWriter != null)
            {
                _streamWriter.Flush();
                _streamWriter.Close();
                _streamWriter.Dispose();
                _streamWriter = null;
            }
        }

        /// <summary>
        /// A null argument is skipped here. An empty message is filtered later in WriteToFile.
        /// </summary>
        void OnDebugLogReceive(object sender, LogEventArgs arg)
        {
            if(arg != null)
            {
                WriteToFile(arg.Message);
            }
        }

        void OnErrorLogReceive(object sender, LogEventArgs arg)
        {
            if (arg != null)
            {
                WriteToFile(arg.Message);
            }
        }

        void OnWarningLogReceive(object sender, LogEventArgs arg)
        {
            if (arg != null)
            {
                WriteToFile(arg.Message);
            }
        }

        void OnInfoLogReceive(object sender, LogEventArgs arg)
        {
            if (arg != null)
            {
                WriteToFile(arg.Message);
            }
        }

        void OnVerboseLogReceive(object sender, LogEventArgs arg)
        {
            if (arg != null)
            {
                WriteToFile(arg.Message);
            }
        }

        /// <summary>
        /// Flushing after each line keeps the file current while it stays open, at the cost of one
        /// flush per message.
        /// </summary>
        void WriteToFile(string message)
        {
            if(!string.IsNullOrEmpty(message) && _streamWriter != null)
            {
                _streamWriter.WriteLine(message);
                _streamWriter.Flush();
            }
        }
    }

    /// <summary>
    /// Carries the level and text of a message. Both sinks shown here use only Message and ignore
    /// Type.
    /// </summary>
    public class LogEventArgs : EventArgs
    {
        public MessageType Type { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// Static registry of logs by id. Create and both Close overloads lock _sync. Get, GetRemoteLog
    /// and GetSubcribeLog read the dictionary without taking the lock.
    /// </summary>
    public class LogFactory
    {
        /// <summary>
        /// Create a log
        /// </summary>
        /// <param name="logId">LogId</param>        
        /// <returns>False if logId already exists, otherwise true</returns>
        public static bool Create(string logId, LogType types, RemoteLoggerInit onRemoteLoggerInit = null, string logFolder = null, string logFileNamePrefix = null)
        {
            // Serializes the check for an existing id and the add, so two callers with the same id
            // cannot both register it.
            lock(_sync)
            {
                // A duplicate id leaves the existing instance untouched and returns false.
                if(_logInstances.ContainsKey(logId))
                {
                    return false;
                }

                LogInstance instance = new LogInstance();
                // The instance is registered before its loggers are built. If a constructor or
                // Init throws, the id stays present with a partly built instance, and a retry with
                // that id returns false.
                _logInstances.Add(logId, instance);

                // RemoteLog excludes the other types. With it set, no Logger is made, so Get
                // returns null and the File and Callback flags are ignored.
                if ((types & LogType.RemoteLog ) == LogType.RemoteLog)
                {
                    instance.RemoteLogger = new RemoteLogger();
                    instance.RemoteLogger.OnRemoteLoggerInit = onRemoteLoggerInit;
                    instance.RemoteLogger.LogId = logId;
                    instance.RemoteLogger.Init();
                }
                else
                {
                    instance.Logger = new Logger();
                    instance.Logger.Init();

                    // Traverse every type of LogType;
                    foreach (LogType type in Enum.GetValues(typeof(LogType)))
                    {
                        // see if the type is included in parameter types
                        if ((types & type) == type)
                        {
                            // Enum.GetValues yields every named LogType value, and each one whose
                            // bits all lie in types reaches this switch. Only File and Callback
                            // build a sink. For example, types = File|Callback yields two sinks.
                            ISubcribeLogger logger = null;
                            switch (type)
                            {
                                case LogType.File:
                                    logger = new FileLogger();
                                    (logger as FileLogger).LogFolder = logFolder;
                                    (logger as FileLogger).LogFileNamePrefix = logFileNamePrefix;
                                    break;

                                case LogType.Callback:
                                    logger = new CallBackLogger();
                                    break;

                                default:
                                    break;
                            }

                            if (logger != null)
                            {
                                // Init is called here but Subcribe is not. The caller must fetch
                                // the sink with GetSubcribeLog and call Subcribe with the wanted
                                // MessageType flags before any message reaches it.
                                logger.Init(instance.Logger);
                                instance.SubcribeLogInstances.Add(type, logger);
                            }
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Retrieves a log
        /// </summary>
        /// <param name="logId">LogId</param>
        /// <returns>Return log object with the specified id, or null if logId does not exist</returns>
        public static Logger Get(string logId)
        {
            // Returns null for an id created with RemoteLog, because no Logger exists for it.
            LogInstance logInstance = null; ;
            if (_logInstances.TryGetValue(logId, out logInstance) && logInstance != null)
            {
                return logInstance.Logger;
            }

            return null;
        }

        /// <summary>
        /// Returns null for ids created without the RemoteLog flag, because only that branch of
        /// Create sets RemoteLogger.
        /// </summary>
        public static RemoteLogger GetRemoteLog(string logId)
        {
            LogInstance logInstance = null;
            if(_logInstances.TryGetValue(logId, out logInstance) && logInstance != null)
            {
                return logInstance.RemoteLogger;
            }

            return null;
        }

        /// <summary>
        /// Returns the interface, so a caller must cast to CallBackLogger to call SetOnReceiveLog,
        /// or to FileLogger to reach its properties.
        /// </summary>
        public static ISubcribeLogger GetSubcribeLog(string logId, LogType logType)
        {
            LogInstance logInstance = null;
            if (_logInstances.TryGetValue(logId, out logInstance) && logInstance != null)
            {
                // An unknown logId or a logType not registered for the id gives null.
                ISubcribeLogger subcribeLogger = null;
                logInstance.SubcribeLogInstances.TryGetValue(logType, out subcribeLogger);
                return subcribeLogger;
            }

            return null;
        }

        /// <summary>
        /// Closes a log and removes it from datastructure
        /// </summary>
        /// <param name="logId">LogId</param>
        public static void Close(string logId)
        {
            // Sinks are closed first, while the Logger is still open, so they can detach their
            // handlers. After that the Logger and the RemoteLogger are closed. An unknown id does
            // nothing.
            lock (_sync)
            {
                LogInstance logInstance = null;
                if (_logInstances.TryGetValue(logId, out logInstance))
                {
                    if (logInstance != null)
                    {
                        foreach (KeyValuePair<LogType, ISubcribeLogger> pair in logInstance.SubcribeLogInstances)
                        {
                            pair.Value.Close(logInstance.Logger);
                        }

                        // Clearing the sink table leaves the instance empty even if a caller still
                        // holds a reference to it.
                        logInstance.SubcribeLogInstances.Clear();

                        if (logInstance.Logger != null)
                        {
                            logInstance.Logger.Close();
                        }

                        if (logInstance.RemoteLogger != null)
                        {
                            logInstance.RemoteLogger.Close();
                        }
                    }

                    // The id is removed even when its stored instance was null, so the id can be
                    // used again in Create.
                    _logInstances.Remove(logId);
                }
            }
        }

        /// <summary>
        /// Closes all logs and clears the datastructure
        /// </summary>
        public static void Close()
        {
            // Applies the same teardown order as Close(logId) to every instance. Removing entries
            // while enumerating would throw, so the dictionary is cleared only once after the
            // loop.
            lock (_sync)
            {
                foreach (LogInstance logInstance in _logInstances.Values)
                {
                    foreach (KeyValuePair<LogType, ISubcribeLogger> pair in logInstance.SubcribeLogInstances)
                    {
                        pair.Value.Close(logInstance.Logger);
                    }
                    logInstance.SubcribeLogInstances.Clear();

                    if (logInstance.Logger != null)
                    {
                        logInstance.Logger.Close();
                    }

                    if (logInstance.RemoteLogger != null)
                    {
                        logInstance.RemoteLogger.Close();
                    }
                }
                _logInstances.Clear();
            }
        }
        
        // _logInstances <Log Id, log instance>
        private static Dictionary<string, LogInstance> _logInstances = new Dictionary<string, LogInstance>();
        /// <summary>
        /// One lock object shared by Create and both Close overloads.
        /// </summary>
        private static object _sync = new object();
    }
}
