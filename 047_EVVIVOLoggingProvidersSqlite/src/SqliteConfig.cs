using System;
using EVVIVO.Logging.Contracts;

namespace EVVIVO.Logging.Providers.Sqlite
{
    /// <summary>
    /// Plain settable holder for ISqliteConfig. MaxRecords and NumberOfRecordsToPurge default to 0
    /// when left unset, and the appender uses them without validation.
    /// </summary>
    public class SqliteConfig : ISqliteConfig
    {
        /// <summary>
        /// Set the filter level at which logging is filtered.
        /// 
        /// i.e. If set to LoggingLevel.Error then only events marked as always, fatal or error level will be logged
        /// if set to LoggingLevel.Always every event will be logged
        /// </summary>
        public LoggingLevel LogLevelAt { get; set; }

        /// <summary>
        /// The "*.db" filename where Sqlite will store log records.
        /// 
        /// Can be a relative or absolute path
        /// 
        /// If the file does not exist and can not be created due to permissions the Sqlite appender will fallback to %TEMP%\[Guid]-[filename]
        /// 
        /// It is not recommended that you specify elsewhere because security permissions must be considered 
        /// </summary>
        public string RelativeFileName { get; set; }

        /// <summary>
        /// Data in this Sqlite database can get very large, very quickly so the system will ensure
        /// that the number ofrecords is less than this value at all times. Once this value is reach the
        /// API will automatically dump NumberOfRecordsToPurge from the database
        /// </summary>
        public int MaxRecords { get; set; }

        /// <summary>
        /// When maxrecords is reached this is the number of records purged from Sqlite database
        /// </summary>
        public int NumberOfRecordsToPurge { get; set; }
    }
}
