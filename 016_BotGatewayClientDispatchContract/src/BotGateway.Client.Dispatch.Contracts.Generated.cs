/*
 * Client-side proxies for two remote services, each operation turning its method arguments into a
 * request object and handing it to the injected IRequestService. Every operation comes in three
 * forms: an async method that uses the settings given to the constructor, an async overload that
 * takes settings per call, and a blocking wrapper over the first. The request type, response type
 * and operation name string are fixed per method, and the caller gets back only the response's
 * Result. Neither class holds any state beyond the two fields set in its constructor.
 */
using BotService.Client.Contracts.Generated; using BotService.Client.Contracts; using BotService.Contracts; using DRAROLIO.Communication.Contracts; using DRAROLIO.Communication.Contracts.Exchange; using DRAROLIO.Communication.Exchange; using DRAROLIO.Communication.Exchange.MessagePack; using System; using System.Threading.Tasks;namespace BotGateway.Client.Dispatch.Contracts.Generated
	{
		/// <summary>
		/// Proxy for the add operation; its three methods show the build-request, send,
		/// return-Result pattern that repeats for every operation in this document.
		/// </summary>
		public class ICreateService_ConsumerService : IConsumerService
		{
			/// <summary>
			/// Every method hands its request to this through SendRequestAsync; it is set once in
			/// the constructor and never reassigned.
			/// </summary>
			private DRAROLIO.Communication.Contracts.Exchange.IRequestService _clientComm;
            /// <summary>
            /// Default settings for the overloads that have no settings parameter; it is null when
            /// the constructor gets none, and it is passed to SendRequestAsync as is.
            /// </summary>
            private IConsumerServiceInstanceSettings _requestSettings;

			/// <summary>
			/// Both arguments are stored without checks, so a null client is only noticed when the
			/// first method tries to send.
			/// </summary>
			public ICreateService_ConsumerService(DRAROLIO.Communication.Contracts.Exchange.IRequestService client, IConsumerServiceInstanceSettings requestSettings = null)
			{
				_clientComm = client;
                _requestSettings = requestSettings;
			}

			/// <summary>
			/// Copies a and b into a fresh request and sends it with the constructor settings; the
			/// returned int is whatever Result the response carries, so AddTwoNumsAsync(2, 3)
			/// returns the remote answer and not a locally computed 5.
			/// </summary>
			public async Task<int> AddTwoNumsAsync(int a,int b)
			{
				var request = new ICreateService_AddTwoNumsRequest();
				request.a = a;
				request.b = b;

				// ConfigureAwait(false) lets the continuation run without the caller's
				// synchronization context, which the blocking wrapper below needs so that it is
				// not waiting on a context it holds itself.
				var awaitedResponse = await _clientComm.SendRequestAsync<ICreateService_AddTwoNumsRequest,ICreateService_AddTwoNumsResponse>(request,_requestSettings, "AddTwoNumsAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			/// <summary>
			/// The parameter named _requestSettings hides the field of the same name, so this
			/// overload sends exactly what the caller passes; passing null sends null rather than
			/// falling back to the constructor settings.
			/// </summary>
			public async Task<int> AddTwoNumsAsync(int a,int b, IConsumerServiceInstanceSettings _requestSettings = null)
			{
				var request = new ICreateService_AddTwoNumsRequest();
				request.a = a;
				request.b = b;

				var awaitedResponse = await _clientComm.SendRequestAsync<ICreateService_AddTwoNumsRequest,ICreateService_AddTwoNumsResponse>(request,_requestSettings, "AddTwoNumsAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			/// <summary>
			/// Blocks the calling thread until the async call finishes, and
			/// GetAwaiter().GetResult() rethrows the original exception instead of wrapping it in
			/// an AggregateException. A two-argument call binds to the overload without the
			/// optional parameter, because C# prefers the candidate that needs no default
			/// arguments, so the constructor settings apply here.
			/// </summary>
			public int AddTwoNums(int a,int b)
			{
				return AddTwoNumsAsync(a,b).ConfigureAwait(false).GetAwaiter().GetResult();
			}
		}

		/// <summary>
		/// Proxy for the bot management operations; each method follows the pattern of the class
		/// above and differs only in its request and response types, the arguments it copies and
		/// the operation name string.
		/// </summary>
		public class IBotManagementService_ConsumerService : IConsumerService
		{
			private DRAROLIO.Communication.Contracts.Exchange.IRequestService _clientComm;
            private IConsumerServiceInstanceSettings _requestSettings;

			public IBotManagementService_ConsumerService(DRAROLIO.Communication.Contracts.Exchange.IRequestService client, IConsumerServiceInstanceSettings requestSettings = null)
			{
				_clientComm = client;
                _requestSettings = requestSettings;
			}

			/// <summary>
			/// The operation takes no arguments, so an empty request object is sent and the status
			/// DTO comes back wrapped in an OperationResult.
			/// </summary>
			public async Task<OperationResult<BotService.Client.Contracts.Bot.BotStatusDTO>> GetGatewayStatusAsync()
			{
				var request = new IBotManagementService_GetGatewayStatusRequest();

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_GetGatewayStatusRequest,IBotManagementService_GetGatewayStatusResponse>(request,_requestSettings, "GetGatewayStatusAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			/// <summary>
			/// As with every per-call overload here, the parameter hides the field; a call with no
			/// argument still picks the parameterless overload above, not this one with null.
			/// </summary>
			public async Task<OperationResult<BotService.Client.Contracts.Bot.BotStatusDTO>> GetGatewayStatusAsync(IConsumerServiceInstanceSettings _requestSettings = null)
			{
				var request = new IBotManagementService_GetGatewayStatusRequest();

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_GetGatewayStatusRequest,IBotManagementService_GetGatewayStatusResponse>(request,_requestSettings, "GetGatewayStatusAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			/// <summary>
			/// Resolves to the parameterless async overload, so the constructor settings are used
			/// for the blocking call.
			/// </summary>
			public OperationResult<BotService.Client.Contracts.Bot.BotStatusDTO> GetGatewayStatus()
			{
				return GetGatewayStatusAsync().ConfigureAwait(false).GetAwaiter().GetResult();
			}
			/// <summary>
			/// The flag is copied as is, so false is sent just like true; the reply is a
			/// non-generic OperationResult with no payload.
			/// </summary>
			public async Task<OperationResult> SetMaintenanceModeAsync(bool isMaintenanceMode)
			{
				var request = new IBotManagementService_SetMaintenanceModeRequest();
				request.isMaintenanceMode = isMaintenanceMode;

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_SetMaintenanceModeRequest,IBotManagementService_SetMaintenanceModeResponse>(request,_requestSettings, "SetMaintenanceModeAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public async Task<OperationResult> SetMaintenanceModeAsync(bool isMaintenanceMode, IConsumerServiceInstanceSettings _requestSettings = null)
			{
				var request = new IBotManagementService_SetMaintenanceModeRequest();
				request.isMaintenanceMode = isMaintenanceMode;

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_SetMaintenanceModeRequest,IBotManagementService_SetMaintenanceModeResponse>(request,_requestSettings, "SetMaintenanceModeAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public OperationResult SetMaintenanceMode(bool isMaintenanceMode)
			{
				return SetMaintenanceModeAsync(isMaintenanceMode).ConfigureAwait(false).GetAwaiter().GetResult();
			}
			/// <summary>
			/// The request carries no fields, so only its type and the operation name string set it
			/// apart from the other parameterless calls.
			/// </summary>
			public async Task<OperationResult> RebootGatewayMachineAsync()
			{
				var request = new IBotManagementService_RebootGatewayMachineRequest();

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_RebootGatewayMachineRequest,IBotManagementService_RebootGatewayMachineResponse>(request,_requestSettings, "RebootGatewayMachineAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public async Task<OperationResult> RebootGatewayMachineAsync(IConsumerServiceInstanceSettings _requestSettings = null)
			{
				var request = new IBotManagementService_RebootGatewayMachineRequest();

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_RebootGatewayMachineRequest,IBotManagementService_RebootGatewayMachineResponse>(request,_requestSettings, "RebootGatewayMachineAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public OperationResult RebootGatewayMachine()
			{
				return RebootGatewayMachineAsync().ConfigureAwait(false).GetAwaiter().GetResult();
			}
			/// <summary>
			/// runId is sent as given, Guid.Empty included; nothing here checks locally that it
			/// refers to a running job.
			/// </summary>
			public async Task<OperationResult> TryCancelRunningJobAsync(System.Guid runId)
			{
				var request = new IBotManagementService_TryCancelRunningJobRequest();
				request.runId = runId;

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_TryCancelRunningJobRequest,IBotManagementService_TryCancelRunningJobResponse>(request,_requestSettings, "TryCancelRunningJobAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public async Task<OperationResult> TryCancelRunningJobAsync(System.Guid runId, IConsumerServiceInstanceSettings _requestSettings = null)
			{
				var request = new IBotManagementService_TryCancelRunningJobRequest();
				request.runId = runId;

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_TryCancelRunningJobRequest,IBotManagementService_TryCancelRunningJobResponse>(request,_requestSettings, "TryCancelRunningJobAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public OperationResult TryCancelRunningJob(System.Guid runId)
			{
				return TryCancelRunningJobAsync(runId).ConfigureAwait(false).GetAwaiter().GetResult();
			}
			public async Task<OperationResult> BotViewerUserConnectingAsync()
			{
				var request = new IBotManagementService_BotViewerUserConnectingRequest();

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_BotViewerUserConnectingRequest,IBotManagementService_BotViewerUserConnectingResponse>(request,_requestSettings, "BotViewerUserConnectingAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public async Task<OperationResult> BotViewerUserConnectingAsync(IConsumerServiceInstanceSettings _requestSettings = null)
			{
				var request = new IBotManagementService_BotViewerUserConnectingRequest();

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_BotViewerUserConnectingRequest,IBotManagementService_BotViewerUserConnectingResponse>(request,_requestSettings, "BotViewerUserConnectingAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public OperationResult BotViewerUserConnecting()
			{
				return BotViewerUserConnectingAsync().ConfigureAwait(false).GetAwaiter().GetResult();
			}
			/// <summary>
			/// runId is the only field sent, and the result DTO comes back wrapped in an
			/// OperationResult.
			/// </summary>
			public async Task<OperationResult<BotService.Client.Contracts.Bot.RequestVideoUploadFromBotResultDTO>> RequestVideoUploadFromBotAsync(System.Guid runId)
			{
				var request = new IBotManagementService_RequestVideoUploadFromBotRequest();
				request.runId = runId;

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_RequestVideoUploadFromBotRequest,IBotManagementService_RequestVideoUploadFromBotResponse>(request,_requestSettings, "RequestVideoUploadFromBotAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public async Task<OperationResult<BotService.Client.Contracts.Bot.RequestVideoUploadFromBotResultDTO>> RequestVideoUploadFromBotAsync(System.Guid runId, IConsumerServiceInstanceSettings _requestSettings = null)
			{
				var request = new IBotManagementService_RequestVideoUploadFromBotRequest();
				request.runId = runId;

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_RequestVideoUploadFromBotRequest,IBotManagementService_RequestVideoUploadFromBotResponse>(request,_requestSettings, "RequestVideoUploadFromBotAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public OperationResult<BotService.Client.Contracts.Bot.RequestVideoUploadFromBotResultDTO> RequestVideoUploadFromBot(System.Guid runId)
			{
				return RequestVideoUploadFromBotAsync(runId).ConfigureAwait(false).GetAwaiter().GetResult();
			}
			/// <summary>
			/// Takes the same kind of runId as the upload request above; each call is independent,
			/// and this class keeps no record of earlier requests.
			/// </summary>
			public async Task<OperationResult<BotService.Client.Contracts.Bot.VideoUploadPercentageDTO>> GetVideoUploadPercentageAsync(System.Guid runId)
			{
				var request = new IBotManagementService_GetVideoUploadPercentageRequest();
				request.runId = runId;

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_GetVideoUploadPercentageRequest,IBotManagementService_GetVideoUploadPercentageResponse>(request,_requestSettings, "GetVideoUploadPercentageAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public async Task<OperationResult<BotService.Client.Contracts.Bot.VideoUploadPercentageDTO>> GetVideoUploadPercentageAsync(System.Guid runId, IConsumerServiceInstanceSettings _requestSettings = null)
			{
				var request = new IBotManagementService_GetVideoUploadPercentageRequest();
				request.runId = runId;

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_GetVideoUploadPercentageRequest,IBotManagementService_GetVideoUploadPercentageResponse>(request,_requestSettings, "GetVideoUploadPercentageAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public OperationResult<BotService.Client.Contracts.Bot.VideoUploadPercentageDTO> GetVideoUploadPercentage(System.Guid runId)
			{
				return GetVideoUploadPercentageAsync(runId).ConfigureAwait(false).GetAwaiter().GetResult();
			}
			/// <summary>
			/// The fileDTO reference goes onto the request unchanged, and the whole DTO travels in
			/// this one SendRequestAsync call, with no chunking in this method.
			/// </summary>
			public async Task<OperationResult> SendFileToBotAsync(BotService.Client.Contracts.Bot.FileTransferDTO fileDTO)
			{
				var request = new IBotManagementService_SendFileToBotRequest();
				request.fileDTO = fileDTO;

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_SendFileToBotRequest,IBotManagementService_SendFileToBotResponse>(request,_requestSettings, "SendFileToBotAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public async Task<OperationResult> SendFileToBotAsync(BotService.Client.Contracts.Bot.FileTransferDTO fileDTO, IConsumerServiceInstanceSettings _requestSettings = null)
			{
				var request = new IBotManagementService_SendFileToBotRequest();
				request.fileDTO = fileDTO;

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_SendFileToBotRequest,IBotManagementService_SendFileToBotResponse>(request,_requestSettings, "SendFileToBotAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public OperationResult SendFileToBot(BotService.Client.Contracts.Bot.FileTransferDTO fileDTO)
			{
				return SendFileToBotAsync(fileDTO).ConfigureAwait(false).GetAwaiter().GetResult();
			}
			/// <summary>
			/// Takes no arguments; the two file-retrieval methods after it use their own request
			/// types and are keyed by a transferId Guid.
			/// </summary>
			public async Task<OperationResult<BotService.Client.Contracts.Bot.GetFileFromBotInitialResponse>> InitiateGetFileFromBotAsync()
			{
				var request = new IBotManagementService_InitiateGetFileFromBotRequest();

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_InitiateGetFileFromBotRequest,IBotManagementService_InitiateGetFileFromBotResponse>(request,_requestSettings, "InitiateGetFileFromBotAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public async Task<OperationResult<BotService.Client.Contracts.Bot.GetFileFromBotInitialResponse>> InitiateGetFileFromBotAsync(IConsumerServiceInstanceSettings _requestSettings = null)
			{
				var request = new IBotManagementService_InitiateGetFileFromBotRequest();

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_InitiateGetFileFromBotRequest,IBotManagementService_InitiateGetFileFromBotResponse>(request,_requestSettings, "InitiateGetFileFromBotAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public OperationResult<BotService.Client.Contracts.Bot.GetFileFromBotInitialResponse> InitiateGetFileFromBot()
			{
				return InitiateGetFileFromBotAsync().ConfigureAwait(false).GetAwaiter().GetResult();
			}
			/// <summary>
			/// Sends only transferId; the readiness answer is produced on the remote side and
			/// returned in the response DTO.
			/// </summary>
			public async Task<OperationResult<BotService.Client.Contracts.Bot.GetFileFromBotReadyResponse>> IsGetFileFromBotReadyAsync(System.Guid transferId)
			{
				var request = new IBotManagementService_IsGetFileFromBotReadyRequest();
				request.transferId = transferId;

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_IsGetFileFromBotReadyRequest,IBotManagementService_IsGetFileFromBotReadyResponse>(request,_requestSettings, "IsGetFileFromBotReadyAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public async Task<OperationResult<BotService.Client.Contracts.Bot.GetFileFromBotReadyResponse>> IsGetFileFromBotReadyAsync(System.Guid transferId, IConsumerServiceInstanceSettings _requestSettings = null)
			{
				var request = new IBotManagementService_IsGetFileFromBotReadyRequest();
				request.transferId = transferId;

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_IsGetFileFromBotReadyRequest,IBotManagementService_IsGetFileFromBotReadyResponse>(request,_requestSettings, "IsGetFileFromBotReadyAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public OperationResult<BotService.Client.Contracts.Bot.GetFileFromBotReadyResponse> IsGetFileFromBotReady(System.Guid transferId)
			{
				return IsGetFileFromBotReadyAsync(transferId).ConfigureAwait(false).GetAwaiter().GetResult();
			}
			/// <summary>
			/// Uses the same kind of transferId as IsGetFileFromBotReady; this class keeps no
			/// record of transfers, so the caller must carry the id between these calls.
			/// </summary>
			public async Task<OperationResult<BotService.Client.Contracts.Bot.GetFileFromBotResponse>> GetFileFromBotAsync(System.Guid transferId)
			{
				var request = new IBotManagementService_GetFileFromBotRequest();
				request.transferId = transferId;

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_GetFileFromBotRequest,IBotManagementService_GetFileFromBotResponse>(request,_requestSettings, "GetFileFromBotAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			public async Task<OperationResult<BotService.Client.Contracts.Bot.GetFileFromBotResponse>> GetFileFromBotAsync(System.Guid transferId, IConsumerServiceInstanceSettings _requestSettings = null)
			{
				var request = new IBotManagementService_GetFileFromBotRequest();
				request.transferId = transferId;

				var awaitedResponse = await _clientComm.SendRequestAsync<IBotManagementService_GetFileFromBotRequest,IBotManagementService_GetFileFromBotResponse>(request,_requestSettings, "GetFileFromBotAsync" ).ConfigureAwait(false);
				return awaitedResponse.Result;
			}
			/// <summary>
			/// Blocking form that binds to the one-argument async overload, so the constructor
			/// settings apply.
			/// </summary>
			public OperationResult<BotService.Client.Contracts.Bot.GetFileFromBotResponse> GetFileFromBot(System.Guid transferId)
			{
				return GetFileFromBotAsync(transferId).ConfigureAwait(false).GetAwaiter().GetResult();
			}
		}

	}
