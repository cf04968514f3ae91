 /*
  * Handles a FinishRpaJob request. It awaits the injected service's FinishRpaJob with the
  * request's jobID and status, assigns the result to a new response and awaits sendResponse with
  * it. An exception from the service propagates through the returned task, and in that case the
  * response callback is never reached.
  */
 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     public class IRpaJobManagementService_FinishRpaJobRequest_TypedRequestHandler : TypedRequestHandlerBase<IRpaJobManagementService_FinishRpaJobRequest> 
     {
         public override DispatchLayerRequest RequestHandled { get; } =  DispatchLayerRequest.IRpaJobManagementService_FinishRpaJobRequest;
private IRpaJobManagementService _svc; 
public IRpaJobManagementService_FinishRpaJobRequest_TypedRequestHandler(IRpaJobManagementService svc)
 {
     _svc = svc;
}
public override async System.Threading.Tasks.Task HandleRequestAsync(IRpaJobManagementService_FinishRpaJobRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
 {var returnVal = await _svc.FinishRpaJob(command.jobID, command.status);
 IRpaJobManagementService_FinishRpaJobResponse response = new IRpaJobManagementService_FinishRpaJobResponse();
response.Result = returnVal;await sendResponse.Invoke(response);
}
}
 }
