/*
 * Request message for ICreateService.AddTwoNums, carrying its int arguments a and b, both 0 until
 * set, plus a Ticket and the preset Request code.
 */
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Exchange;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    public class ICreateService_AddTwoNumsRequest : IDispatchLayerRequest
    {
        public int a { get; set; }
        public int b { get; set; }

        public System.Guid Ticket { get; set; }
    
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.ICreateService_AddTwoNumsRequest;
    }
}
