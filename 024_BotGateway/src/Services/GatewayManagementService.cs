using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BotGateway.Client.Dispatch.Contracts;
using BotGateway.Client.Dispatch.Contracts.Generated;
using BotGateway.Contracts;
using BotService.Client.Contracts.Bot;
using BotService.Contracts;
using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Exchange;

namespace BotGateway.Services
{
    /// <summary>
    /// Cloud side of the calls to the bots: hosts the endpoint the bots' responders connect to and
    /// sends each call to one bot, named by its id, through the client dispatch consumer services.
    /// </summary>
    public class GatewayManagementService : IGatewayManagementService
    {
        public GatewayManagementService(IBidirectionalPipelineHost<byte[]> host, IRequestService requestService)
        {
            _host = host;
            _requestService = requestService;
        }

        public void StartGatewayHost()
        {
            _host.BeginHostingAsync().GetAwaiter().GetResult();
        }

        public IEnumerable<Guid> GetActiveGatewayClientIds()
        {
            return _host.GetActiveClientIds();
        }

        public bool TryRemoveActiveClient(Guid clientId)
        {
            return _host.RemoveActiveClient(clientId);
        }

        public Task<OperationResult> TryCancelRunningJob(Guid clientId, Guid runId)
        {
            return Bot(clientId).TryCancelRunningJobAsync(runId);
        }

        public Task<OperationResult<BotStatusDTO>> GetGatewayStatus(Guid clientId)
        {
            return Bot(clientId).GetGatewayStatusAsync();
        }

        public Task<OperationResult> SetMaintenanceMode(Guid clientId, bool isMaintenanceMode)
        {
            return Bot(clientId).SetMaintenanceModeAsync(isMaintenanceMode);
        }

        public Task<OperationResult> RebootGatewayMachine(Guid clientId)
        {
            return Bot(clientId).RebootGatewayMachineAsync();
        }

        public Task<OperationResult> BotViewerUserConnecting(Guid clientId)
        {
            return Bot(clientId).BotViewerUserConnectingAsync();
        }

        public Task<OperationResult<RequestVideoUploadFromBotResultDTO>> RequestVideoUploadFromBot(Guid botId, Guid runId)
        {
            return Bot(botId).RequestVideoUploadFromBotAsync(runId);
        }

        public Task<OperationResult<VideoUploadPercentageDTO>> GetVideoUploadPercentage(Guid botId, Guid runId)
        {
            return Bot(botId).GetVideoUploadPercentageAsync(runId);
        }

        /// <summary>
        /// Writes the stream into a temp stream on the bot, then tells the bot to save it as the file.
        /// </summary>
        public async Task<OperationResult> SendFileToBot(SendStreamToBotRequest request)
        {
            var token = await RemoteStreamUtilities.PushFileToRemoteStream(request.StreamDTO.Stream, new Dictionary<string, string>(), Streams(request.BotId), "application/octet-stream");
            return await Bot(request.BotId).SendFileToBotAsync(new FileTransferDTO { FileName = request.StreamDTO.FileName, StreamToken = token });
        }

        public Task<OperationResult<GetFileFromBotInitialResponse>> InitiateGetFileFromBot(GetFileFromBotInitialRequest request)
        {
            return Bot(request.BotId).InitiateGetFileFromBotAsync();
        }

        public Task<OperationResult<GetFileFromBotReadyResponse>> IsGetFileFromBotReady(GetFileFromBotRequest request)
        {
            return Bot(request.BotId).IsGetFileFromBotReadyAsync(request.TransferId);
        }

        /// <summary>
        /// Gets the file's stream token from the bot and reads the whole stream from it.
        /// </summary>
        public async Task<OperationResult<GetStreamFromBotResponse>> GetFileFromBot(GetFileFromBotRequest request)
        {
            var file = await Bot(request.BotId).GetFileFromBotAsync(request.TransferId);
            if (!file.Success)
                return OperationResult.FromOperationResult<GetStreamFromBotResponse>(file);

            var response = new GetStreamFromBotResponse();
            response.StreamDTO.FileName = file.Value.FileDTO.FileName;
            response.StreamDTO.Stream = await RemoteStreamUtilities.PullStreamFromRemote(file.Value.FileDTO.StreamToken, Streams(request.BotId));
            return OperationResult.SucceededWithValue(response);
        }

        private IBotManagementService_ConsumerService Bot(Guid botId)
        {
            return new IBotManagementService_ConsumerService(_requestService, new ConsumerServiceInstanceSettings { ClientId = botId });
        }

        private IDispatchLayerStreamService_ConsumerService Streams(Guid botId)
        {
            return new IDispatchLayerStreamService_ConsumerService(_requestService, new ConsumerServiceInstanceSettings { ClientId = botId });
        }

        private readonly IBidirectionalPipelineHost<byte[]> _host;
        private readonly IRequestService _requestService;
    }
}
