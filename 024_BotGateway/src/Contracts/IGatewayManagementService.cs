using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BotService.Contracts;
using BotService.Client.Contracts.Bot;

namespace BotGateway.Contracts 
{
    /// <summary>
    /// Operations sent to one connected gateway client, addressed by its client id.
    /// </summary>
    public interface IGatewayManagementService
    {
        void StartGatewayHost();

        /// <summary>
        /// Ids of the gateway clients currently connected to this host.
        /// </summary>
        IEnumerable<Guid> GetActiveGatewayClientIds();

        bool TryRemoveActiveClient(Guid clientId);

        Task<OperationResult> TryCancelRunningJob(Guid clientId, Guid runId);
        
        Task<OperationResult<BotStatusDTO>> GetGatewayStatus(Guid clientId);

        Task<OperationResult> SetMaintenanceMode(Guid clientId, bool isMaintenanceMode);

        Task<OperationResult> RebootGatewayMachine(Guid clientId);

		/// <summary>
		/// Tells the bot that a user is opening its BotViewer.
		/// </summary>
		Task<OperationResult> BotViewerUserConnecting(Guid clientId);

		/// <summary>
		/// Addressed by bot id rather than client id, unlike the management calls above.
		/// </summary>
		Task<OperationResult<RequestVideoUploadFromBotResultDTO>> RequestVideoUploadFromBot(Guid botId, Guid runId);
		
		Task<OperationResult<VideoUploadPercentageDTO>> GetVideoUploadPercentage(Guid botId, Guid runId);

		/// <summary>
		/// This method sends a file from a CaptureStack Client to the bot.
		/// This is meant for private javascript files, which will be sent at the desire of the client (the user).
		/// The fileDTO has information for this transfer.
		/// </summary>
		/// <param name="request">file transfer information.</param>
		Task<OperationResult> SendFileToBot(SendStreamToBotRequest request);

		/// <summary>
        /// When we send the request to initiate a get file from Bot request,
        /// we'll get an id back that identifies this transfer.
        /// The next request would find out if the file is ready to be met.
        /// </summary>
        Task<OperationResult<GetFileFromBotInitialResponse>> InitiateGetFileFromBot(GetFileFromBotInitialRequest request);

        /// <summary>
        /// Step 3. We request again to see if the file is ready to be met.
        /// This is used especially if there is more than one step to get a file.
        /// </summary>
        Task<OperationResult<GetFileFromBotReadyResponse>> IsGetFileFromBotReady(GetFileFromBotRequest request);

        /// <summary>
        /// Step 4. (Final Step)We now compile the bytes into a file on the client (this),
        /// and we send them back in this request, for the client to do whatever they want.
        /// </summary>
        Task<OperationResult<GetStreamFromBotResponse>> GetFileFromBot(GetFileFromBotRequest request);
    }
}
