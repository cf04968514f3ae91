 /*
  * Sends bot management operations to a remote side and returns their results. Each call copies
  * its arguments into a matching request object, sends it through the injected IRequestService
  * with request settings and the method's name, awaits the typed response and returns that
  * response's Result. Every operation comes in three forms: an async overload that uses the
  * constructor's settings, an async overload that takes per-call settings, and a blocking wrapper
  * over the first. The two fields are set once in the constructor and are only read after that.
  */
 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     public class IBotManagementService_ConsumerService : DRAROLIO.Communication.Contracts.Exchange.IConsumerService
     {
          /// <summary>
          /// Carries every operation of this instance; it is assigned only in the constructor, so
          /// all calls on one instance go through the same request service.
          /// </summary>
          private DRAROLIO.Communication.Contracts.Exchange.IRequestService _clientComm; 
/// <summary>
/// Default settings sent by the overloads that have no settings parameter. When the constructor's
/// optional argument is left out, this is null and is passed on as null.
/// </summary>
private DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings; 
/// <summary>
/// Both arguments are stored as given, without checks.
/// </summary>
public IBotManagementService_ConsumerService (DRAROLIO.Communication.Contracts.Exchange.IRequestService client,
DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings requestSettings = null) {_clientComm = client;
_requestSettings = requestSettings;} 
/// <summary>
/// A call with just (a, b) binds to this overload rather than the next one, because C# prefers the
/// candidate that needs no omitted optional arguments. So plain calls use the constructor's
/// settings.
/// </summary>
public async System.Threading.Tasks.Task<System.Int32> AddTwoNumsAsync (System.Int32 a,System.Int32 b){var _requestObj = new IBotManagementService_AddTwoNumsRequest(); 
_requestObj.a = a;
_requestObj.b = b; 
// The third argument is the string "AddTwoNumsAsync" produced by nameof. ConfigureAwait(false)
// lets the continuation that reads .Result run off the caller's synchronization context.
return (await _clientComm.SendRequestAsync<IBotManagementService_AddTwoNumsRequest, IBotManagementService_AddTwoNumsResponse>(_requestObj,  _requestSettings, nameof(AddTwoNumsAsync)).ConfigureAwait(false)).Result;}
/// <summary>
/// This parameter shadows the field of the same name, so the settings sent are exactly what the
/// caller passes. Passing null, or leaving the argument out when the call still binds here, sends
/// null rather than falling back to the constructor's settings.
/// </summary>
public async System.Threading.Tasks.Task<System.Int32> AddTwoNumsAsync (System.Int32 a,System.Int32 b, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IBotManagementService_AddTwoNumsRequest(); 
_requestObj.a = a;
_requestObj.b = b; 
return (await _clientComm.SendRequestAsync<IBotManagementService_AddTwoNumsRequest, IBotManagementService_AddTwoNumsResponse>(_requestObj,  _requestSettings, nameof(AddTwoNumsAsync)).ConfigureAwait(false)).Result;}
/// <summary>
/// Blocks the calling thread until the request completes. GetAwaiter().GetResult() rethrows the
/// original exception rather than an AggregateException, and the request goes through the first
/// async overload with the constructor's settings.
/// </summary>
public System.Int32 AddTwoNums (System.Int32 a,System.Int32 b){return AddTwoNumsAsync(a,b).ConfigureAwait(false).GetAwaiter().GetResult();}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult<System.Boolean>> GetMaintenanceModeAsync (System.Guid botId){var _requestObj = new IBotManagementService_GetMaintenanceModeRequest(); 
_requestObj.botId = botId; 
return (await _clientComm.SendRequestAsync<IBotManagementService_GetMaintenanceModeRequest, IBotManagementService_GetMaintenanceModeResponse>(_requestObj,  _requestSettings, nameof(GetMaintenanceModeAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult<System.Boolean>> GetMaintenanceModeAsync (System.Guid botId, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IBotManagementService_GetMaintenanceModeRequest(); 
_requestObj.botId = botId; 
return (await _clientComm.SendRequestAsync<IBotManagementService_GetMaintenanceModeRequest, IBotManagementService_GetMaintenanceModeResponse>(_requestObj,  _requestSettings, nameof(GetMaintenanceModeAsync)).ConfigureAwait(false)).Result;}
/// <summary>
/// Returns the response's OperationResult as it arrives. Nothing here inspects whether it reports
/// success, so that check is left to the caller.
/// </summary>
public BotService.Contracts.OperationResult<System.Boolean> GetMaintenanceMode (System.Guid botId){return GetMaintenanceModeAsync(botId).ConfigureAwait(false).GetAwaiter().GetResult();}
/// <summary>
/// The DTO reference is put into the request unchanged, with no validation or null check at this
/// point.
/// </summary>
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult> UpdateGatewayInfoAsync (BotService.Client.Contracts.Bot.UpdateBotRequestDTO request){var _requestObj = new IBotManagementService_UpdateGatewayInfoRequest(); 
_requestObj.request = request; 
return (await _clientComm.SendRequestAsync<IBotManagementService_UpdateGatewayInfoRequest, IBotManagementService_UpdateGatewayInfoResponse>(_requestObj,  _requestSettings, nameof(UpdateGatewayInfoAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult> UpdateGatewayInfoAsync (BotService.Client.Contracts.Bot.UpdateBotRequestDTO request, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IBotManagementService_UpdateGatewayInfoRequest(); 
_requestObj.request = request; 
return (await _clientComm.SendRequestAsync<IBotManagementService_UpdateGatewayInfoRequest, IBotManagementService_UpdateGatewayInfoResponse>(_requestObj,  _requestSettings, nameof(UpdateGatewayInfoAsync)).ConfigureAwait(false)).Result;}
public BotService.Contracts.OperationResult UpdateGatewayInfo (BotService.Client.Contracts.Bot.UpdateBotRequestDTO request){return UpdateGatewayInfoAsync(request).ConfigureAwait(false).GetAwaiter().GetResult();}
/// <summary>
/// Follows the same three-form pattern for the relay listener connection lookup keyed by botId. The
/// OperationResult wrapping the DTO is returned without being opened.
/// </summary>
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult<BotService.Client.Contracts.Bot.BotRelayListenerConnectionDTO>> GetBotRelayListenerConnectionDTOAsync (System.Guid botId){var _requestObj = new IBotManagementService_GetBotRelayListenerConnectionDTORequest(); 
_requestObj.botId = botId; 
return (await _clientComm.SendRequestAsync<IBotManagementService_GetBotRelayListenerConnectionDTORequest, IBotManagementService_GetBotRelayListenerConnectionDTOResponse>(_requestObj,  _requestSettings, nameof(GetBotRelayListenerConnectionDTOAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult<BotService.Client.Contracts.Bot.BotRelayListenerConnectionDTO>> GetBotRelayListenerConnectionDTOAsync (System.Guid botId, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IBotManagementService_GetBotRelayListenerConnectionDTORequest(); 
_requestObj.botId = botId; 
return (await _clientComm.SendRequestAsync<IBotManagementService_GetBotRelayListenerConnectionDTORequest, IBotManagementService_GetBotRelayListenerConnectionDTOResponse>(_requestObj,  _requestSettings, nameof(GetBotRelayListenerConnectionDTOAsync)).ConfigureAwait(false)).Result;}
public BotService.Contracts.OperationResult<BotService.Client.Contracts.Bot.BotRelayListenerConnectionDTO> GetBotRelayListenerConnectionDTO (System.Guid botId){return GetBotRelayListenerConnectionDTOAsync(botId).ConfigureAwait(false).GetAwaiter().GetResult();}
/// <summary>
/// No parameters are copied, so the request object goes out as its own constructor leaves it.
/// </summary>
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult<BotService.Client.Contracts.Bot.BotGatewayUploadConnStringDTO>> GetBotGatewayStorageAccountUploadConnectionStringAsync (){var _requestObj = new IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringRequest(); 
return (await _clientComm.SendRequestAsync<IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringRequest, IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringResponse>(_requestObj,  _requestSettings, nameof(GetBotGatewayStorageAccountUploadConnectionStringAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult<BotService.Client.Contracts.Bot.BotGatewayUploadConnStringDTO>> GetBotGatewayStorageAccountUploadConnectionStringAsync (DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringRequest(); 
return (await _clientComm.SendRequestAsync<IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringRequest, IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringResponse>(_requestObj,  _requestSettings, nameof(GetBotGatewayStorageAccountUploadConnectionStringAsync)).ConfigureAwait(false)).Result;}
public BotService.Contracts.OperationResult<BotService.Client.Contracts.Bot.BotGatewayUploadConnStringDTO> GetBotGatewayStorageAccountUploadConnectionString (){return GetBotGatewayStorageAccountUploadConnectionStringAsync().ConfigureAwait(false).GetAwaiter().GetResult();}
/// <summary>
/// Takes no arguments. Each call still builds a new request object, so calls share no request
/// state.
/// </summary>
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult<BotService.Client.Contracts.Bot.BotTableSasUrlDTO>> GetBotTableSasUrlAsync (){var _requestObj = new IBotManagementService_GetBotTableSasUrlRequest(); 
return (await _clientComm.SendRequestAsync<IBotManagementService_GetBotTableSasUrlRequest, IBotManagementService_GetBotTableSasUrlResponse>(_requestObj,  _requestSettings, nameof(GetBotTableSasUrlAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<BotService.Contracts.OperationResult<BotService.Client.Contracts.Bot.BotTableSasUrlDTO>> GetBotTableSasUrlAsync (DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IBotManagementService_GetBotTableSasUrlRequest(); 
return (await _clientComm.SendRequestAsync<IBotManagementService_GetBotTableSasUrlRequest, IBotManagementService_GetBotTableSasUrlResponse>(_requestObj,  _requestSettings, nameof(GetBotTableSasUrlAsync)).ConfigureAwait(false)).Result;}
public BotService.Contracts.OperationResult<BotService.Client.Contracts.Bot.BotTableSasUrlDTO> GetBotTableSasUrl (){return GetBotTableSasUrlAsync().ConfigureAwait(false).GetAwaiter().GetResult();}
}}
