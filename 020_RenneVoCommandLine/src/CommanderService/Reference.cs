/*
 * Defines the WCF client-side types for the commander service: a data contract for the reply from
 * ExecuteAction and a ClientBase proxy whose methods each forward one call to the service channel.
 * Commands build the proxy through Command.GetServiceClient, set OperationTimeout on InnerChannel,
 * and then call one method. Communication failures surface as exceptions from those calls.
 */
namespace RenneVo.CommandLine.CommanderService
{
    /// <summary>
    /// ErrorCode carries the service's result, which the commands treat as success when it is 0,
    /// and ErrorMessage carries its text. The members are optional, so a missing one deserializes
    /// to its default, e.g. ErrorCode 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ExecuteActionResult", Namespace="http://schemas.datacontract.org/2004/07/RenneVo.Commander.Services")]
    [global::System.SerializableAttribute()]
    public class ExecuteActionResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Holds members the contract does not know, so they survive a round trip through this
        /// object.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ErrorCodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SuccessField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                // Setters raise PropertyChanged only when the value actually changes.
                if ((this.ErrorCodeField.Equals(value) != true)) {
                    this.ErrorCodeField = value;
                    this.RaisePropertyChanged("ErrorCode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                // Strings are compared by reference, so assigning an equal string held in a
                // different instance still raises the event.
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true)) {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Success {
            get {
                return this.SuccessField;
            }
            set {
                if ((this.SuccessField.Equals(value) != true)) {
                    this.SuccessField = value;
                    this.RaisePropertyChanged("Success");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local first means a handler that unsubscribes between the
            // null check and the call cannot cause a null invocation.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}


namespace RenneVo.CommandLine.CommanderService {
    
    
    /// <summary>
    /// Each operation method forwards to base.Channel, and ClientBase opens the channel itself on
    /// first use if Open was not called. GetServiceClient uses the constructor that takes an
    /// endpoint configuration name and an address string.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CommanderServiceClient : System.ServiceModel.ClientBase<RenneVo.CommandLine.CommanderService.ICommanderService>, RenneVo.CommandLine.CommanderService.ICommanderService {
        
        public CommanderServiceClient() {
        }
        
        public CommanderServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CommanderServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CommanderServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CommanderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public RenneVo.CommandLine.CommanderService.ExecuteActionResult ExecuteAction(string actionKey, string[] parameters) {
            return base.Channel.ExecuteAction(actionKey, parameters);
        }
        
        public int RegisterAppspace(string url) {
            return base.Channel.RegisterAppspace(url);
        }
        
        public int UpdateRegisteredAssets() {
            return base.Channel.UpdateRegisteredAssets();
        }
        
        public int Restart() {
            return base.Channel.Restart();
        }
        
        public int GetStatus() {
            return base.Channel.GetStatus();
        }
        
        public int GetStatusWithQueueKey(string queueKey) {
            return base.Channel.GetStatusWithQueueKey(queueKey);
        }
        
        /// <summary>
        /// The key travels as a Guid; GetStatus parses the text before calling and does not call
        /// with an invalid key.
        /// </summary>
        public int GetStatusWithAutomationKey(System.Guid automationKey) {
            return base.Channel.GetStatusWithAutomationKey(automationKey);
        }
    }
}
