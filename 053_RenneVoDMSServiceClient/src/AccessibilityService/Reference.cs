namespace RenneVo.DMS.ServiceClient.AccessibilityService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CvtApiException", Namespace="http://schemas.datacontract.org/2004/07/RenneVo.DMS.Common")]
    public class CvtApiException : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string APICallField;
        
        private string ClientProcessIDField;
        
        private string ErrorDetailField;
        
        private string ErrorMessageField;
        
        private string ErrorNoField;
        
        private string MachineIDField;
        
        private string ModuleField;
        
        private string OSField;
        
        private string SessionField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string APICall {
            get {
                return this.APICallField;
            }
            set {
                if ((object.ReferenceEquals(this.APICallField, value) != true)) {
                    this.APICallField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientProcessID {
            get {
                return this.ClientProcessIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientProcessIDField, value) != true)) {
                    this.ClientProcessIDField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorDetail {
            get {
                return this.ErrorDetailField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorDetailField, value) != true)) {
                    this.ErrorDetailField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true)) {
                    this.ErrorMessageField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorNo {
            get {
                return this.ErrorNoField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorNoField, value) != true)) {
                    this.ErrorNoField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MachineID {
            get {
                return this.MachineIDField;
            }
            set {
                if ((object.ReferenceEquals(this.MachineIDField, value) != true)) {
                    this.MachineIDField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Module {
            get {
                return this.ModuleField;
            }
            set {
                if ((object.ReferenceEquals(this.ModuleField, value) != true)) {
                    this.ModuleField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OS {
            get {
                return this.OSField;
            }
            set {
                if ((object.ReferenceEquals(this.OSField, value) != true)) {
                    this.OSField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Session {
            get {
                return this.SessionField;
            }
            set {
                if ((object.ReferenceEquals(this.SessionField, value) != true)) {
                    this.SessionField = value;
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IAccessibilityServiceChannel : RenneVo.DMS.ServiceClient.AccessibilityService.IAccessibilityService, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AccessibilityServiceClient : System.ServiceModel.DuplexClientBase<RenneVo.DMS.ServiceClient.AccessibilityService.IAccessibilityService>, RenneVo.DMS.ServiceClient.AccessibilityService.IAccessibilityService {

        public AccessibilityServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public AccessibilityServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public AccessibilityServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public AccessibilityServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public AccessibilityServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        public RenneVo.Common.TextResult ScrapeText(System.Drawing.Rectangle screenCoordinate) {
            return base.Channel.ScrapeText(screenCoordinate);
        }
        
        public RenneVo.Common.TextResult ScrapeTextWithControlTypes(System.Drawing.Rectangle screenCoordinate, string[] controlTypes) {
            return base.Channel.ScrapeTextWithControlTypes(screenCoordinate, controlTypes);
        }
        
        public RenneVo.Common.TextResult ScrapeAndFindRegex(System.Drawing.Rectangle screenCoordinate, string targetRegex) {
            return base.Channel.ScrapeAndFindRegex(screenCoordinate, targetRegex);
        }
        
        public RenneVo.Common.TextResult ScrapeAndFindText(System.Drawing.Rectangle screenCoordinate, string searchText) {
            return base.Channel.ScrapeAndFindText(screenCoordinate, searchText);
        }
        
        public void SetAccessibilityConfiguration(RenneVo.Common.AccessibilityConfiguration config) {
            base.Channel.SetAccessibilityConfiguration(config);
        }
        
        public void CloseService() {
            base.Channel.CloseService();
        }
        
        public void Ping() {
            base.Channel.Ping();
        }
        
        public void SetClientProcessID(int processID) {
            base.Channel.SetClientProcessID(processID);
        }
        
        public void Subscribe(System.Guid subID) {
            base.Channel.Subscribe(subID);
        }
        
        public void UnSubscribe(System.Guid subID) {
            base.Channel.UnSubscribe(subID);
        }
        
        public void EnableLog(RenneVo.Common.Logger.MessageType types) {
            base.Channel.EnableLog(types);
        }
        
        public void DisableLog(RenneVo.Common.Logger.MessageType types) {
            base.Channel.DisableLog(types);
        }
    }
}
