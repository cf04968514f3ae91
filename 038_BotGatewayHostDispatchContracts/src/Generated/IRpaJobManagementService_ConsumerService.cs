 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     /// <summary>
     /// Client proxy for IRpaJobManagementService, built like the bot-management proxy: the plain overloads use the
     /// constructor settings, the extended ones per-call settings, and each call has a blocking form.
     /// </summary>
     public class IRpaJobManagementService_ConsumerService : DRAROLIO.Communication.Contracts.Exchange.IConsumerService
     {
          private DRAROLIO.Communication.Contracts.Exchange.IRequestService _clientComm; 
private DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings; 
public IRpaJobManagementService_ConsumerService (DRAROLIO.Communication.Contracts.Exchange.IRequestService client,
DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings requestSettings = null) {_clientComm = client;
_requestSettings = requestSettings;} 
public async System.Threading.Tasks.Task<System.Int32> AddTwoNumsAsync (System.Int32 a,System.Int32 b){var _requestObj = new IRpaJobManagementService_AddTwoNumsRequest(); 
_requestObj.a = a;
_requestObj.b = b; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_AddTwoNumsRequest, IRpaJobManagementService_AddTwoNumsResponse>(_requestObj,  _requestSettings, nameof(AddTwoNumsAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<System.Int32> AddTwoNumsAsync (System.Int32 a,System.Int32 b, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IRpaJobManagementService_AddTwoNumsRequest(); 
_requestObj.a = a;
_requestObj.b = b; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_AddTwoNumsRequest, IRpaJobManagementService_AddTwoNumsResponse>(_requestObj,  _requestSettings, nameof(AddTwoNumsAsync)).ConfigureAwait(false)).Result;}
public System.Int32 AddTwoNums (System.Int32 a,System.Int32 b){return AddTwoNumsAsync(a,b).ConfigureAwait(false).GetAwaiter().GetResult();}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult<BotService.Client.Contracts.RpaJob.GetNextRpaJobResponse>> GetNextRpaJobAsync (System.Guid botId){var _requestObj = new IRpaJobManagementService_GetNextRpaJobRequest(); 
_requestObj.botId = botId; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_GetNextRpaJobRequest, IRpaJobManagementService_GetNextRpaJobResponse>(_requestObj,  _requestSettings, nameof(GetNextRpaJobAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult<BotService.Client.Contracts.RpaJob.GetNextRpaJobResponse>> GetNextRpaJobAsync (System.Guid botId, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IRpaJobManagementService_GetNextRpaJobRequest(); 
_requestObj.botId = botId; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_GetNextRpaJobRequest, IRpaJobManagementService_GetNextRpaJobResponse>(_requestObj,  _requestSettings, nameof(GetNextRpaJobAsync)).ConfigureAwait(false)).Result;}
public BotService.Contracts.OperationResult<BotService.Client.Contracts.RpaJob.GetNextRpaJobResponse> GetNextRpaJob (System.Guid botId){return GetNextRpaJobAsync(botId).ConfigureAwait(false).GetAwaiter().GetResult();}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult> CreateRpaJobRunLogAsync (System.Guid runId,System.String message,BotService.Client.Contracts.RpaJob.RpaJobRunLogLevel level,System.Int32 botLocalTimeStamp){var _requestObj = new IRpaJobManagementService_CreateRpaJobRunLogRequest(); 
_requestObj.runId = runId;
_requestObj.message = message;
_requestObj.level = level;
_requestObj.botLocalTimeStamp = botLocalTimeStamp; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_CreateRpaJobRunLogRequest, IRpaJobManagementService_CreateRpaJobRunLogResponse>(_requestObj,  _requestSettings, nameof(CreateRpaJobRunLogAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult> CreateRpaJobRunLogAsync (System.Guid runId,System.String message,BotService.Client.Contracts.RpaJob.RpaJobRunLogLevel level,System.Int32 botLocalTimeStamp, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IRpaJobManagementService_CreateRpaJobRunLogRequest(); 
_requestObj.runId = runId;
_requestObj.message = message;
_requestObj.level = level;
_requestObj.botLocalTimeStamp = botLocalTimeStamp; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_CreateRpaJobRunLogRequest, IRpaJobManagementService_CreateRpaJobRunLogResponse>(_requestObj,  _requestSettings, nameof(CreateRpaJobRunLogAsync)).ConfigureAwait(false)).Result;}
public BotService.Contracts.OperationResult CreateRpaJobRunLog (System.Guid runId,System.String message,BotService.Client.Contracts.RpaJob.RpaJobRunLogLevel level,System.Int32 botLocalTimeStamp){return CreateRpaJobRunLogAsync(runId,message,level,botLocalTimeStamp).ConfigureAwait(false).GetAwaiter().GetResult();}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult> FinishRpaJobAsync (System.Int32 jobID,BotService.Client.Contracts.RpaJob.RpaJobStatus status){var _requestObj = new IRpaJobManagementService_FinishRpaJobRequest(); 
_requestObj.jobID = jobID;
_requestObj.status = status; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_FinishRpaJobRequest, IRpaJobManagementService_FinishRpaJobResponse>(_requestObj,  _requestSettings, nameof(FinishRpaJobAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult> FinishRpaJobAsync (System.Int32 jobID,BotService.Client.Contracts.RpaJob.RpaJobStatus status, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IRpaJobManagementService_FinishRpaJobRequest(); 
_requestObj.jobID = jobID;
_requestObj.status = status; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_FinishRpaJobRequest, IRpaJobManagementService_FinishRpaJobResponse>(_requestObj,  _requestSettings, nameof(FinishRpaJobAsync)).ConfigureAwait(false)).Result;}
public BotService.Contracts.OperationResult FinishRpaJob (System.Int32 jobID,BotService.Client.Contracts.RpaJob.RpaJobStatus status){return FinishRpaJobAsync(jobID,status).ConfigureAwait(false).GetAwaiter().GetResult();}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult> CreateRpaJobAsync (System.Guid automationId,System.String payload){var _requestObj = new IRpaJobManagementService_CreateRpaJobRequest(); 
_requestObj.automationId = automationId;
_requestObj.payload = payload; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_CreateRpaJobRequest, IRpaJobManagementService_CreateRpaJobResponse>(_requestObj,  _requestSettings, nameof(CreateRpaJobAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult> CreateRpaJobAsync (System.Guid automationId,System.String payload, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IRpaJobManagementService_CreateRpaJobRequest(); 
_requestObj.automationId = automationId;
_requestObj.payload = payload; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_CreateRpaJobRequest, IRpaJobManagementService_CreateRpaJobResponse>(_requestObj,  _requestSettings, nameof(CreateRpaJobAsync)).ConfigureAwait(false)).Result;}
public BotService.Contracts.OperationResult CreateRpaJob (System.Guid automationId,System.String payload){return CreateRpaJobAsync(automationId,payload).ConfigureAwait(false).GetAwaiter().GetResult();}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult> UpdateRunstampAsync (System.Guid runId,System.String runstamp){var _requestObj = new IRpaJobManagementService_UpdateRunstampRequest(); 
_requestObj.runId = runId;
_requestObj.runstamp = runstamp; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_UpdateRunstampRequest, IRpaJobManagementService_UpdateRunstampResponse>(_requestObj,  _requestSettings, nameof(UpdateRunstampAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult> UpdateRunstampAsync (System.Guid runId,System.String runstamp, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IRpaJobManagementService_UpdateRunstampRequest(); 
_requestObj.runId = runId;
_requestObj.runstamp = runstamp; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_UpdateRunstampRequest, IRpaJobManagementService_UpdateRunstampResponse>(_requestObj,  _requestSettings, nameof(UpdateRunstampAsync)).ConfigureAwait(false)).Result;}
public BotService.Contracts.OperationResult UpdateRunstamp (System.Guid runId,System.String runstamp){return UpdateRunstampAsync(runId,runstamp).ConfigureAwait(false).GetAwaiter().GetResult();}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult<BotService.Client.Contracts.Automation.DownloadAssetResponseDTO>> DownloadAssetAsync (System.Guid automationId,System.Guid assetId){var _requestObj = new IRpaJobManagementService_DownloadAssetRequest(); 
_requestObj.automationId = automationId;
_requestObj.assetId = assetId; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_DownloadAssetRequest, IRpaJobManagementService_DownloadAssetResponse>(_requestObj,  _requestSettings, nameof(DownloadAssetAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult<BotService.Client.Contracts.Automation.DownloadAssetResponseDTO>> DownloadAssetAsync (System.Guid automationId,System.Guid assetId, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IRpaJobManagementService_DownloadAssetRequest(); 
_requestObj.automationId = automationId;
_requestObj.assetId = assetId; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_DownloadAssetRequest, IRpaJobManagementService_DownloadAssetResponse>(_requestObj,  _requestSettings, nameof(DownloadAssetAsync)).ConfigureAwait(false)).Result;}
public BotService.Contracts.OperationResult<BotService.Client.Contracts.Automation.DownloadAssetResponseDTO> DownloadAsset (System.Guid automationId,System.Guid assetId){return DownloadAssetAsync(automationId,assetId).ConfigureAwait(false).GetAwaiter().GetResult();}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult<System.Collections.Generic.List<BotService.Client.Contracts.Automation.AutomationDTO>>> GetAssignedAutomationsForBotAsync (System.Guid botId){var _requestObj = new IRpaJobManagementService_GetAssignedAutomationsForBotRequest(); 
_requestObj.botId = botId; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_GetAssignedAutomationsForBotRequest, IRpaJobManagementService_GetAssignedAutomationsForBotResponse>(_requestObj,  _requestSettings, nameof(GetAssignedAutomationsForBotAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult<System.Collections.Generic.List<BotService.Client.Contracts.Automation.AutomationDTO>>> GetAssignedAutomationsForBotAsync (System.Guid botId, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IRpaJobManagementService_GetAssignedAutomationsForBotRequest(); 
_requestObj.botId = botId; 
return (await _clientComm.SendRequestAsync<IRpaJobManagementService_GetAssignedAutomationsForBotRequest, IRpaJobManagementService_GetAssignedAutomationsForBotResponse>(_requestObj,  _requestSettings, nameof(GetAssignedAutomationsForBotAsync)).ConfigureAwait(false)).Result;}
public BotService.Contracts.OperationResult<System.Collections.Generic.List<BotService.Client.Contracts.Automation.AutomationDTO>> GetAssignedAutomationsForBot (System.Guid botId){return GetAssignedAutomationsForBotAsync(botId).ConfigureAwait(false).GetAwaiter().GetResult();}
}}
