namespace RenneVo.Core.DEBService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DEBServiceBotInformation", Namespace="http://schemas.datacontract.org/2004/07/RenneVo.DEB.DesktopServices")]
    [System.SerializableAttribute()]
    public partial class DEBServiceBotInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountAdminServiceUrlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AccountKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BotKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Version VersionField;
        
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
        public string AccountAdminServiceUrl {
            get {
                return this.AccountAdminServiceUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountAdminServiceUrlField, value) != true)) {
                    this.AccountAdminServiceUrlField = value;
                    this.RaisePropertyChanged("AccountAdminServiceUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountKey {
            get {
                return this.AccountKeyField;
            }
            set {
                if ((this.AccountKeyField.Equals(value) != true)) {
                    this.AccountKeyField = value;
                    this.RaisePropertyChanged("AccountKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BotKey {
            get {
                return this.BotKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.BotKeyField, value) != true)) {
                    this.BotKeyField = value;
                    this.RaisePropertyChanged("BotKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Version Version {
            get {
                return this.VersionField;
            }
            set {
                if ((object.Equals(this.VersionField, value) != true)) {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CommanderLicenseInfo", Namespace="http://schemas.datacontract.org/2004/07/RenneVo.DEB.DesktopServices")]
    [System.SerializableAttribute()]
    public partial class CommanderLicenseInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ActivationCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LicenseField;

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
        public string ActivationCode {
            get {
                return this.ActivationCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ActivationCodeField, value) != true)) {
                    this.ActivationCodeField = value;
                    this.RaisePropertyChanged("ActivationCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string License {
            get {
                return this.LicenseField;
            }
            set {
                if ((object.ReferenceEquals(this.LicenseField, value) != true)) {
                    this.LicenseField = value;
                    this.RaisePropertyChanged("License");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SasInfo", Namespace="http://schemas.datacontract.org/2004/07/RenneVo.DEB.DesktopServices")]
    [System.SerializableAttribute()]
    public partial class SasInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DEBServiceClient : System.ServiceModel.ClientBase<IDEBService>, IDEBService {
        
        public DEBServiceClient() {
        }
        
        public DEBServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DEBServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DEBServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DEBServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public void OnActionStart(int timeoutSeconds) {
            base.Channel.OnActionStart(timeoutSeconds);
        }

        public void OnActionEnd(bool success, ActionResultOptions options) {
            base.Channel.OnActionEnd(success, options);
        }

        public JobInfo GetJobInfo() {
            return base.Channel.GetJobInfo();
        }

        public void AddToLog(string logentry, bool includeScreenshot) {
            base.Channel.AddToLog(logentry, includeScreenshot);
        }

        public void AddToLogWithLevel(string logentry, bool includeScreenshot, LogLevel logLevel) {
            base.Channel.AddToLogWithLevel(logentry, includeScreenshot, logLevel);
        }

        public void AddStep(string stepCaption, string pdfLink) {
            base.Channel.AddStep(stepCaption, pdfLink);
        }

        public PromptRes WaitForPromptResp() {
            return base.Channel.WaitForPromptResp();
        }

        public void StartSimulation(string jobNumber, string jobType, string payload, string jobQueue, string batchStamp) {
            base.Channel.StartSimulation(jobNumber, jobType, payload, jobQueue, batchStamp);
        }
        
        public void EndSimulation() {
            base.Channel.EndSimulation();
        }
        
        public int PromptForYesNo(string skill, string question) {
            return base.Channel.PromptForYesNo(skill, question);
        }
        
        public int PromptForText(string skill, string description) {
            return base.Channel.PromptForText(skill, description);
        }
        
        public int PromptForChoice(string skill, string description, string[] choices) {
            return base.Channel.PromptForChoice(skill, description, choices);
        }
        
        public int PromptForTakeControl(string skill, string description, bool maintenanceMode) {
            return base.Channel.PromptForTakeControl(skill, description, maintenanceMode);
        }
        
        public DEBServiceBotInformation GetBotInformation() {
            return base.Channel.GetBotInformation();
        }
        
        public void CreateIssue() {
            base.Channel.CreateIssue();
        }
        
        public void SendEmailToProject(string subject, string message) {
            base.Channel.SendEmailToProject(subject, message);
        }
        
        public void SendEmailToAny(string subject, string message, string[] emailAddresses) {
            base.Channel.SendEmailToAny(subject, message, emailAddresses);
        }

        public CommanderLicenseInfo GetLicenseInfo() {
            return base.Channel.GetLicenseInfo();
        }

        public SasInfo GetBotTableSAS() {
            return base.Channel.GetBotTableSAS();
        }

        public void Ping() {
            base.Channel.Ping();
        }
    }
}
