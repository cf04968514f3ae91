using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.CodeDom.Compiler;

namespace RenneVo.Salesforce.SFDC
{
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:sobject.enterprise.soap.sforce.com")]
    public class OrderHistory : sObject
    {
        private sObject createdByField;
        private string createdByIdField;
        private System.Nullable<DateTime> createdDateField;
        private bool createdDateFieldSpecified;
        private string fieldField;
        private System.Nullable<bool> isDeletedField;
        private bool isDeletedFieldSpecified;
        private object newValueField;
        private object oldValueField;
        private Order orderField;
        private string orderIdField;
        
        [XmlElementAttribute(IsNullable=true)]
        public sObject CreatedBy
        {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string CreatedById
        {
            get {
                return this.createdByIdField;
            }
            set {
                this.createdByIdField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public System.Nullable<DateTime> CreatedDate
        {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool CreatedDateSpecified
        {
            get {
                return this.createdDateFieldSpecified;
            }
            set {
                this.createdDateFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string Field
        {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDeleted
        {
            get {
                return this.isDeletedField;
            }
            set {
                this.isDeletedField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool IsDeletedSpecified
        {
            get {
                return this.isDeletedFieldSpecified;
            }
            set {
                this.isDeletedFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public object NewValue
        {
            get {
                return this.newValueField;
            }
            set {
                this.newValueField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public object OldValue
        {
            get {
                return this.oldValueField;
            }
            set {
                this.oldValueField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public Order Order
        {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string OrderId
        {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
    }
}
