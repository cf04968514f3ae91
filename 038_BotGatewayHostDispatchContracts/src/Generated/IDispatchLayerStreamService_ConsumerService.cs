 /*
  * Sends remote stream operations and returns their results: creating a temporary stream, reading
  * a byte range, writing bytes at a position and closing a stream, with the last three identified
  * by a stream Guid. Every call copies its arguments into a request object, sends it through the
  * injected IRequestService with settings and the method name, and returns the response's Result.
  * Each operation has an async overload that uses the constructor's settings, one that takes
  * per-call settings, and a blocking wrapper. Both fields are set once and only read after that.
  */
 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     public class IDispatchLayerStreamService_ConsumerService : DRAROLIO.Communication.Contracts.Exchange.IConsumerService
     {
          private DRAROLIO.Communication.Contracts.Exchange.IRequestService _clientComm; 
/// <summary>
/// Default settings for the overloads without a settings argument. It is null when the
/// constructor's optional parameter is omitted.
/// </summary>
private DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings; 
public IDispatchLayerStreamService_ConsumerService (DRAROLIO.Communication.Contracts.Exchange.IRequestService client,
DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings requestSettings = null) {_clientComm = client;
_requestSettings = requestSettings;} 
/// <summary>
/// Returns the Boolean the response carries. This method adds no check of its own, so a false value
/// reaches the caller unchanged.
/// </summary>
public async System.Threading.Tasks.Task<System.Boolean> CloseRemoteStreamAsync (System.Guid streamId){var _requestObj = new IDispatchLayerStreamService_CloseRemoteStreamRequest(); 
_requestObj.streamId = streamId; 
return (await _clientComm.SendRequestAsync<IDispatchLayerStreamService_CloseRemoteStreamRequest, IDispatchLayerStreamService_CloseRemoteStreamResponse>(_requestObj,  _requestSettings, nameof(CloseRemoteStreamAsync)).ConfigureAwait(false)).Result;}
/// <summary>
/// The settings parameter shadows the field, so a null argument sends null rather than the
/// constructor's settings. A plain (streamId) call binds to the overload above instead.
/// </summary>
public async System.Threading.Tasks.Task<System.Boolean> CloseRemoteStreamAsync (System.Guid streamId, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IDispatchLayerStreamService_CloseRemoteStreamRequest(); 
_requestObj.streamId = streamId; 
return (await _clientComm.SendRequestAsync<IDispatchLayerStreamService_CloseRemoteStreamRequest, IDispatchLayerStreamService_CloseRemoteStreamResponse>(_requestObj,  _requestSettings, nameof(CloseRemoteStreamAsync)).ConfigureAwait(false)).Result;}
/// <summary>
/// Blocks the caller until the close request completes and rethrows any failure directly.
/// </summary>
public System.Boolean CloseRemoteStream (System.Guid streamId){return CloseRemoteStreamAsync(streamId).ConfigureAwait(false).GetAwaiter().GetResult();}
/// <summary>
/// The dictionary and MIME type references and the size hint go into the request without
/// validation. sizeHint is a long, so values above int.MaxValue (2,147,483,647) fit.
/// </summary>
public async System.Threading.Tasks.Task<BotService.Client.Contracts.StreamToken> CreateRemoteTempStreamAsync (System.Collections.Generic.Dictionary<System.String, System.String> data,System.String mimeType,System.Int64 sizeHint){var _requestObj = new IDispatchLayerStreamService_CreateRemoteTempStreamRequest(); 
_requestObj.data = data;
_requestObj.mimeType = mimeType;
_requestObj.sizeHint = sizeHint; 
return (await _clientComm.SendRequestAsync<IDispatchLayerStreamService_CreateRemoteTempStreamRequest, IDispatchLayerStreamService_CreateRemoteTempStreamResponse>(_requestObj,  _requestSettings, nameof(CreateRemoteTempStreamAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<BotService.Client.Contracts.StreamToken> CreateRemoteTempStreamAsync (System.Collections.Generic.Dictionary<System.String, System.String> data,System.String mimeType,System.Int64 sizeHint, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IDispatchLayerStreamService_CreateRemoteTempStreamRequest(); 
_requestObj.data = data;
_requestObj.mimeType = mimeType;
_requestObj.sizeHint = sizeHint; 
return (await _clientComm.SendRequestAsync<IDispatchLayerStreamService_CreateRemoteTempStreamRequest, IDispatchLayerStreamService_CreateRemoteTempStreamResponse>(_requestObj,  _requestSettings, nameof(CreateRemoteTempStreamAsync)).ConfigureAwait(false)).Result;}
public BotService.Client.Contracts.StreamToken CreateRemoteTempStream (System.Collections.Generic.Dictionary<System.String, System.String> data,System.String mimeType,System.Int64 sizeHint){return CreateRemoteTempStreamAsync(data,mimeType,sizeHint).ConfigureAwait(false).GetAwaiter().GetResult();}
/// <summary>
/// start and length go into the request unchanged and are not range-checked here. The byte array
/// returned is the response's Result as received.
/// </summary>
public async System.Threading.Tasks.Task<System.Byte[]> GetRemoteStreamBytesAsync (System.Guid streamId,System.Int64 start,System.Int64 length){var _requestObj = new IDispatchLayerStreamService_GetRemoteStreamBytesRequest(); 
_requestObj.streamId = streamId;
_requestObj.start = start;
_requestObj.length = length; 
return (await _clientComm.SendRequestAsync<IDispatchLayerStreamService_GetRemoteStreamBytesRequest, IDispatchLayerStreamService_GetRemoteStreamBytesResponse>(_requestObj,  _requestSettings, nameof(GetRemoteStreamBytesAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<System.Byte[]> GetRemoteStreamBytesAsync (System.Guid streamId,System.Int64 start,System.Int64 length, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IDispatchLayerStreamService_GetRemoteStreamBytesRequest(); 
_requestObj.streamId = streamId;
_requestObj.start = start;
_requestObj.length = length; 
return (await _clientComm.SendRequestAsync<IDispatchLayerStreamService_GetRemoteStreamBytesRequest, IDispatchLayerStreamService_GetRemoteStreamBytesResponse>(_requestObj,  _requestSettings, nameof(GetRemoteStreamBytesAsync)).ConfigureAwait(false)).Result;}
public System.Byte[] GetRemoteStreamBytes (System.Guid streamId,System.Int64 start,System.Int64 length){return GetRemoteStreamBytesAsync(streamId,start,length).ConfigureAwait(false).GetAwaiter().GetResult();}
/// <summary>
/// The whole data array is placed into one request, so a single call carries all of it. position is
/// not checked here.
/// </summary>
public async System.Threading.Tasks.Task<System.Boolean> WriteRemoteStreamAsync (System.Guid streamId,System.Int64 position,System.Byte[] data){var _requestObj = new IDispatchLayerStreamService_WriteRemoteStreamRequest(); 
_requestObj.streamId = streamId;
_requestObj.position = position;
_requestObj.data = data; 
return (await _clientComm.SendRequestAsync<IDispatchLayerStreamService_WriteRemoteStreamRequest, IDispatchLayerStreamService_WriteRemoteStreamResponse>(_requestObj,  _requestSettings, nameof(WriteRemoteStreamAsync)).ConfigureAwait(false)).Result;}
public async System.Threading.Tasks.Task<System.Boolean> WriteRemoteStreamAsync (System.Guid streamId,System.Int64 position,System.Byte[] data, DRAROLIO.Communication.Contracts.Exchange.IConsumerServiceInstanceSettings _requestSettings = null){var _requestObj = new IDispatchLayerStreamService_WriteRemoteStreamRequest(); 
_requestObj.streamId = streamId;
_requestObj.position = position;
_requestObj.data = data; 
return (await _clientComm.SendRequestAsync<IDispatchLayerStreamService_WriteRemoteStreamRequest, IDispatchLayerStreamService_WriteRemoteStreamResponse>(_requestObj,  _requestSettings, nameof(WriteRemoteStreamAsync)).ConfigureAwait(false)).Result;}
/// <summary>
/// Waits on the first async overload with the constructor's settings and rethrows any failure
/// directly through GetAwaiter().GetResult().
/// </summary>
public System.Boolean WriteRemoteStream (System.Guid streamId,System.Int64 position,System.Byte[] data){return WriteRemoteStreamAsync(streamId,position,data).ConfigureAwait(false).GetAwaiter().GetResult();}
}}
