/*
 * Provides a counting semaphore that hands out grants in the order callers asked for them. Each
 * WaitAsync call enqueues its own completion source and then waits on the inner SemaphoreSlim.
 * Whichever inner wait finishes completes the oldest queued source rather than its own. Release
 * simply returns one slot to the inner semaphore.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace DRAROLIO.Communication.Pipeline.NetCoreWebSocket
{
    public class SemaphoreQueue
    {
        private SemaphoreSlim semaphore;
        ConcurrentQueue<TaskCompletionSource<bool>> queue = new ConcurrentQueue<TaskCompletionSource<bool>>();

        public SemaphoreQueue(int initialCount)
        {
            this.semaphore = new SemaphoreSlim(initialCount);
        }

        public SemaphoreQueue(int initialCount, int maxCount)
        {
            this.semaphore = new SemaphoreSlim(initialCount, maxCount);
        }

        public void Wait()
        {
            WaitAsync().Wait();
        }

        public Task WaitAsync()
        {
            var tcs = new TaskCompletionSource<bool>();
            queue.Enqueue(tcs);
            // Only the queue decides who gets a freed slot. Three callers queue A, B, C; if C's
            // inner wait ends first, its continuation still completes A's task.
            semaphore.WaitAsync().ContinueWith(t =>
            {
                TaskCompletionSource<bool> tcsOut;
                if (queue.TryDequeue(out tcsOut))
                {
                    tcsOut.SetResult(true);
                }
            });
            return tcs.Task;
        }

        public void Release()
        {
            semaphore.Release();
        }
    }
}
