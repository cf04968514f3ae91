using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EVVIVO.Persistence.Contracts;
using EVVIVO.Persistence.Memory;
using EVVIVO.Persistence.SQLite;
using Xunit;

namespace Persistence.Tests
{
    public class CachedJob
    {
        public long JobId { get; set; }
        public Guid RunId { get; set; }
    }

    public class ObjectStoreTests
    {
        // The first-start flow of the native client host: a missing flag reads as false, is saved, then reads back.
        private static void StoreReadListRemove(ISerializedObjectStore store)
        {
            Assert.False(store.TryGetConfigurationEntry<bool>("AttendedBot", "UseSSL", out var useSsl));
            Assert.False(useSsl);
            Assert.True(store.TrySaveConfigurationEntry("AttendedBot", "UseSSL", true));
            Assert.True(store.TryGetConfigurationEntry<bool>("AttendedBot", "UseSSL", out useSsl));
            Assert.True(useSsl);

            var runId = Guid.NewGuid();
            Assert.True(store.TrySaveConfigurationEntry("gateway", "LocalJobCache", new CachedJob { JobId = 7, RunId = runId }));
            Assert.True(store.TrySaveConfigurationEntry("gateway", "PreventReboot", false.ToString()));
            Assert.True(store.TryGetConfigurationEntry<CachedJob>("gateway", "LocalJobCache", out var job));
            Assert.Equal(runId, job.RunId);

            Assert.True(store.TryGetValuelessScopeKeyEntries("gateway", "Local*", out var keys));
            Assert.Equal(new[] { "LocalJobCache" }, keys.Select(k => k.Key));
            Assert.True(store.TryGetValuelessScopeKeyEntries("gateway", out keys));
            Assert.Equal(new[] { "LocalJobCache", "PreventReboot" }, keys.Select(k => k.Key).OrderBy(k => k));

            Assert.True(store.TryDeleteConfigurationEntry("gateway", "LocalJobCache"));
            Assert.False(store.TryDeleteConfigurationEntry("gateway", "LocalJobCache"));
            Assert.False(store.TryGetConfigurationEntry<CachedJob>("gateway", "LocalJobCache", out job));
            Assert.Null(job);
        }

        [Fact]
        public void MemoryStoreKeepsKeyedObjects()
        {
            StoreReadListRemove(new MemoryObjectStore());
        }

        [Fact]
        public void SQLiteStoreKeepsKeyedObjectsInItsFile()
        {
            var dir = Path.Combine(Path.GetTempPath(), "store-" + Guid.NewGuid());
            var file = Path.Combine(dir, "client.db");
            try
            {
                using (var store = new JsonSQLiteSerializedObjectStore(file))
                {
                    StoreReadListRemove(store);
                }
                using (var reopened = new JsonSQLiteSerializedObjectStore(file))
                {
                    Assert.True(reopened.TryGetConfigurationEntry("gateway", "PreventReboot", out var preventReboot));
                    Assert.Equal("False", preventReboot);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
