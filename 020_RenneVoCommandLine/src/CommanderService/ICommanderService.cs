namespace RenneVo.CommandLine.CommanderService
{
    /// <summary>
    /// Client side of the Commander's ICommanderService (030 RenneVo.Commander.Services). Name and namespace are
    /// the service's defaults (ICommanderService, http://tempuri.org/), so the operations meet the host's.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="CommanderService.ICommanderService")]
    public interface ICommanderService {
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommanderService/ExecuteAction", ReplyAction="http://tempuri.org/ICommanderService/ExecuteActionResponse")]
        RenneVo.CommandLine.CommanderService.ExecuteActionResult ExecuteAction(string actionKey, string[] parameters);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommanderService/RegisterAppspace", ReplyAction="http://tempuri.org/ICommanderService/RegisterAppspaceResponse")]
        int RegisterAppspace(string url);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommanderService/UpdateRegisteredAssets", ReplyAction="http://tempuri.org/ICommanderService/UpdateRegisteredAssetsResponse")]
        int UpdateRegisteredAssets();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommanderService/Restart", ReplyAction="http://tempuri.org/ICommanderService/RestartResponse")]
        int Restart();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommanderService/GetStatus", ReplyAction="http://tempuri.org/ICommanderService/GetStatusResponse")]
        int GetStatus();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommanderService/GetStatusWithQueueKey", ReplyAction="http://tempuri.org/ICommanderService/GetStatusWithQueueKeyResponse")]
        int GetStatusWithQueueKey(string queueKey);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommanderService/GetStatusWithAutomationKey", ReplyAction="http://tempuri.org/ICommanderService/GetStatusWithAutomationKeyResponse")]
        int GetStatusWithAutomationKey(System.Guid automationKey);
    }
}
