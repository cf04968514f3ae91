/*
 * Request message for IDispatchLayerStreamService.GetRemoteStreamBytes, carrying its streamId and
 * the long start and length arguments under the same names, plus a Ticket and the preset Request
 * code.
 */
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Exchange;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    public class IDispatchLayerStreamService_GetRemoteStreamBytesRequest : IDispatchLayerRequest
    {
        public System.Guid streamId { get; set; }
        public long start { get; set; }
        public long length { get; set; }

        public System.Guid Ticket { get; set; }
    
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IDispatchLayerStreamService_GetRemoteStreamBytesRequest;
    }
}
