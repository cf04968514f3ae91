/*
 * Plain settable ILogEvent that SqliteLogger fills in for each call and hands to the appender's
 * queue.
 */
using System;
using EVVIVO.Logging.Contracts;

namespace EVVIVO.Logging.Providers.Sqlite
{
    public class SqliteLogEvent : ILogEvent
    {
        public string MachineName { get; set; }

        public string Message { get; set; }

        public string CallingClass { get; set; }

        public int ProcessId { get; set; }

        public int ThreadId { get; set; }

        public int LogCode { get; set; }

        public LoggingLevel Level { get; set; }

        public DateTime TimeStamp { get; set; }
    }
}
