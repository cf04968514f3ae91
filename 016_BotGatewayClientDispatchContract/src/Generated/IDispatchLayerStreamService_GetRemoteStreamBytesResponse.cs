/*
 * Response message for GetRemoteStreamBytes: Result is the byte array the method's task yields,
 * null until set, Errors is a string map left null until assigned, and Response is preset to the
 * matching code.
 */
using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Pipeline;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    public class IDispatchLayerStreamService_GetRemoteStreamBytesResponse : IDispatchLayerResponse
    {
        public byte[] Result { get; set; }

        public System.Guid Ticket { get; set; }

        public System.Collections.Generic.Dictionary<string, string> Errors { get; set; }

        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IDispatchLayerStreamService_GetRemoteStreamBytesResponse;
    }
}
