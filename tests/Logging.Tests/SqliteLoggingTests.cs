using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Autofac;
using EVVIVO.Logging.Contracts;
using EVVIVO.Logging.Providers.Sqlite;
using EVVIVO.Logging.Providers.Sqlite.IOC;
using Xunit;

namespace Logging.Tests
{
    public class Worker
    {
        public ILogger Logger { get; }

        public Worker(ILogger logger)
        {
            Logger = logger;
        }
    }

    public class SqliteLoggingTests
    {
        [Fact]
        public void ContainerLoggerWritesRowsAndPurgesOldOnes()
        {
            var dir = Path.Combine(Path.GetTempPath(), "logs-" + Guid.NewGuid());
            var file = Path.Combine(dir, "service.db");
            var builder = new ContainerBuilder();
            builder.RegisterModule(new LoggingSqliteModule(new SqliteConfig
            {
                RelativeFileName = file, LogLevelAt = LoggingLevel.Informational, MaxRecords = 4, NumberOfRecordsToPurge = 2
            }));
            builder.RegisterType<Worker>();
            using (var container = builder.Build())
            {
                var logger = container.Resolve<Worker>().Logger;
                for (var i = 1; i <= 4; i++)
                {
                    logger.Info("row {0}", i);
                }
                logger.Verbose("below the level");
                logger.Fatal("failed", new InvalidOperationException("boom"));
            }

            var rows = new List<string>();
            using (var conn = new SQLiteConnection("Data Source=" + file + ";"))
            using (var cmd = new SQLiteCommand("SELECT Level, Message, CallingClass, Code FROM Logs ORDER BY Id", conn))
            {
                conn.Open();
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add($"{reader[0]}|{((string)reader[1]).Split('\r')[0]}|{reader[2]}|{reader[3]}");
                    }
                }
            }
            SQLiteConnection.ClearAllPools();
            Directory.Delete(dir, true);

            // The fourth row reached MaxRecords and purged the two oldest.
            Assert.Equal(new[]
            {
                "Informational|row 3|Logging.Tests.Worker|50004",
                "Informational|row 4|Logging.Tests.Worker|50004",
                "Critical|failed |Logging.Tests.Worker|50001"
            }, rows);
        }
    }
}
