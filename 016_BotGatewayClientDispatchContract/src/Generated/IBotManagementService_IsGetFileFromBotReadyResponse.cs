/*
 * Response message for IsGetFileFromBotReady: Result has the
 * OperationResult<GetFileFromBotReadyResponse> type the method yields, Ticket is a Guid, Errors is
 * a string map left null until assigned, and Response is preset to the matching code.
 */
using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Pipeline;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    public class IBotManagementService_IsGetFileFromBotReadyResponse : IDispatchLayerResponse
    {
        public BotService.Contracts.OperationResult<BotService.Client.Contracts.Bot.GetFileFromBotReadyResponse> Result { get; set; }

        public System.Guid Ticket { get; set; }

        public System.Collections.Generic.Dictionary<string, string> Errors { get; set; }

        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IBotManagementService_IsGetFileFromBotReadyResponse;
    }
}
