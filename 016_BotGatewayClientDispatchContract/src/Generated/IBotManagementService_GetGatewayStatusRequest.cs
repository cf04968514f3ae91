/*
 * Request message for IBotManagementService.GetGatewayStatus, which takes no arguments, so it
 * carries only a Ticket and its preset Request code.
 */
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Exchange;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    public class IBotManagementService_GetGatewayStatusRequest : IDispatchLayerRequest
    {

        public System.Guid Ticket { get; set; }
    
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_GetGatewayStatusRequest;
    }
}
