 /*
  * Handles an UpdateRunstamp request. It awaits the injected RPA job service with the request's
  * runId and runstamp, copies the returned value into a new response and awaits sendResponse. The
  * response is built only after the service call completes; a service exception faults the task
  * and skips the reply.
  */
 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     public class IRpaJobManagementService_UpdateRunstampRequest_TypedRequestHandler : TypedRequestHandlerBase<IRpaJobManagementService_UpdateRunstampRequest> 
     {
         public override DispatchLayerRequest RequestHandled { get; } =  DispatchLayerRequest.IRpaJobManagementService_UpdateRunstampRequest;
private IRpaJobManagementService _svc; 
public IRpaJobManagementService_UpdateRunstampRequest_TypedRequestHandler(IRpaJobManagementService svc)
 {
     _svc = svc;
}
public override async System.Threading.Tasks.Task HandleRequestAsync(IRpaJobManagementService_UpdateRunstampRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
 {var returnVal = await _svc.UpdateRunstamp(command.runId, command.runstamp);
 IRpaJobManagementService_UpdateRunstampResponse response = new IRpaJobManagementService_UpdateRunstampResponse();
response.Result = returnVal;await sendResponse.Invoke(response);
}
}
 }
