// Stand-in for the async-enumerable library's AsyncBlockingCollection (not served by a
// registry): a queue whose consumer awaits items until adding is complete.
using System;
using System.Collections.Async;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace AsyncEnumerable
{
    public class AsyncBlockingCollection<T>
    {
        private readonly ConcurrentQueue<T> _items = new ConcurrentQueue<T>();
        private readonly SemaphoreSlim _available = new SemaphoreSlim(0);
        private volatile bool _addingCompleted;

        public void Add(T item)
        {
            if (_addingCompleted) throw new InvalidOperationException("Adding has been completed.");
            _items.Enqueue(item);
            _available.Release();
        }

        public void CompleteAdding()
        {
            _addingCompleted = true;
            // Wakes a waiting consumer so it can see the end.
            _available.Release();
        }

        public IAsyncEnumerable<T> GetConsumingEnumerable()
        {
            return new ConsumingEnumerable(this);
        }

        private class ConsumingEnumerable : IAsyncEnumerable<T>
        {
            private readonly AsyncBlockingCollection<T> _owner;
            public ConsumingEnumerable(AsyncBlockingCollection<T> owner) { _owner = owner; }

            public async Task ForEachAsync(Func<T, Task> action)
            {
                while (true)
                {
                    await _owner._available.WaitAsync().ConfigureAwait(false);
                    if (_owner._items.TryDequeue(out var item))
                    {
                        await action(item).ConfigureAwait(false);
                    }
                    else if (_owner._addingCompleted)
                    {
                        return;
                    }
                }
            }
        }
    }
}
