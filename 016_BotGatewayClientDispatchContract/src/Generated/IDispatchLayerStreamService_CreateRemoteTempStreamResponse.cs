/*
 * Response message for CreateRemoteTempStream: Result has the StreamToken type the method's task
 * yields, Ticket is a Guid, Errors is a string map left null until assigned, and Response is
 * preset to the matching code.
 */
using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Pipeline;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    public class IDispatchLayerStreamService_CreateRemoteTempStreamResponse : IDispatchLayerResponse
    {
        public BotService.Client.Contracts.StreamToken Result { get; set; }

        public System.Guid Ticket { get; set; }

        public System.Collections.Generic.Dictionary<string, string> Errors { get; set; }

        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IDispatchLayerStreamService_CreateRemoteTempStreamResponse;
    }
}
