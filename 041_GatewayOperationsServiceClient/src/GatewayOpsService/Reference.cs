namespace GatewayOperationsService.Client.GatewayOpsService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RpaJobRunLogLevel", Namespace="http://schemas.datacontract.org/2004/07/BotService.Client.Contracts.RpaJob")]
    public enum RpaJobRunLogLevel : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Critical = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Warning = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Informational = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Verbose = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BotOptions", Namespace="http://schemas.datacontract.org/2004/07/BotGateway.WPF.Service")]
    [System.FlagsAttribute()]
    public enum BotOptions : uint {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reboot = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MaintenanceMode = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GlobalMaintenanceMode = 4,
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActionResultOptions", Namespace="http://schemas.datacontract.org/2004/07/BotGateway.WPF.Service")]
    public class ActionResultOptions : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private GatewayOperationsService.Client.GatewayOpsService.BotOptions BotOptionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.TimeSpan DelayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RerunField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Bot options ie reboot.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GatewayOperationsService.Client.GatewayOpsService.BotOptions BotOptions {
            get {
                return this.BotOptionsField;
            }
            set {
                if ((this.BotOptionsField.Equals(value) != true)) {
                    this.BotOptionsField = value;
                    this.RaisePropertyChanged("BotOptions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan Delay {
            get {
                return this.DelayField;
            }
            set {
                if ((this.DelayField.Equals(value) != true)) {
                    this.DelayField = value;
                    this.RaisePropertyChanged("Delay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Rerun {
            get {
                return this.RerunField;
            }
            set {
                if ((this.RerunField.Equals(value) != true)) {
                    this.RerunField = value;
                    this.RaisePropertyChanged("Rerun");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// RPA job execution details
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CommanderJobRunInfo", Namespace="http://schemas.datacontract.org/2004/07/BotGateway.WPF.Service")]
    public class CommanderJobRunInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid AutomationIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> BatchIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BatchNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int JobIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RawPayloadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid RunIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RunNumberField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid AutomationId {
            get {
                return this.AutomationIdField;
            }
            set {
                if ((this.AutomationIdField.Equals(value) != true)) {
                    this.AutomationIdField = value;
                    this.RaisePropertyChanged("AutomationId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> BatchId {
            get {
                return this.BatchIdField;
            }
            set {
                if ((this.BatchIdField.Equals(value) != true)) {
                    this.BatchIdField = value;
                    this.RaisePropertyChanged("BatchId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BatchName {
            get {
                return this.BatchNameField;
            }
            set {
                if ((object.ReferenceEquals(this.BatchNameField, value) != true)) {
                    this.BatchNameField = value;
                    this.RaisePropertyChanged("BatchName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int JobId {
            get {
                return this.JobIdField;
            }
            set {
                if ((this.JobIdField.Equals(value) != true)) {
                    this.JobIdField = value;
                    this.RaisePropertyChanged("JobId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RawPayload {
            get {
                return this.RawPayloadField;
            }
            set {
                if ((object.ReferenceEquals(this.RawPayloadField, value) != true)) {
                    this.RawPayloadField = value;
                    this.RaisePropertyChanged("RawPayload");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid RunId {
            get {
                return this.RunIdField;
            }
            set {
                if ((this.RunIdField.Equals(value) != true)) {
                    this.RunIdField = value;
                    this.RaisePropertyChanged("RunId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RunNumber {
            get {
                return this.RunNumberField;
            }
            set {
                if ((this.RunNumberField.Equals(value) != true)) {
                    this.RunNumberField = value;
                    this.RaisePropertyChanged("RunNumber");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BotTableSasInfo", Namespace="http://schemas.datacontract.org/2004/07/BotGateway.WPF.Service")]
    public class BotTableSasInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BlobFileSasField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BotTableSasField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BlobFileSas {
            get {
                return this.BlobFileSasField;
            }
            set {
                if ((object.ReferenceEquals(this.BlobFileSasField, value) != true)) {
                    this.BlobFileSasField = value;
                    this.RaisePropertyChanged("BlobFileSas");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BotTableSas {
            get {
                return this.BotTableSasField;
            }
            set {
                if ((object.ReferenceEquals(this.BotTableSasField, value) != true)) {
                    this.BotTableSasField = value;
                    this.RaisePropertyChanged("BotTableSas");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// This interface is utilized in the WCF implementation in RPA worker application to comunicate with the orchestrator
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GatewayOpsService.IGatewayOperationsService")]
    public interface IGatewayOperationsService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGatewayOperationsService/OnActionStart", ReplyAction="http://tempuri.org/IGatewayOperationsService/OnActionStartResponse")]
        void OnActionStart(int timeoutSeconds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGatewayOperationsService/OnActionEnd", ReplyAction="http://tempuri.org/IGatewayOperationsService/OnActionEndResponse")]
        bool OnActionEnd(bool success, GatewayOperationsService.Client.GatewayOpsService.ActionResultOptions options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGatewayOperationsService/GetJobRunInfo", ReplyAction="http://tempuri.org/IGatewayOperationsService/GetJobRunInfoResponse")]
        GatewayOperationsService.Client.GatewayOpsService.CommanderJobRunInfo GetJobRunInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGatewayOperationsService/AddToLogWithLevel", ReplyAction="http://tempuri.org/IGatewayOperationsService/AddToLogWithLevelResponse")]
        bool AddToLogWithLevel(string logentry, GatewayOperationsService.Client.GatewayOpsService.RpaJobRunLogLevel logLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGatewayOperationsService/SendEmailToAny", ReplyAction="http://tempuri.org/IGatewayOperationsService/SendEmailToAnyResponse")]
        void SendEmailToAny(string subject, string message, string[] emailAddresses);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGatewayOperationsService/GetBotTableSAS", ReplyAction="http://tempuri.org/IGatewayOperationsService/GetBotTableSASResponse")]
        GatewayOperationsService.Client.GatewayOpsService.BotTableSasInfo GetBotTableSAS();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGatewayOperationsService/CreateRpaJob", ReplyAction="http://tempuri.org/IGatewayOperationsService/CreateRpaJobResponse")]
        bool CreateRpaJob(string payload, System.Guid automationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGatewayOperationsService/UpdateRunstamp", ReplyAction="http://tempuri.org/IGatewayOperationsService/UpdateRunstampResponse")]
        bool UpdateRunstamp(string runstamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGatewayOperationsService/Ping", ReplyAction="http://tempuri.org/IGatewayOperationsService/PingResponse")]
        void Ping();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGatewayOperationsService/RequestAssetReload", ReplyAction="http://tempuri.org/IGatewayOperationsService/RequestAssetReloadResponse")]
        bool RequestAssetReload();
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GatewayOperationsServiceClient : System.ServiceModel.ClientBase<IGatewayOperationsService>, IGatewayOperationsService {
        
        public GatewayOperationsServiceClient() {
        }
        
        public GatewayOperationsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GatewayOperationsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GatewayOperationsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public GatewayOperationsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void OnActionStart(int timeoutSeconds) {
            base.Channel.OnActionStart(timeoutSeconds);
        }
        
        public bool OnActionEnd(bool success, GatewayOperationsService.Client.GatewayOpsService.ActionResultOptions options) {
            return base.Channel.OnActionEnd(success, options);
        }
        
        public GatewayOperationsService.Client.GatewayOpsService.CommanderJobRunInfo GetJobRunInfo() {
            return base.Channel.GetJobRunInfo();
        }
        
        public bool AddToLogWithLevel(string logentry, GatewayOperationsService.Client.GatewayOpsService.RpaJobRunLogLevel logLevel) {
            return base.Channel.AddToLogWithLevel(logentry, logLevel);
        }
        
        public void SendEmailToAny(string subject, string message, string[] emailAddresses) {
            base.Channel.SendEmailToAny(subject, message, emailAddresses);
        }
        
        public GatewayOperationsService.Client.GatewayOpsService.BotTableSasInfo GetBotTableSAS() {
            return base.Channel.GetBotTableSAS();
        }
        
        public bool CreateRpaJob(string payload, System.Guid automationId) {
            return base.Channel.CreateRpaJob(payload, automationId);
        }
        
        public bool UpdateRunstamp(string runstamp) {
            return base.Channel.UpdateRunstamp(runstamp);
        }
        
        public void Ping() {
            base.Channel.Ping();
        }
        
        public bool RequestAssetReload() {
            return base.Channel.RequestAssetReload();
        }
    }
}
