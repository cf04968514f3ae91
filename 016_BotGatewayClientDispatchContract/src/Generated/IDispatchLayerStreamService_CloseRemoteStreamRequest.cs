/*
 * Request message for IDispatchLayerStreamService.CloseRemoteStream, carrying its streamId
 * argument plus a Ticket; Request is preset to the matching DispatchLayerRequest code.
 */
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Exchange;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    public class IDispatchLayerStreamService_CloseRemoteStreamRequest : IDispatchLayerRequest
    {
        public System.Guid streamId { get; set; }

        public System.Guid Ticket { get; set; }
    
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IDispatchLayerStreamService_CloseRemoteStreamRequest;
    }
}
