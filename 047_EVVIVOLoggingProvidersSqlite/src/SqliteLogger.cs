/*
 * Turns ILogger calls into queued log events for one calling class. Each level method forwards to
 * Log, which formats the message and appends any extra or exception text. Log then stamps thread,
 * process and machine details and hands the event to the shared appender, which applies the level
 * filter.
 */
using System;
using System.Diagnostics;
using System.Threading;
using EVVIVO.Logging.Contracts;

namespace EVVIVO.Logging.Providers.Sqlite
{
    public class SqliteLogger : ILogger
    {
        private readonly string _callingClass;
        private readonly ILogAppender _logAppender;

        public SqliteLogger(string callingClass, ILogAppender logAppender)
        {
            _callingClass = callingClass;
            _logAppender = logAppender;
        }

        /// <summary>
        /// Field initializers run before this body, so the null and 0 defaults are overwritten here
        /// once and shared by every logger instance.
        /// </summary>
        static SqliteLogger()
        {
            ProcessId = Process.GetCurrentProcess().Id;
            MachineName = Environment.MachineName;
        }

        private static readonly string MachineName = null;
        private static readonly int ProcessId = 0;

        /// <summary>
        /// This is added to the level's underlying value, so a level whose value is 3 logs code
        /// 50003.
        /// </summary>
        private const int LogCode = 50000;

        public void Log(string message, object[] args, LoggingLevel level, string additionalInfo = null)
        {
            // Format runs only when arguments are supplied, so a message containing braces but no
            // args is stored verbatim instead of throwing FormatException.
            string messageToLog = args == null || args.Length < 1 ? message : string.Format(message, args);

            // Extra text goes on a new line after the prefix; a null, empty or whitespace-only
            // value adds nothing.
            messageToLog += string.IsNullOrWhiteSpace(additionalInfo) ? string.Empty : string.Format(" \r\nAdditionalInfo: {0}", additionalInfo);

            var evt = new SqliteLogEvent
            {
                CallingClass = _callingClass,
                Level = level,
                Message = messageToLog,
                LogCode = LogCode + (int)(level),
                ThreadId = Thread.CurrentThread.ManagedThreadId,
                ProcessId = ProcessId,
                MachineName = MachineName,
                TimeStamp = DateTime.UtcNow     // best practice to use universal UTC & let the consumer format local time if necessary
            };

            _logAppender.QueueLogEvent(evt);
        }

        public void Always(string message, params object[] args)
        {
            Log(message, args, LoggingLevel.Always);
        }

        public void Debug(string message, params object[] args)
        {
            Log(message, args, LoggingLevel.Verbose);
        }

        public void Info(string message, params object[] args)
        {
            Log(message, args, LoggingLevel.Informational);
        }

        /// <summary>
        /// Verbose and Debug are both stored at Verbose level, so the two cannot be told apart in the database.
        /// </summary>
        public void Verbose(string message, params object[] args)
        {
            Log(message, args, LoggingLevel.Verbose);
        }

        public void Warning(string message, params object[] args)
        {
            Log(message, args, LoggingLevel.Warning);
        }

        public void Error(string message, params object[] args)
        {
            Log(message, args, LoggingLevel.Error);
        }

        public void Error(string message, Exception exception, params object[] args)
        {
            // The exception's full ToString text, stack trace included, becomes additionalInfo; a
            // null exception throws NullReferenceException here.
            Log(message, args, LoggingLevel.Error, exception.ToString());
        }

        public void Fatal(string message, params object[] args)
        {
            Log(message, args, LoggingLevel.Critical);
        }

        public void Fatal(string message, Exception exception, params object[] args)
        {
            Log(message, args, LoggingLevel.Critical, exception.ToString());
        }

        /// <summary>
        /// Critical and Fatal are both stored at Critical level.
        /// </summary>
        public void Critical(string message, params object[] args)
        {
            Log(message, args, LoggingLevel.Critical);
        }

        public void Critical(string message, Exception exception, params object[] args)
        {
            Log(message, args, LoggingLevel.Critical, exception.ToString());
        }
    }
}
