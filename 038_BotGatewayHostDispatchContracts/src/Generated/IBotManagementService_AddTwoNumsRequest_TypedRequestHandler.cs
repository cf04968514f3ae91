 /*
  * Serves AddTwoNums for the bot management contract. It passes the request's a and b to the
  * injected service's synchronous AddTwoNums, puts the value into a new response and returns the
  * sendResponse task. The method is not async, so an exception from the service call is thrown
  * directly instead of faulting a task.
  */
 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     public class IBotManagementService_AddTwoNumsRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_AddTwoNumsRequest> 
     {
         public override DispatchLayerRequest RequestHandled { get; } =  DispatchLayerRequest.IBotManagementService_AddTwoNumsRequest;
private IBotManagementService _svc; 
public IBotManagementService_AddTwoNumsRequest_TypedRequestHandler(IBotManagementService svc)
 {
     _svc = svc;
}
public override System.Threading.Tasks.Task HandleRequestAsync(IBotManagementService_AddTwoNumsRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
 {var returnVal = _svc.AddTwoNums(command.a, command.b);
 IBotManagementService_AddTwoNumsResponse response = new IBotManagementService_AddTwoNumsResponse();
response.Result = returnVal;return sendResponse.Invoke(response);
}
}
 }
