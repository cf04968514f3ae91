/*
 * Request message for IBotManagementService.GetVideoUploadPercentage, carrying its runId argument
 * plus a Ticket; Request is preset to the matching DispatchLayerRequest code.
 */
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Exchange;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    public class IBotManagementService_GetVideoUploadPercentageRequest : IDispatchLayerRequest
    {
        public System.Guid runId { get; set; }

        public System.Guid Ticket { get; set; }
    
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_GetVideoUploadPercentageRequest;
    }
}
