#pragma warning disable 1591

namespace BotGateway.Services.ScreenRecorderService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RecorderInformation", Namespace="http://schemas.datacontract.org/2004/07/BotGateway.ScreenRecorder.Service")]
    [System.SerializableAttribute()]
    public partial class RecorderInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AzureStorageConnectionstringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableScreenRecordingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RecordingFileLocationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal RecordingStorageQuotaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RecordingUploadOptionField;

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
        public string AzureStorageConnectionstring {
            get {
                return this.AzureStorageConnectionstringField;
            }
            set {
                if ((object.ReferenceEquals(this.AzureStorageConnectionstringField, value) != true)) {
                    this.AzureStorageConnectionstringField = value;
                    this.RaisePropertyChanged("AzureStorageConnectionstring");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableScreenRecording {
            get {
                return this.EnableScreenRecordingField;
            }
            set {
                if ((this.EnableScreenRecordingField.Equals(value) != true)) {
                    this.EnableScreenRecordingField = value;
                    this.RaisePropertyChanged("EnableScreenRecording");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordingFileLocation {
            get {
                return this.RecordingFileLocationField;
            }
            set {
                if ((object.ReferenceEquals(this.RecordingFileLocationField, value) != true)) {
                    this.RecordingFileLocationField = value;
                    this.RaisePropertyChanged("RecordingFileLocation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal RecordingStorageQuota {
            get {
                return this.RecordingStorageQuotaField;
            }
            set {
                if ((this.RecordingStorageQuotaField.Equals(value) != true)) {
                    this.RecordingStorageQuotaField = value;
                    this.RaisePropertyChanged("RecordingStorageQuota");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordingUploadOption {
            get {
                return this.RecordingUploadOptionField;
            }
            set {
                if ((object.ReferenceEquals(this.RecordingUploadOptionField, value) != true)) {
                    this.RecordingUploadOptionField = value;
                    this.RaisePropertyChanged("RecordingUploadOption");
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
}
#pragma warning restore 1591
