/*
 * Request message for IDispatchLayerStreamService.CreateRemoteTempStream, carrying its data map,
 * mimeType string and long sizeHint under the same names, with data and mimeType null until set,
 * plus a Ticket and the preset Request code.
 */
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Exchange;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    public class IDispatchLayerStreamService_CreateRemoteTempStreamRequest : IDispatchLayerRequest
    {
        public System.Collections.Generic.Dictionary<string, string> data { get; set; }
        public string mimeType { get; set; }
        public long sizeHint { get; set; }

        public System.Guid Ticket { get; set; }
    
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IDispatchLayerStreamService_CreateRemoteTempStreamRequest;
    }
}
