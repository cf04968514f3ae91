using BotService.Client.Contracts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

namespace BotService.Tests
{
    public class StreamManagementTests
    {
        [Fact]
        public void StreamIsOpenedReadWrittenAndClosed()
        {
            using (var service = new StreamManagementService())
            {
                var bytes = Enumerable.Range(0, 10).Select(i => (byte)i).ToArray();
                var token = service.AddStream(new MemoryStream(bytes.ToArray()), new Dictionary<string, string> { { "name", "a.bin" } }, "application/octet-stream");
                Assert.Equal((10L, "md5", "C56BD5480F6E5413CB62A0AD9666613A"), (token.Length, token.StreamInformation.HashMethod, token.StreamInformation.Hash));

                Assert.Equal(new byte[] { 8, 9 }, service.GetStreamChunk(token.StreamId, 8, 4));
                var buff = new byte[4];
                Assert.Equal(4, service.GetStreamChunk(token.StreamId, 2, ref buff));
                Assert.Equal(new byte[] { 2, 3, 4, 5 }, buff);

                Assert.True(service.WriteStreamChunk(token.StreamId, 0, new byte[] { 7, 7 }));
                Assert.Equal(new byte[] { 7, 7, 2 }, service.GetStreamChunk(token.StreamId, 0, 3));

                Assert.True(service.CloseStream(token.StreamId));
                Assert.False(service.CloseStream(token.StreamId));
                Assert.Throws<Exception>(() => service.GetStreamChunk(token.StreamId, 0, 1));
                Assert.False(service.WriteStreamChunk(token.StreamId, 0, new byte[] { 1 }));
            }
        }

        [Fact]
        public void OnlyStreamsLeftUntouchedPastTheirTimeAreCleanedUp()
        {
            using (var service = new StreamManagementService())
            {
                typeof(StreamManagementService).GetField("_holdStreamsOpenFor", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, TimeSpan.FromMilliseconds(600));
                var kept = service.AddStream(new MemoryStream(new byte[] { 1 }), null, "x").StreamId;
                var idle = service.AddStream(new MemoryStream(new byte[] { 2 }), null, "x").StreamId;
                Thread.Sleep(400);
                service.GetStreamChunk(kept, 0, 1);
                Thread.Sleep(400);
                typeof(StreamManagementService).GetMethod("_cleanup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null);

                Assert.Equal(new byte[] { 1 }, service.GetStreamChunk(kept, 0, 1));
                Assert.Throws<Exception>(() => service.GetStreamChunk(idle, 0, 1));
            }
        }
    }
}
