using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using BotService.Client.Contracts;
using BotService.Client.Contracts.Automation;
using BotService.Client.Contracts.Bot;
using BotService.Client.Contracts.RpaJob;
using BotService.Contracts;
using DRAROLIO.Communication.Contracts.Exchange;

namespace BotGateway.Host.Dispatch.Contracts
{
	/// <summary>
	/// Operations the host serves for bot management; each method has a matching request and
	/// response code below.
	/// </summary>
	public interface IBotManagementService
	{
		int AddTwoNums(int a, int b);
		Task<OperationResult<bool>> GetMaintenanceMode(System.Guid botId);
		Task<OperationResult> UpdateGatewayInfo(UpdateBotRequestDTO request);
		Task<OperationResult<BotRelayListenerConnectionDTO>> GetBotRelayListenerConnectionDTO(System.Guid botId);
		Task<OperationResult<BotGatewayUploadConnStringDTO>> GetBotGatewayStorageAccountUploadConnectionString();
		Task<OperationResult<BotTableSasUrlDTO>> GetBotTableSasUrl();
	}

	public interface ICreateService
	{
		int AddTwoNums(int a, int b);
	}

	public interface IDispatchLayerStreamService
	{
		Task<bool> CloseRemoteStream(System.Guid streamId);
		/// <summary>
		/// sizeHint is passed to the host with the data and mime type when the temp stream is
		/// created.
		/// </summary>
		Task<StreamToken> CreateRemoteTempStream(System.Collections.Generic.Dictionary<string, string> data, string mimeType, long sizeHint);
		/// <summary>
		/// Reads length bytes from offset start of the stream named by streamId.
		/// </summary>
		Task<byte[]> GetRemoteStreamBytes(System.Guid streamId, long start, long length);
		/// <summary>
		/// Writes data at the given position in the stream.
		/// </summary>
		Task<bool> WriteRemoteStream(System.Guid streamId, long position, byte[] data);
	}

	public interface IRpaJobManagementService
	{
		int AddTwoNums(int a, int b);
		Task<OperationResult<GetNextRpaJobResponse>> GetNextRpaJob(System.Guid botId);
		/// <summary>
		/// botLocalTimeStamp is an int set by the bot side, not a DateTime.
		/// </summary>
		Task<OperationResult> CreateRpaJobRunLog(System.Guid runId,string message,RpaJobRunLogLevel level,int botLocalTimeStamp);
		Task<OperationResult> FinishRpaJob(int jobID,RpaJobStatus status);
		Task<OperationResult> CreateRpaJob(System.Guid automationId,string payload);
		Task<OperationResult> UpdateRunstamp(System.Guid runId,string runstamp);
		Task<OperationResult<DownloadAssetResponseDTO>> DownloadAsset(System.Guid automationId,System.Guid assetId);
		Task<OperationResult<List<AutomationDTO>>> GetAssignedAutomationsForBot(System.Guid botId);
	}
}
namespace BotGateway.Host.Dispatch.Contracts.Generated
{
    /// <summary>
    /// Wire codes for requests; the values must stay identical on host and client, so a renamed
    /// member must keep its number.
    /// </summary>
    public enum DispatchLayerRequest: long
	{
		ICreateService_AddTwoNumsRequest = -2135421134162706269,
		IRpaJobManagementService_AddTwoNumsRequest = -8093191430414891856,
		IRpaJobManagementService_GetNextRpaJobRequest = 7971794421263731452,
		IRpaJobManagementService_CreateRpaJobRunLogRequest = -3743501835630084172,
		IRpaJobManagementService_FinishRpaJobRequest = 2181273678639971764,
		IRpaJobManagementService_CreateRpaJobRequest = -4697469662232615688,
		IRpaJobManagementService_UpdateRunstampRequest = 1015249618132703196,
		IRpaJobManagementService_DownloadAssetRequest = 7535912536438049285,
		IRpaJobManagementService_GetAssignedAutomationsForBotRequest = 561494825422739710,
		IBotManagementService_AddTwoNumsRequest = 2789594882691112889,
		IBotManagementService_GetMaintenanceModeRequest = -2327031589692277871,
		IBotManagementService_UpdateGatewayInfoRequest = 4929485267790798997,
		IBotManagementService_GetBotRelayListenerConnectionDTORequest = -5731942751665155544,
		IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringRequest = -2133671969514880716,
		IBotManagementService_GetBotTableSasUrlRequest = -6430251895023256489,
		IDispatchLayerStreamService_CloseRemoteStreamRequest = -5145974501195013057,
		IDispatchLayerStreamService_CreateRemoteTempStreamRequest = -6543038962764401134,
		IDispatchLayerStreamService_GetRemoteStreamBytesRequest = 7765788002939360956,
		IDispatchLayerStreamService_WriteRemoteStreamRequest = -1643382551219772574,
	}


    /// <summary>
    /// Wire codes for replies, set as defaults in the response envelopes; changing a value breaks
    /// decoding by older peers.
    /// </summary>
    public enum DispatchLayerResponse : long
	{
		ICreateService_AddTwoNumsResponse = 102222850083782695,
		IRpaJobManagementService_AddTwoNumsResponse = -8805431901018624299,
		IRpaJobManagementService_GetNextRpaJobResponse = -2666300963214984393,
		IRpaJobManagementService_CreateRpaJobRunLogResponse = 1703575257111968059,
		IRpaJobManagementService_FinishRpaJobResponse = -4699367002216758153,
		IRpaJobManagementService_CreateRpaJobResponse = -3862112091210777831,
		IRpaJobManagementService_UpdateRunstampResponse = -4115350396878599489,
		IRpaJobManagementService_DownloadAssetResponse = -624395738406743442,
		IRpaJobManagementService_GetAssignedAutomationsForBotResponse = 369076746803013971,
		IBotManagementService_AddTwoNumsResponse = 5489610571902222930,
		IBotManagementService_GetMaintenanceModeResponse = -382042814511308437,
		IBotManagementService_UpdateGatewayInfoResponse = -3436948338150964762,
		IBotManagementService_GetBotRelayListenerConnectionDTOResponse = -5634217209328807348,
		IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringResponse = -4173218576443916556,
		IBotManagementService_GetBotTableSasUrlResponse = -8435107630765937096,
		IDispatchLayerStreamService_CloseRemoteStreamResponse = -7107277502214342298,
		IDispatchLayerStreamService_CreateRemoteTempStreamResponse = 6962059899928812216,
		IDispatchLayerStreamService_GetRemoteStreamBytesResponse = 8969917913791982374,
		IDispatchLayerStreamService_WriteRemoteStreamResponse = 8052728545677708740,
	}

    /// <summary>
    /// A handler bound to one request type; it replies by calling sendResponse instead of returning
    /// a value.
    /// </summary>
    public interface ITypedRequestHandler<TRequest> : IRequestHandler<DispatchLayerRequest> where TRequest : IDispatchLayerRequest
    {
        Task HandleRequestAsync(TRequest command, System.Func<IResponse, Task> sendResponse);
    }
}
