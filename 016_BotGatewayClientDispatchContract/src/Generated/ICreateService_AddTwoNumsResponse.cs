/*
 * Response message for AddTwoNums: Result is the int the method returns, 0 until set, Errors a
 * string map left null until assigned, Response preset to the matching code.
 */
using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Pipeline;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    public class ICreateService_AddTwoNumsResponse : IDispatchLayerResponse
    {
        public int Result { get; set; }

        public System.Guid Ticket { get; set; }

        public System.Collections.Generic.Dictionary<string, string> Errors { get; set; }

        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.ICreateService_AddTwoNumsResponse;
    }
}
