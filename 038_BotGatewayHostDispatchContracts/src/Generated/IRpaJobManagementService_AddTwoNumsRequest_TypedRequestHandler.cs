 /*
  * Handles AddTwoNums for the RPA job management contract. a and b go to the injected service's
  * AddTwoNums without awaiting, the value is stored in a new response, and the sendResponse task
  * is returned as the handler's own. Service exceptions are therefore thrown synchronously to the
  * caller.
  */
 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     public class IRpaJobManagementService_AddTwoNumsRequest_TypedRequestHandler : TypedRequestHandlerBase<IRpaJobManagementService_AddTwoNumsRequest> 
     {
         public override DispatchLayerRequest RequestHandled { get; } =  DispatchLayerRequest.IRpaJobManagementService_AddTwoNumsRequest;
private IRpaJobManagementService _svc; 
public IRpaJobManagementService_AddTwoNumsRequest_TypedRequestHandler(IRpaJobManagementService svc)
 {
     _svc = svc;
}
public override System.Threading.Tasks.Task HandleRequestAsync(IRpaJobManagementService_AddTwoNumsRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
 {var returnVal = _svc.AddTwoNums(command.a, command.b);
 IRpaJobManagementService_AddTwoNumsResponse response = new IRpaJobManagementService_AddTwoNumsResponse();
response.Result = returnVal;return sendResponse.Invoke(response);
}
}
 }
