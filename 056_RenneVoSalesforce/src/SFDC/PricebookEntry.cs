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
    public class PricebookEntry : sObject
    {
        private User createdByField;
        private string createdByIdField;
        private System.Nullable<DateTime> createdDateField;
        private bool createdDateFieldSpecified;
        private System.Nullable<bool> isActiveField;
        private bool isActiveFieldSpecified;
        private System.Nullable<bool> isDeletedField;
        private bool isDeletedFieldSpecified;
        private User lastModifiedByField;
        private string lastModifiedByIdField;
        private System.Nullable<DateTime> lastModifiedDateField;
        private bool lastModifiedDateFieldSpecified;
        private string nameField;
        private QueryResult opportunityLineItemsField;
        private QueryResult orderItemsField;
        private Pricebook2 pricebook2Field;
        private string pricebook2IdField;
        private Product2 product2Field;
        private string product2IdField;
        private string productCodeField;
        private System.Nullable<DateTime> systemModstampField;
        private bool systemModstampFieldSpecified;
        private System.Nullable<double> unitPriceField;
        private bool unitPriceFieldSpecified;
        private System.Nullable<bool> useStandardPriceField;
        private bool useStandardPriceFieldSpecified;
        
        [XmlElementAttribute(IsNullable=true)]
        public User CreatedBy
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
        public System.Nullable<bool> IsActive
        {
            get {
                return this.isActiveField;
            }
            set {
                this.isActiveField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool IsActiveSpecified
        {
            get {
                return this.isActiveFieldSpecified;
            }
            set {
                this.isActiveFieldSpecified = value;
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
        public User LastModifiedBy
        {
            get {
                return this.lastModifiedByField;
            }
            set {
                this.lastModifiedByField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string LastModifiedById
        {
            get {
                return this.lastModifiedByIdField;
            }
            set {
                this.lastModifiedByIdField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public System.Nullable<DateTime> LastModifiedDate
        {
            get {
                return this.lastModifiedDateField;
            }
            set {
                this.lastModifiedDateField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool LastModifiedDateSpecified
        {
            get {
                return this.lastModifiedDateFieldSpecified;
            }
            set {
                this.lastModifiedDateFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string Name
        {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public QueryResult OpportunityLineItems
        {
            get {
                return this.opportunityLineItemsField;
            }
            set {
                this.opportunityLineItemsField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public QueryResult OrderItems
        {
            get {
                return this.orderItemsField;
            }
            set {
                this.orderItemsField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public Pricebook2 Pricebook2
        {
            get {
                return this.pricebook2Field;
            }
            set {
                this.pricebook2Field = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string Pricebook2Id
        {
            get {
                return this.pricebook2IdField;
            }
            set {
                this.pricebook2IdField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public Product2 Product2
        {
            get {
                return this.product2Field;
            }
            set {
                this.product2Field = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string Product2Id
        {
            get {
                return this.product2IdField;
            }
            set {
                this.product2IdField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string ProductCode
        {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public System.Nullable<DateTime> SystemModstamp
        {
            get {
                return this.systemModstampField;
            }
            set {
                this.systemModstampField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool SystemModstampSpecified
        {
            get {
                return this.systemModstampFieldSpecified;
            }
            set {
                this.systemModstampFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> UnitPrice
        {
            get {
                return this.unitPriceField;
            }
            set {
                this.unitPriceField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool UnitPriceSpecified
        {
            get {
                return this.unitPriceFieldSpecified;
            }
            set {
                this.unitPriceFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> UseStandardPrice
        {
            get {
                return this.useStandardPriceField;
            }
            set {
                this.useStandardPriceField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool UseStandardPriceSpecified
        {
            get {
                return this.useStandardPriceFieldSpecified;
            }
            set {
                this.useStandardPriceFieldSpecified = value;
            }
        }
    }
}
