 /*
  * Handles a GetNextRpaJob request. It awaits the injected service's GetNextRpaJob for the
  * request's botId, stores the result unchanged in a new response and awaits sendResponse. No
  * filtering happens here; if the service throws, the exception faults the task and no response
  * goes out.
  */
 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     public class IRpaJobManagementService_GetNextRpaJobRequest_TypedRequestHandler : TypedRequestHandlerBase<IRpaJobManagementService_GetNextRpaJobRequest> 
     {
         public override DispatchLayerRequest RequestHandled { get; } =  DispatchLayerRequest.IRpaJobManagementService_GetNextRpaJobRequest;
private IRpaJobManagementService _svc; 
public IRpaJobManagementService_GetNextRpaJobRequest_TypedRequestHandler(IRpaJobManagementService svc)
 {
     _svc = svc;
}
public override async System.Threading.Tasks.Task HandleRequestAsync(IRpaJobManagementService_GetNextRpaJobRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
 {var returnVal = await _svc.GetNextRpaJob(command.botId);
 IRpaJobManagementService_GetNextRpaJobResponse response = new IRpaJobManagementService_GetNextRpaJobResponse();
response.Result = returnVal;await sendResponse.Invoke(response);
}
}
 }
