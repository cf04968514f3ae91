/*
 * Static entry points for log setup that forward to LogFactory, FileLogger and EventLogger.
 * Folder, file name and event-log settings are stored in static properties on those types.
 */
namespace BotGateway.Services.Logger
{
    public class LogHelper
    {
        public static void InitLog()
        {
            // Starts the factory with no log type set; outputs are added afterwards through
            // SubcribeLog.
            LogFactory.Init(LogType.None);
        }

        public static void ReleaseLog()
        {
            LogFactory.Close();
        }

       public static void SetLogFolder(string folder)
       {
           FileLogger.LogFolder = folder;
       }

        public static void SetLogFileName(string fileName)
        {
            FileLogger.LogFileName = fileName;
        }
        /// <summary>
        /// If the factory has no instance for the given log type, the call does nothing and reports
        /// nothing; UnSubcribeLog behaves the same way.
        /// </summary>
        public static void SubcribeLog(LogType logType, MessageType msgTypes)
        {
            var logger = LogFactory.GetLogInstance(logType);
            if (logger != null)
            {
                logger.Subcribe(msgTypes);
            }
        }

        public static void UnSubcribeLog(LogType logType, MessageType msgTypes)
        {
            var logger = LogFactory.GetLogInstance(logType);
            if (logger != null)
            {
                logger.UnSubcribe(msgTypes);
            }
        }

        public static void SetEventLogInformation(string sourceName, string logName)
        {
            EventLogger.SourceName = sourceName;
            EventLogger.LogName = logName;
        }
    }
}
