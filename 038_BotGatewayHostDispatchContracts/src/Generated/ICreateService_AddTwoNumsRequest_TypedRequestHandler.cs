 /*
  * Handles AddTwoNums for the ICreateService contract. It calls the injected service synchronously
  * with a and b, wraps the value in a response and returns sendResponse's task. There is no await,
  * so a service exception is thrown straight out of HandleRequestAsync.
  */
 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     public class ICreateService_AddTwoNumsRequest_TypedRequestHandler : TypedRequestHandlerBase<ICreateService_AddTwoNumsRequest> 
     {
         public override DispatchLayerRequest RequestHandled { get; } =  DispatchLayerRequest.ICreateService_AddTwoNumsRequest;
private ICreateService _svc; 
public ICreateService_AddTwoNumsRequest_TypedRequestHandler(ICreateService svc)
 {
     _svc = svc;
}
public override System.Threading.Tasks.Task HandleRequestAsync(ICreateService_AddTwoNumsRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
 {var returnVal = _svc.AddTwoNums(command.a, command.b);
 ICreateService_AddTwoNumsResponse response = new ICreateService_AddTwoNumsResponse();
response.Result = returnVal;return sendResponse.Invoke(response);
}
}
 }
