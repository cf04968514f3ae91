/*
 * Runs asynchronous work through a queue: Enqueue adds an item to a blocking collection and
 * returns a task, and a background loop started in the constructor takes items off the collection
 * and runs the data handler on each. Each returned task completes true when the handler succeeds,
 * faults with the handler's exception, or is cancelled if the item's token was already cancelled
 * when the item is reached. Dispose stops accepting items, ending the loop once the queue drains.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Threading;
using DRAROLIO.Communication.Contracts.Pipeline;
using System.Collections.Async;
using AsyncEnumerable;

namespace DRAROLIO.Communication.Pipeline
{
    public class ProcessDataQueue<TData>  : IDisposable
    {
        private AsyncBlockingCollection<QueueItem> _queue;
        private Func<TData, Task> _dataHandler;
        private Task _task;
        private class QueueItem
        {
            public TData Data { get; set; }
            public CancellationToken RequestToken { get; set; }
            public TaskCompletionSource<bool> SentResultSource { get; set; }
        }

        public ProcessDataQueue(Func<TData, Task> handleData)
        {
            _queue = new AsyncBlockingCollection<QueueItem>();
            _dataHandler = handleData;
            _task = Task.Factory.StartNew(async () =>
            {
                await _queue.GetConsumingEnumerable().ForEachAsync(_processQueueItem).ConfigureAwait(false);
            });
        }

        private async Task _processQueueItem(QueueItem data)
        {
            // Cancellation is checked only here, before the handler runs; a token cancelled after
            // this point does not stop the handler.
            if (data.RequestToken.IsCancellationRequested)
            {
                data.SentResultSource.TrySetCanceled();
                return;
            }
            
            try
            {
                await _dataHandler(data.Data);
                data.SentResultSource.TrySetResult(true);
            } catch (Exception e)
            {
                data.SentResultSource.TrySetException(e);
            }
        }

        public Task<bool> Enqueue(TData s, CancellationToken tok, bool priority = false)
        {
            var taskSource = new TaskCompletionSource<bool>();
            _queue.Add(new QueueItem() { Data = s, RequestToken = tok,SentResultSource=taskSource });
            return taskSource.Task;
        }

        public void Dispose()
        {
            if (_queue != null)
            {
                _queue.CompleteAdding();
                // Enqueue must not be called after Dispose, since the collection reference is
                // cleared here.
                _queue = null;
            }
        }
    }
}
