/*
 * Request message for IDispatchLayerStreamService.WriteRemoteStream, carrying its streamId, long
 * position and byte array data under the same names, plus a Ticket and the preset Request code.
 */
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Exchange;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    public class IDispatchLayerStreamService_WriteRemoteStreamRequest : IDispatchLayerRequest
    {
        public System.Guid streamId { get; set; }
        public long position { get; set; }
        public byte[] data { get; set; }

        public System.Guid Ticket { get; set; }
    
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IDispatchLayerStreamService_WriteRemoteStreamRequest;
    }
}
