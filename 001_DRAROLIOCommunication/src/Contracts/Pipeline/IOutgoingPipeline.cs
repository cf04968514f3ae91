using System;
using System.Threading;
using System.Threading.Tasks;

namespace DRAROLIO.Communication.Contracts.Pipeline
{
    /// <summary>
    /// Defines outgoing data pipeline.
    /// </summary>
    /// <typeparam name="TData">Object type.</typeparam>
    public interface IOutgoingPipeline<TData>
    {
        /// <summary>
        /// Sends data to pipeline.
        /// </summary>
        /// <param name="data">Data to send.</param>
        /// <param name="clientId">Optional client ID to send data to, nulls send to all clients.</param>
        /// <param name="ct">Token used to cancel sending data.</param>
        /// <returns>A task, representing the sending of data to the pipeline.</returns>
        Task SendDataAsync(TData data, Guid? clientId = null, CancellationToken ct = default(CancellationToken));
    }
}
