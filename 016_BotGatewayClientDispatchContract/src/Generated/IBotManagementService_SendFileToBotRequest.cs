/*
 * Request message for IBotManagementService.SendFileToBot, carrying its FileTransferDTO argument
 * under the same name, fileDTO, plus a Ticket; Request is preset to the matching code.
 */
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Exchange;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    public class IBotManagementService_SendFileToBotRequest : IDispatchLayerRequest
    {
        public BotService.Client.Contracts.Bot.FileTransferDTO fileDTO { get; set; }

        public System.Guid Ticket { get; set; }
    
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_SendFileToBotRequest;
    }
}
