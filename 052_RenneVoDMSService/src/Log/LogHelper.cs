using RenneVo.Common.Logger;

namespace RenneVo.DMS.Service.Log
{
    /// <summary>
    /// Holds one logger, under the fixed ID "ServiceHost", for the whole host process.
    /// </summary>
    public class LogHelper
    {
        public const string LogId = "ServiceHost";

        /// <summary>
        /// Provides the log function for the service host; use Logger to trace.
        /// </summary>
        public static Logger  Logger { get; private set; }
        /// <summary>
        /// Must run before SubcribeLog or UnSubcribeLog, which pass Logger. When no prefix is
        /// given, log files are named with LogId.
        /// </summary>
        public static void InitLog(LogType logTypes, string logFolder = null, string logFileNamePrefix = null)
        {
           // Every part of the host shares LogId and only the first InitLog creates the log, so it
           // always carries the file and callback sinks that the services subscribe to.
           LogFactory.Create(LogId, logTypes | LogType.File | LogType.Callback, null, logFolder, logFileNamePrefix ?? LogId);
           Logger = LogFactory.Get(LogId);
        }

        public static void ReleaseLog()
        {
            LogFactory.Close(LogId);
        }

        public static void SubcribeLog(LogType logType, MessageType msgTypes)
        {
            // A log type that was not created in InitLog gives null, and the call quietly does
            // nothing.
            var subscribeLogger = LogFactory.GetSubcribeLog(LogId, logType);
            if (subscribeLogger != null)
            {
                // The services share the sinks, so a type one of them subscribed already is not
                // subscribed twice.
                subscribeLogger.UnSubcribe(Logger, msgTypes);
                subscribeLogger.Subcribe(Logger, msgTypes);
            }
        }

        public static void UnSubcribeLog(LogType logType, MessageType msgTypes)
        {
            var subscribeLogger = LogFactory.GetSubcribeLog(LogId, logType);
            if (subscribeLogger != null)
                subscribeLogger.UnSubcribe(Logger, msgTypes);
        }

        public static ISubcribeLogger GetSubcribeLog(LogType logType)
        {
            return LogFactory.GetSubcribeLog(LogId, logType);
        }
    }
}
