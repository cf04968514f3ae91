 /*
  * Handles an UpdateGatewayInfo request. It awaits the injected bot management service with the
  * request's DTO, stores the returned value in a new response and awaits sendResponse. The reply
  * is built only after the update call completes; if the service throws, the task faults and
  * nothing is sent.
  */
 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     public class IBotManagementService_UpdateGatewayInfoRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_UpdateGatewayInfoRequest> 
     {
         public override DispatchLayerRequest RequestHandled { get; } =  DispatchLayerRequest.IBotManagementService_UpdateGatewayInfoRequest;
private IBotManagementService _svc; 
public IBotManagementService_UpdateGatewayInfoRequest_TypedRequestHandler(IBotManagementService svc)
 {
     _svc = svc;
}
public override async System.Threading.Tasks.Task HandleRequestAsync(IBotManagementService_UpdateGatewayInfoRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
 {var returnVal = await _svc.UpdateGatewayInfo(command.request);
 IBotManagementService_UpdateGatewayInfoResponse response = new IBotManagementService_UpdateGatewayInfoResponse();
response.Result = returnVal;await sendResponse.Invoke(response);
}
}
 }
