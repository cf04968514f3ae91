 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     /// <summary>
     /// Client proxy for ICreateService, built like the bot-management proxy: the plain overloads use the
     /// constructor settings, the extended ones per-call settings, and each call has a blocking form.
     /// </summary>
     public class ICreateService_ConsumerService : DRAROLIO.Communication.Contracts.Exchange.IConsumerService
     {
          private DRAROLIO.Communication.Contracts.Exchange.IRequestService _clientComm; 
private DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings; 
public ICreateService_ConsumerService (DRAROLIO.Communication.Contracts.Exchange.IRequestService client,
DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings requestSettings = null) {_clientComm = client;
_requestSettings = requestSettings;} 
public async System.Threading.Tasks.Task<System.Int32> AddTwoNumsAsync (System.Int32 a,System.Int32 b){var _requestObj = new ICreateService_AddTwoNumsRequest(); 
_requestObj.a = a;
_requestObj.b = b; 
return (await _clientComm.SendRequestAsync<ICreateService_AddTwoNumsRequest, ICreateService_AddTwoNumsResponse>(_requestObj,  _requestSettings, nameof(AddTwoNumsAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<System.Int32> AddTwoNumsAsync (System.Int32 a,System.Int32 b, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new ICreateService_AddTwoNumsRequest(); 
_requestObj.a = a;
_requestObj.b = b; 
return (await _clientComm.SendRequestAsync<ICreateService_AddTwoNumsRequest, ICreateService_AddTwoNumsResponse>(_requestObj,  _requestSettings, nameof(AddTwoNumsAsync)).ConfigureAwait(false)).Result;}
public System.Int32 AddTwoNums (System.Int32 a,System.Int32 b){return AddTwoNumsAsync(a,b).ConfigureAwait(false).GetAwaiter().GetResult();}
}}
