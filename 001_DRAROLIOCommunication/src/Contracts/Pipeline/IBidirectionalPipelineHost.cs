namespace DRAROLIO.Communication.Contracts.Pipeline
{
    /// <summary>
    /// A host that sends to and receives from its connected clients, addressed by client id.
    /// </summary>
    public interface IBidirectionalPipelineHost<TData> : IHost, IIncomingPipeline<TData>, IOutgoingPipeline<TData>
    {
    }
}
