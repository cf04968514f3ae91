 /*
  * Handles a CreateRpaJob request. It awaits the injected RPA job service with the request's
  * automationId and payload, places the returned value in a new response and awaits sendResponse.
  * The response is sent only after the service call completes; a thrown exception faults the task
  * and skips sending.
  */
 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     public class IRpaJobManagementService_CreateRpaJobRequest_TypedRequestHandler : TypedRequestHandlerBase<IRpaJobManagementService_CreateRpaJobRequest> 
     {
         public override DispatchLayerRequest RequestHandled { get; } =  DispatchLayerRequest.IRpaJobManagementService_CreateRpaJobRequest;
private IRpaJobManagementService _svc; 
public IRpaJobManagementService_CreateRpaJobRequest_TypedRequestHandler(IRpaJobManagementService svc)
 {
     _svc = svc;
}
public override async System.Threading.Tasks.Task HandleRequestAsync(IRpaJobManagementService_CreateRpaJobRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
 {var returnVal = await _svc.CreateRpaJob(command.automationId, command.payload);
 IRpaJobManagementService_CreateRpaJobResponse response = new IRpaJobManagementService_CreateRpaJobResponse();
response.Result = returnVal;await sendResponse.Invoke(response);
}
}
 }
