 /*
  * Forwards a run-log request to the injected RPA job service, passing runId, message, level and
  * botLocalTimeStamp in that order. It awaits the result, stores it in a new response and awaits
  * sendResponse with it. The argument order must match the service method's parameters. An
  * exception from the service faults the task, and no response is sent.
  */
 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     public class IRpaJobManagementService_CreateRpaJobRunLogRequest_TypedRequestHandler : TypedRequestHandlerBase<IRpaJobManagementService_CreateRpaJobRunLogRequest> 
     {
         public override DispatchLayerRequest RequestHandled { get; } =  DispatchLayerRequest.IRpaJobManagementService_CreateRpaJobRunLogRequest;
private IRpaJobManagementService _svc; 
public IRpaJobManagementService_CreateRpaJobRunLogRequest_TypedRequestHandler(IRpaJobManagementService svc)
 {
     _svc = svc;
}
public override async System.Threading.Tasks.Task HandleRequestAsync(IRpaJobManagementService_CreateRpaJobRunLogRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
 {var returnVal = await _svc.CreateRpaJobRunLog(command.runId, command.message, command.level, command.botLocalTimeStamp);
 IRpaJobManagementService_CreateRpaJobRunLogResponse response = new IRpaJobManagementService_CreateRpaJobRunLogResponse();
response.Result = returnVal;await sendResponse.Invoke(response);
}
}
 }
