namespace RenneVo.CommandLine.AbortService {
    
    /// <summary>
    /// Client side of the Commander's IAbortService (030 RenneVo.Commander.Services), with the service's default
    /// name and namespace.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="AbortService.IAbortService")]
    public interface IAbortService {
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbortService/RequestAbort", ReplyAction="http://tempuri.org/IAbortService/RequestAbortResponse")]
        int RequestAbort();
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AbortServiceClient : System.ServiceModel.ClientBase<RenneVo.CommandLine.AbortService.IAbortService>, RenneVo.CommandLine.AbortService.IAbortService {
        
        public AbortServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AbortServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public int RequestAbort() {
            return base.Channel.RequestAbort();
        }
    }
}
