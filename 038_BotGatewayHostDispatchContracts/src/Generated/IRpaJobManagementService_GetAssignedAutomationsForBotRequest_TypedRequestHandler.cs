 /*
  * Answers a request for a bot's assigned automations. It awaits the injected RPA job service with
  * the request's botId, puts the returned value into a new response and awaits sendResponse. The
  * handler builds one response per request, and only after the service call finishes. An exception
  * from the service faults the returned task instead.
  */
 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     public class IRpaJobManagementService_GetAssignedAutomationsForBotRequest_TypedRequestHandler : TypedRequestHandlerBase<IRpaJobManagementService_GetAssignedAutomationsForBotRequest> 
     {
         public override DispatchLayerRequest RequestHandled { get; } =  DispatchLayerRequest.IRpaJobManagementService_GetAssignedAutomationsForBotRequest;
private IRpaJobManagementService _svc; 
public IRpaJobManagementService_GetAssignedAutomationsForBotRequest_TypedRequestHandler(IRpaJobManagementService svc)
 {
     _svc = svc;
}
public override async System.Threading.Tasks.Task HandleRequestAsync(IRpaJobManagementService_GetAssignedAutomationsForBotRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
 {var returnVal = await _svc.GetAssignedAutomationsForBot(command.botId);
 IRpaJobManagementService_GetAssignedAutomationsForBotResponse response = new IRpaJobManagementService_GetAssignedAutomationsForBotResponse();
response.Result = returnVal;await sendResponse.Invoke(response);
}
}
 }
