using System;

namespace DRAROLIO.Communication.Contracts.Pipeline
{
    /// <summary>
    /// A client that sends to and receives from its host. Received data is handed on with
    /// InstanceClientId.
    /// </summary>
    public interface IBidirectionalPipelineClient<TData> : IClient, IIncomingPipeline<TData>, IOutgoingPipeline<TData>
    {
        Guid InstanceClientId { get; }
    }
}
