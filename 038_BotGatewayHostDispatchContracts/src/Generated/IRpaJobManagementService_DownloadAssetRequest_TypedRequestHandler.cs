 /*
  * Serves a DownloadAsset request. It awaits the injected RPA job service with automationId and
  * assetId, puts whatever comes back into a new response's Result and awaits sendResponse. Nothing
  * is sent if the service throws, because the exception faults the task before the response is
  * built.
  */
 namespace BotGateway.Host.Dispatch.Contracts.Generated
 {
     public class IRpaJobManagementService_DownloadAssetRequest_TypedRequestHandler : TypedRequestHandlerBase<IRpaJobManagementService_DownloadAssetRequest> 
     {
         public override DispatchLayerRequest RequestHandled { get; } =  DispatchLayerRequest.IRpaJobManagementService_DownloadAssetRequest;
private IRpaJobManagementService _svc; 
public IRpaJobManagementService_DownloadAssetRequest_TypedRequestHandler(IRpaJobManagementService svc)
 {
     _svc = svc;
}
public override async System.Threading.Tasks.Task HandleRequestAsync(IRpaJobManagementService_DownloadAssetRequest command, System.Func<DRAROLIO.Communication.Contracts.Exchange.IResponse, System.Threading.Tasks.Task> sendResponse)
 {var returnVal = await _svc.DownloadAsset(command.automationId, command.assetId);
 IRpaJobManagementService_DownloadAssetResponse response = new IRpaJobManagementService_DownloadAssetResponse();
response.Result = returnVal;await sendResponse.Invoke(response);
}
}
 }
