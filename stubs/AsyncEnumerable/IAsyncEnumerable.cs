// Stand-in for the async-enumerable library's System.Collections.Async sequence (not served by
// a registry): only the ForEachAsync loop that its callers use.
using System.Threading.Tasks;

namespace System.Collections.Async
{
    public interface IAsyncEnumerable<T>
    {
        /// <summary>
        /// Runs the action on each item in turn, awaiting each, until the sequence ends.
        /// </summary>
        Task ForEachAsync(Func<T, Task> action);
    }
}
