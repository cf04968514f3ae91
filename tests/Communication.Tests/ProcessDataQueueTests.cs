using DRAROLIO.Communication.Pipeline;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Communication.Tests
{
    public class ProcessDataQueueTests
    {
        [Fact]
        public async Task ItemsRunInOrderAndFailuresOrCancelsReachOnlyTheirCaller()
        {
            var handled = new List<int>();
            using (var queue = new ProcessDataQueue<int>(async i =>
            {
                await Task.Delay(10);
                if (i == 2) throw new InvalidOperationException("bad item");
                handled.Add(i);
            }))
            {
                var first = queue.Enqueue(1, CancellationToken.None);
                var failing = queue.Enqueue(2, CancellationToken.None);
                var cancelled = queue.Enqueue(3, new CancellationToken(true));
                var last = queue.Enqueue(4, CancellationToken.None);

                Assert.True(await first);
                await Assert.ThrowsAsync<InvalidOperationException>(() => failing);
                await Assert.ThrowsAnyAsync<OperationCanceledException>(() => cancelled);
                Assert.True(await last);
                Assert.Equal(new[] { 1, 4 }, handled);
            }
        }
    }
}
