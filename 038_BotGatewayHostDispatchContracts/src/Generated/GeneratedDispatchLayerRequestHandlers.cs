namespace BotGateway.Host.Dispatch.Contracts.Generated
{
    /// <summary>
    /// Handles the relay listener connection request: passes the bot id to the management service
    /// and returns whatever it produces, unchanged, as the response Result.
    /// </summary>
    public class IBotManagementService_GetBotRelayListenerConnectionDTORequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_GetBotRelayListenerConnectionDTORequest>
    {
        IBotManagementService _svc;
        	
        public override DispatchLayerRequest RequestHandled { get; }  = DispatchLayerRequest.IBotManagementService_GetBotRelayListenerConnectionDTORequest;
        
        public IBotManagementService_GetBotRelayListenerConnectionDTORequest_TypedRequestHandler(IBotManagementService svc) {
            _svc = svc;
        }
        
        /// <summary>
        /// The handler never catches exceptions, so a failing service call reaches the caller of
        /// HandleRequestAsync and sendResponse is never invoked for this request.
        /// </summary>
        public override async System.Threading.Tasks.Task HandleRequestAsync(IBotManagementService_GetBotRelayListenerConnectionDTORequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
        {
            var res = await _svc.GetBotRelayListenerConnectionDTO(command.botId);
            // The response object is created with no Ticket and no Errors; nothing in this method
            // links it back to the incoming command's Ticket.
            var resObj = new IBotManagementService_GetBotRelayListenerConnectionDTOResponse();
            
            resObj.Result = res;
			
            // Sending happens only after the service call has completed, so each request gets at
            // most one response.
            await sendResponse(resObj);
        }
    }
    
    /// <summary>
    /// Handles the storage upload connection string request; the request carries no arguments, so
    /// every caller gets the same service call.
    /// </summary>
    public class IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringRequest>
    {
        IBotManagementService _svc;
        	
        public override DispatchLayerRequest RequestHandled { get; }  = DispatchLayerRequest.IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringRequest;
        
        public IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringRequest_TypedRequestHandler(IBotManagementService svc) {
            _svc = svc;
        }
        
        public override async System.Threading.Tasks.Task HandleRequestAsync(IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
        {
            // The service is called with no bot id, so the result cannot vary by caller through
            // this path.
            var res = await _svc.GetBotGatewayStorageAccountUploadConnectionString();
            var resObj = new IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringResponse();
            
            resObj.Result = res;
			
            await sendResponse(resObj);
        }
    }
    
    /// <summary>
    /// Handles the table SAS URL request; like the upload connection string handler, it takes no
    /// input besides the Ticket.
    /// </summary>
    public class IBotManagementService_GetBotTableSasUrlRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_GetBotTableSasUrlRequest>
    {
        IBotManagementService _svc;
        	
        public override DispatchLayerRequest RequestHandled { get; }  = DispatchLayerRequest.IBotManagementService_GetBotTableSasUrlRequest;
        
        public IBotManagementService_GetBotTableSasUrlRequest_TypedRequestHandler(IBotManagementService svc) {
            _svc = svc;
        }
        
        public override async System.Threading.Tasks.Task HandleRequestAsync(IBotManagementService_GetBotTableSasUrlRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
        {
            var res = await _svc.GetBotTableSasUrl();
            var resObj = new IBotManagementService_GetBotTableSasUrlResponse();
            
            resObj.Result = res;
			
            await sendResponse(resObj);
        }
    }
    
    /// <summary>
    /// Handles closing a remote stream identified by streamId; the service's result is forwarded
    /// unchanged.
    /// </summary>
    public class IDispatchLayerStreamService_CloseRemoteStreamRequest_TypedRequestHandler : TypedRequestHandlerBase<IDispatchLayerStreamService_CloseRemoteStreamRequest>
    {
        IDispatchLayerStreamService _svc;
        	
        public override DispatchLayerRequest RequestHandled { get; }  = DispatchLayerRequest.IDispatchLayerStreamService_CloseRemoteStreamRequest;
        
        public IDispatchLayerStreamService_CloseRemoteStreamRequest_TypedRequestHandler(IDispatchLayerStreamService dispatchLayerStreamService) {
            _svc = dispatchLayerStreamService;
        }
        
        public override async System.Threading.Tasks.Task HandleRequestAsync(IDispatchLayerStreamService_CloseRemoteStreamRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
        {
            // An unknown or already closed streamId is passed straight through; how that case is
            // treated is left entirely to the stream service.
            var res = await _svc.CloseRemoteStream(command.streamId);
            var resObj = new IDispatchLayerStreamService_CloseRemoteStreamResponse();
            
            resObj.Result = res;
			
            await sendResponse(resObj);
        }
    }
    
    /// <summary>
    /// Handles creating a remote temporary stream from the metadata dictionary, MIME type and size
    /// hint carried by the request.
    /// </summary>
    public class IDispatchLayerStreamService_CreateRemoteTempStreamRequest_TypedRequestHandler : TypedRequestHandlerBase<IDispatchLayerStreamService_CreateRemoteTempStreamRequest>
    {
        IDispatchLayerStreamService _svc;
        	
        public override DispatchLayerRequest RequestHandled { get; }  = DispatchLayerRequest.IDispatchLayerStreamService_CreateRemoteTempStreamRequest;
        
        public IDispatchLayerStreamService_CreateRemoteTempStreamRequest_TypedRequestHandler(IDispatchLayerStreamService dispatchLayerStreamService) {
            _svc = dispatchLayerStreamService;
        }
        
        public override async System.Threading.Tasks.Task HandleRequestAsync(IDispatchLayerStreamService_CreateRemoteTempStreamRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
        {
            // The arguments are passed in the order data, mimeType, sizeHint; that order must stay
            // in step with the service method's signature.
            var res = await _svc.CreateRemoteTempStream(command.data, command.mimeType, command.sizeHint);
            var resObj = new IDispatchLayerStreamService_CreateRemoteTempStreamResponse();
            
            resObj.Result = res;
			
            await sendResponse(resObj);
        }
    }
    
    /// <summary>
    /// Handles reading a byte range from a remote stream.
    /// </summary>
    public class IDispatchLayerStreamService_GetRemoteStreamBytesRequest_TypedRequestHandler : TypedRequestHandlerBase<IDispatchLayerStreamService_GetRemoteStreamBytesRequest>
    {
        IDispatchLayerStreamService _svc;
        	
        public override DispatchLayerRequest RequestHandled { get; }  = DispatchLayerRequest.IDispatchLayerStreamService_GetRemoteStreamBytesRequest;
        
        public IDispatchLayerStreamService_GetRemoteStreamBytesRequest_TypedRequestHandler(IDispatchLayerStreamService dispatchLayerStreamService) {
            _svc = dispatchLayerStreamService;
        }
        
        public override async System.Threading.Tasks.Task HandleRequestAsync(IDispatchLayerStreamService_GetRemoteStreamBytesRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
        {
            // start and length are forwarded as received, with no range checks here; negative or
            // oversized values reach the service as they are.
            var res = await _svc.GetRemoteStreamBytes(command.streamId, command.start, command.length);
            var resObj = new IDispatchLayerStreamService_GetRemoteStreamBytesResponse();
            
            resObj.Result = res;
			
            await sendResponse(resObj);
        }
    }
    
    /// <summary>
    /// Handles writing bytes to a remote stream at a given position.
    /// </summary>
    public class IDispatchLayerStreamService_WriteRemoteStreamRequest_TypedRequestHandler : TypedRequestHandlerBase<IDispatchLayerStreamService_WriteRemoteStreamRequest>
    {
        IDispatchLayerStreamService _svc;
        	
        public override DispatchLayerRequest RequestHandled { get; }  = DispatchLayerRequest.IDispatchLayerStreamService_WriteRemoteStreamRequest;
        
        public IDispatchLayerStreamService_WriteRemoteStreamRequest_TypedRequestHandler(IDispatchLayerStreamService dispatchLayerStreamService) {
            _svc = dispatchLayerStreamService;
        }
        
        public override async System.Threading.Tasks.Task HandleRequestAsync(IDispatchLayerStreamService_WriteRemoteStreamRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
        {
            // data may be null or empty and position is not checked; the service alone decides
            // what to do with such input.
            var res = await _svc.WriteRemoteStream(command.streamId, command.position, command.data);
            var resObj = new IDispatchLayerStreamService_WriteRemoteStreamResponse();
            
            resObj.Result = res;
			
            await sendResponse(resObj);
        }
    }
}
