namespace RenneVo.Salesforce.SFDC {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sobject.enterprise.soap.sforce.com")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    public class UserRecordAccess : sObject {
        
        private bool? hasAllAccessField;
        
        private bool hasAllAccessFieldSpecified;
        
        private bool? hasDeleteAccessField;
        
        private bool hasDeleteAccessFieldSpecified;
        
        private bool? hasEditAccessField;
        
        private bool hasEditAccessFieldSpecified;
        
        private bool? hasReadAccessField;
        
        private bool hasReadAccessFieldSpecified;
        
        private bool? hasTransferAccessField;
        
        private bool hasTransferAccessFieldSpecified;
        
        private string maxAccessLevelField;
        
        private string recordIdField;
        
        private string userIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public bool? HasAllAccess {
            get {
                return this.hasAllAccessField;
            }
            set {
                this.hasAllAccessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasAllAccessSpecified {
            get {
                return this.hasAllAccessFieldSpecified;
            }
            set {
                this.hasAllAccessFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public bool? HasDeleteAccess {
            get {
                return this.hasDeleteAccessField;
            }
            set {
                this.hasDeleteAccessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasDeleteAccessSpecified {
            get {
                return this.hasDeleteAccessFieldSpecified;
            }
            set {
                this.hasDeleteAccessFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public bool? HasEditAccess {
            get {
                return this.hasEditAccessField;
            }
            set {
                this.hasEditAccessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasEditAccessSpecified {
            get {
                return this.hasEditAccessFieldSpecified;
            }
            set {
                this.hasEditAccessFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public bool? HasReadAccess {
            get {
                return this.hasReadAccessField;
            }
            set {
                this.hasReadAccessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasReadAccessSpecified {
            get {
                return this.hasReadAccessFieldSpecified;
            }
            set {
                this.hasReadAccessFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public bool? HasTransferAccess {
            get {
                return this.hasTransferAccessField;
            }
            set {
                this.hasTransferAccessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasTransferAccessSpecified {
            get {
                return this.hasTransferAccessFieldSpecified;
            }
            set {
                this.hasTransferAccessFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MaxAccessLevel {
            get {
                return this.maxAccessLevelField;
            }
            set {
                this.maxAccessLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecordId {
            get {
                return this.recordIdField;
            }
            set {
                this.recordIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
    }
}
