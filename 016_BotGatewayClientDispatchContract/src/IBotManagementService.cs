/*
 * Declares the bot management operations: six settable state properties and eleven asynchronous
 * methods. Each method has a request and response class pair named after it, whose argument
 * properties match the method's parameter names and whose Result type matches the type the
 * method's task yields; the properties have no such pair.
 */
using BotService.Client.Contracts.Events;
using System;
using System.Threading.Tasks;
using BotService.Client.Contracts.Bot;

namespace BotGateway.Client.Dispatch.Contracts
{
    /*
     * This interface contains the list of functions provides by the service
     * destined for the client.
     */
	public interface IBotManagementService 
    {
        bool IsMaintenanceModeOn { get; set; }
        bool IsRebootRequested { get; set; }
        bool IsCancelRequested { get; set; }
        /// <summary>
        /// A nullable Guid, as is CurrentRunId, unlike the runId parameters of the methods below.
        /// </summary>
        Guid? RequestedRunToCancel { get; set; }
        BotProcessingStatus ProcessingStatus { get; set; }
        Guid? CurrentRunId { get; set; }
        Task<BotService.Contracts.OperationResult<BotService.Client.Contracts.Bot.BotStatusDTO>> GetGatewayStatus();
        Task<BotService.Contracts.OperationResult> SetMaintenanceMode(bool isMaintenanceMode);
        Task<BotService.Contracts.OperationResult> RebootGatewayMachine();
        Task<BotService.Contracts.OperationResult> TryCancelRunningJob(Guid runId);
        /// <summary>
        /// Takes no argument and yields a plain OperationResult, like SetMaintenanceMode,
        /// RebootGatewayMachine, TryCancelRunningJob and SendFileToBot.
        /// </summary>
        Task<BotService.Contracts.OperationResult> BotViewerUserConnecting();
        Task<BotService.Contracts.OperationResult<RequestVideoUploadFromBotResultDTO>> RequestVideoUploadFromBot(Guid runId);
        Task<BotService.Contracts.OperationResult<VideoUploadPercentageDTO>> GetVideoUploadPercentage(Guid runId);
        Task<BotService.Contracts.OperationResult> SendFileToBot(FileTransferDTO fileDTO);
        Task<BotService.Contracts.OperationResult<GetFileFromBotInitialResponse>> InitiateGetFileFromBot();
        Task<BotService.Contracts.OperationResult<GetFileFromBotReadyResponse>> IsGetFileFromBotReady(Guid transferId);
        Task<BotService.Contracts.OperationResult<GetFileFromBotResponse>> GetFileFromBot(Guid transferId);
    }
}
