using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using RenneVo.Common.Logger;
using Xunit;

namespace Common.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void LogWritesEveryLevelToFileAndCallback()
        {
            string root = Path.Combine(Path.GetTempPath(), "logtest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            string id = "log_" + Guid.NewGuid().ToString("N");
            var received = new List<LogEventArgs>();
            try
            {
                Assert.True(LogFactory.Create(id, LogType.File | LogType.Callback, null, Path.Combine(root, "app"), "Test"));
                Assert.False(LogFactory.Create(id, LogType.File));
                Logger logger = LogFactory.Get(id);
                LogFactory.GetSubcribeLog(id, LogType.File).Subcribe(logger, MessageType.All);
                var callback = (CallBackLogger)LogFactory.GetSubcribeLog(id, LogType.Callback);
                callback.SetOnReceiveLog((sender, arg) => { lock (received) received.Add(arg); });
                callback.Subcribe(logger, MessageType.Error | MessageType.Warning);

                logger.TraceDebug("d1");
                logger.TraceInfo("i1");
                logger.TraceWarning("w1");
                logger.TraceError("e1");
                logger.TraceVerbose("v1");

                DateTime until = DateTime.Now.AddSeconds(10);
                while (DateTime.Now < until && received.Count < 2)
                    Thread.Sleep(20);
                Thread.Sleep(100);
                lock (received)
                {
                    Assert.Equal(new[] { MessageType.Warning, MessageType.Error }, received.Select(a => a.Type).ToArray());
                    Assert.EndsWith("Error: e1", received[1].Message);
                }
            }
            finally
            {
                LogFactory.Close(id);
            }

            // The file sink names its file prefix_yyyyMMdd.log under <folder>\logs.
            string file = Directory.GetFiles(root, "*Test_" + DateTime.Now.ToString("yyyyMMdd") + ".log", SearchOption.AllDirectories).Single();
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(new[] { "d1", "i1", "w1", "e1", "v1" }, lines.Select(l => l.Substring(l.LastIndexOf(' ') + 1)).ToArray());
            Directory.Delete(root, true);
        }

        [Fact]
        public void LookupOfUncreatedLogTypeGivesNull()
        {
            string id = "log_" + Guid.NewGuid().ToString("N");
            LogFactory.Create(id, LogType.ServiceLog);
            try
            {
                Assert.NotNull(LogFactory.Get(id));
                Assert.Null(LogFactory.GetSubcribeLog(id, LogType.ServiceLog));
                Assert.Null(LogFactory.GetSubcribeLog(id, LogType.File));
                Assert.Null(LogFactory.GetSubcribeLog("unknown", LogType.File));
            }
            finally
            {
                LogFactory.Close(id);
            }
        }

        [Fact]
        public void RemoteLogHandsItsIdToTheInitCallbackAndMakesNoLocalLogger()
        {
            string id = "log_" + Guid.NewGuid().ToString("N");
            string initId = null;
            LogFactory.Create(id, LogType.RemoteLog | LogType.File, (ip, port, logId) => initId = logId);
            try
            {
                Assert.Equal(id, initId);
                Assert.Null(LogFactory.Get(id));
                Assert.NotNull(LogFactory.GetRemoteLog(id));
            }
            finally
            {
                LogFactory.Close(id);
            }
            Assert.Null(LogFactory.GetRemoteLog(id));
        }
    }
}
