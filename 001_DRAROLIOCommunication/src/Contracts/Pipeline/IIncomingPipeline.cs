using System;
using System.Threading.Tasks;

namespace DRAROLIO.Communication.Contracts.Pipeline
{
    /// <summary>
    /// Defines incoming data pipeline.
    /// </summary>
    /// <typeparam name="TData">Object type.</typeparam>
    public interface IIncomingPipeline<TData>
    {
        /// <summary>
        /// Sets handler for when data is available on pipeline.
        /// </summary>
        /// <param name="handler">Function to handle received data.</param>
        void SetDataReceivedHandler(Func<TData, Guid?, Task> handler);
    }
}
