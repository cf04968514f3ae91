 /*
  * Handles a GetMaintenanceMode request. It awaits the injected service's GetMaintenanceMode with
  * the request's botId, stores the returned value in a new response's Result and awaits the
  * sendResponse callback. If the service call throws, the exception faults the returned task and
  * no response is sent.
  */
 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     public class IBotManagementService_GetMaintenanceModeRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_GetMaintenanceModeRequest> 
     {
         public override DispatchLayerRequest RequestHandled { get; } =  DispatchLayerRequest.IBotManagementService_GetMaintenanceModeRequest;
private IBotManagementService _svc; 
public IBotManagementService_GetMaintenanceModeRequest_TypedRequestHandler(IBotManagementService svc)
 {
     _svc = svc;
}
public override async System.Threading.Tasks.Task HandleRequestAsync(IBotManagementService_GetMaintenanceModeRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
 {var returnVal = await _svc.GetMaintenanceMode(command.botId);
 IBotManagementService_GetMaintenanceModeResponse response = new IBotManagementService_GetMaintenanceModeResponse();
response.Result = returnVal;await sendResponse.Invoke(response);
}
}
 }
