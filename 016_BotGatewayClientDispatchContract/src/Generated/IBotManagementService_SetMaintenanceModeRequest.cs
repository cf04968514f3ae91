/*
 * Request message for IBotManagementService.SetMaintenanceMode, carrying its isMaintenanceMode
 * flag, false until set, plus a Ticket; Request is preset to the matching code.
 */
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Exchange;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    public class IBotManagementService_SetMaintenanceModeRequest : IDispatchLayerRequest
    {
        public bool isMaintenanceMode { get; set; }

        public System.Guid Ticket { get; set; }
    
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_SetMaintenanceModeRequest;
    }
}
