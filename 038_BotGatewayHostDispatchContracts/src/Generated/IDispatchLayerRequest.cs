using DRAROLIO.Communication.Contracts.Exchange;

namespace BotGateway.Host.Dispatch.Contracts.Generated
{
    /// <summary>
    /// A request of this contract set, tagged with its DispatchLayerRequest code.
    /// </summary>
    public interface IDispatchLayerRequest : IRequest<DispatchLayerRequest>
    {
    }

    /// <summary>
    /// A response of this contract set, tagged with its DispatchLayerResponse code.
    /// </summary>
    public interface IDispatchLayerResponse : IResponse
    {
        DispatchLayerResponse Response { get; set; }
    }
}
