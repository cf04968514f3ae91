/*
 * Persists log events to a SQLite database through a producer-consumer queue. The constructor
 * resolves or creates the database file, ensures the Logs table exists, then starts one background
 * task that keeps a connection open and drains the queue. Callers on any thread enqueue filtered
 * events; the task inserts each one and trims the table when it reaches the configured maximum.
 * Dispose stops additions and waits for the queue to be written.
 */
using System;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace EVVIVO.Logging.Providers.Sqlite
{
    public class SqliteLogAppender : ILogAppender, IDisposable
    {
        private readonly ISqliteConfig _config;
        private readonly string _connectionString;
        /// <summary>
        /// This unbounded queue is shared between callers of QueueLogEvent and the writer task;
        /// completing it in Dispose is what ends the writer's loop.
        /// </summary>
        private readonly BlockingCollection<ILogEvent> _eventsToWrite = new BlockingCollection<ILogEvent>();
        private readonly Task _writeTask;

        public SqliteLogAppender(ISqliteConfig config)
        {
            _config = config;

            // A relative name resolves against the current directory. Only
            // UnauthorizedAccessException triggers the temp-folder fallback; other creation errors
            // propagate out of the constructor.
            var fullPath = Path.GetFullPath(config.RelativeFileName);
            var dir = Path.GetDirectoryName(fullPath);
            var fileName = Path.GetFileName(fullPath);

            if (!File.Exists(fullPath))
            {
                try
                {
                    Directory.CreateDirectory(dir);
                    SQLiteConnection.CreateFile(fullPath);
                }
                catch (UnauthorizedAccessException)
                {
                    fullPath = Path.Combine(Path.GetTempPath(), $".\\{Guid.NewGuid()}-{fileName}");
                    SQLiteConnection.CreateFile(fullPath);
                }
            }

            _connectionString = $"Data Source={fullPath};";

            // IF NOT EXISTS lets an existing database be reused without error, and the table must
            // exist before the writer starts inserting.
            using (var conn = new SQLiteConnection(_connectionString, true))
            using (var command = new SQLiteCommand(@"CREATE TABLE IF NOT EXISTS Logs(
                                       [Id] integer primary key autoincrement not null, 
                                       [Level] nvarchar(50), 
                                       [EntryDate] datetime2(7), 
                                       [Message] text, 
                                       [MachineName] nvarchar(100), 
                                       [CallingClass] varchar(200), 
                                       [Thread] int, 
                                       [Code] int
                                   );", conn))
            {
                conn.Open();

                command.ExecuteNonQuery();
                conn.Close();
            }

            // One task does all writing, so inserts, counts and purges on its connection never
            // overlap.
            _writeTask = Task.Factory.StartNew(() =>
            {
                if (Thread.CurrentThread.Name == null)
                {
                    Thread.CurrentThread.Name = "Logging Thread";
                }
                try
                {
                    using (var conn = new SQLiteConnection(_connectionString, true))
                    {
                        conn.Open();
                        // This blocks while the queue is empty and ends once CompleteAdding is
                        // called and every queued event is taken. WriteGeneralEvent catches its
                        // own errors, so one failed insert does not stop the loop; a failure
                        // opening the connection ends the task.
                        foreach (var evt in _eventsToWrite.GetConsumingEnumerable())
                        {
                            WriteGeneralEvent(conn, evt);
                        }
                        conn.Close();
                    }
                }
                catch (Exception exception)
                {
                    LogErrorToApplicationEventLog(exception);
                }
            });
        }

        /// <summary>
        /// The event source is the app domain's friendly name plus the class name; if writing there
        /// throws, both exceptions go to the console.
        /// </summary>
        private void LogErrorToApplicationEventLog(Exception exception)
        {
            try
            {
                EventLog.WriteEntry($"{AppDomain.CurrentDomain.FriendlyName}: SqliteLogAppender", exception.ToString(),
                    EventLogEntryType.Error);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Console.Write(exception);
            }
        }

        public void QueueLogEvent(ILogEvent evt)
        {
            // Events pass when their level compares at or below LogLevelAt, or whenever the filter
            // is Always.
            if (evt.Level <= _config.LogLevelAt || _config.LogLevelAt == Contracts.LoggingLevel.Always)
            {
                // After Dispose, new events are dropped instead of making Add throw.
                if (!_eventsToWrite.IsAddingCompleted)
                {
                    _eventsToWrite.Add(evt);
                }
            }
        }

        /// <summary>
        /// This runs after every insert, at one count query per event. With MaxRecords 1000 and
        /// NumberOfRecordsToPurge 100, the insert that makes 1000 rows leaves 900.
        /// </summary>
        private void EnsureUnderMaxRecords(SQLiteConnection conn)
        {
            try
            {
                string sql = "select count(1) from Logs;";
                long numRecords = 0;
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                using (SQLiteDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    numRecords = (long)rdr[0];
                }
                if (numRecords >= _config.MaxRecords)
                {
                    PurgeRecords(conn);
                }
            }
            catch (Exception exception)
            {
                LogErrorToApplicationEventLog(exception);
            }
        }

        private void PurgeRecords(SQLiteConnection conn)
        {
            try
            {
                // The subquery picks at most @Limit Ids for deletion.
                string sql = "delete from Logs where Id in (select Id from Logs limit @Limit);";
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("Limit", _config.NumberOfRecordsToPurge);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception exception)
            {
                LogErrorToApplicationEventLog(exception);
            }
        }

        private bool WriteGeneralEvent(SQLiteConnection conn, ILogEvent logEvent)
        {
            try
            {
                string sql = @"INSERT INTO Logs([Level], [EntryDate], [Message], [MachineName], [CallingClass], [Thread], [Code])
                            VALUES (@Level, @EntryDate, @Message, @MachineName, @CallingClass, @Thread, @Code);";
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("Level", logEvent.Level.ToString());
                    cmd.Parameters.AddWithValue("EntryDate", logEvent.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss.fffffff"));
                    cmd.Parameters.AddWithValue("Message", logEvent.Message);
                    cmd.Parameters.AddWithValue("MachineName", logEvent.MachineName);
                    cmd.Parameters.AddWithValue("CallingClass", logEvent.CallingClass);
                    cmd.Parameters.AddWithValue("Thread", logEvent.ThreadId);
                    cmd.Parameters.AddWithValue("Code", logEvent.LogCode);
                    cmd.ExecuteNonQuery();
                }
                EnsureUnderMaxRecords(conn);
                return true;
            }
            catch (Exception exception)
            {
                LogErrorToApplicationEventLog(exception);
                return false;
            }
        }

        public void Dispose()
        {
            // CompleteAdding lets the writer drain what is already queued; waiting on the task
            // means Dispose returns only after those events are written.
            _eventsToWrite.CompleteAdding();
            Task.WaitAll(_writeTask);
        }
    }
}
