/*
 * Describes one log entry as the appender consumes it: its severity, time, origin and message,
 * plus a numeric code and thread and process ids.
 */
using System;
using EVVIVO.Logging.Contracts;

namespace EVVIVO.Logging.Providers.Sqlite
{
    public interface ILogEvent
    {
        LoggingLevel Level { get; set; }

        DateTime TimeStamp { get; set; }

        string MachineName { get; set; }

        string Message { get; set; }

        string CallingClass { get; set; }

        int ProcessId { get; set; }

        int ThreadId { get; set; }

        int LogCode { get; set; }
    }
}
