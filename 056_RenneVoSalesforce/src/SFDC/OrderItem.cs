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
    public class OrderItem : sObject
    {
        private QueryResult attachedContentDocumentsField;
        private System.Nullable<double> availableQuantityField;
        private bool availableQuantityFieldSpecified;
        private QueryResult childOrderItemsField;
        private QueryResult combinedAttachmentsField;
        private User createdByField;
        private string createdByIdField;
        private System.Nullable<DateTime> createdDateField;
        private bool createdDateFieldSpecified;
        private string descriptionField;
        private System.Nullable<DateTime> endDateField;
        private bool endDateFieldSpecified;
        private QueryResult feedSubscriptionsForEntityField;
        private QueryResult feedsField;
        private QueryResult historiesField;
        private System.Nullable<bool> isDeletedField;
        private bool isDeletedFieldSpecified;
        private User lastModifiedByField;
        private string lastModifiedByIdField;
        private System.Nullable<DateTime> lastModifiedDateField;
        private bool lastModifiedDateFieldSpecified;
        private System.Nullable<double> listPriceField;
        private bool listPriceFieldSpecified;
        private Order orderField;
        private string orderIdField;
        private string orderItemNumberField;
        private OrderItem originalOrderItemField;
        private string originalOrderItemIdField;
        private PricebookEntry pricebookEntryField;
        private string pricebookEntryIdField;
        private System.Nullable<double> quantityField;
        private bool quantityFieldSpecified;
        private System.Nullable<DateTime> serviceDateField;
        private bool serviceDateFieldSpecified;
        private System.Nullable<DateTime> systemModstampField;
        private bool systemModstampFieldSpecified;
        private System.Nullable<double> unitPriceField;
        private bool unitPriceFieldSpecified;
        private UserRecordAccess userRecordAccessField;
        
        [XmlElementAttribute(IsNullable=true)]
        public QueryResult AttachedContentDocuments
        {
            get {
                return this.attachedContentDocumentsField;
            }
            set {
                this.attachedContentDocumentsField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> AvailableQuantity
        {
            get {
                return this.availableQuantityField;
            }
            set {
                this.availableQuantityField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool AvailableQuantitySpecified
        {
            get {
                return this.availableQuantityFieldSpecified;
            }
            set {
                this.availableQuantityFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public QueryResult ChildOrderItems
        {
            get {
                return this.childOrderItemsField;
            }
            set {
                this.childOrderItemsField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public QueryResult CombinedAttachments
        {
            get {
                return this.combinedAttachmentsField;
            }
            set {
                this.combinedAttachmentsField = value;
            }
        }
        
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
        public string Description
        {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<DateTime> EndDate
        {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool EndDateSpecified
        {
            get {
                return this.endDateFieldSpecified;
            }
            set {
                this.endDateFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public QueryResult FeedSubscriptionsForEntity
        {
            get {
                return this.feedSubscriptionsForEntityField;
            }
            set {
                this.feedSubscriptionsForEntityField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public QueryResult Feeds
        {
            get {
                return this.feedsField;
            }
            set {
                this.feedsField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public QueryResult Histories
        {
            get {
                return this.historiesField;
            }
            set {
                this.historiesField = value;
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
        public System.Nullable<double> ListPrice
        {
            get {
                return this.listPriceField;
            }
            set {
                this.listPriceField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ListPriceSpecified
        {
            get {
                return this.listPriceFieldSpecified;
            }
            set {
                this.listPriceFieldSpecified = value;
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
        
        [XmlElementAttribute(IsNullable=true)]
        public string OrderItemNumber
        {
            get {
                return this.orderItemNumberField;
            }
            set {
                this.orderItemNumberField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public OrderItem OriginalOrderItem
        {
            get {
                return this.originalOrderItemField;
            }
            set {
                this.originalOrderItemField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string OriginalOrderItemId
        {
            get {
                return this.originalOrderItemIdField;
            }
            set {
                this.originalOrderItemIdField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public PricebookEntry PricebookEntry
        {
            get {
                return this.pricebookEntryField;
            }
            set {
                this.pricebookEntryField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string PricebookEntryId
        {
            get {
                return this.pricebookEntryIdField;
            }
            set {
                this.pricebookEntryIdField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Quantity
        {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool QuantitySpecified
        {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<DateTime> ServiceDate
        {
            get {
                return this.serviceDateField;
            }
            set {
                this.serviceDateField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ServiceDateSpecified
        {
            get {
                return this.serviceDateFieldSpecified;
            }
            set {
                this.serviceDateFieldSpecified = value;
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
        public UserRecordAccess UserRecordAccess
        {
            get {
                return this.userRecordAccessField;
            }
            set {
                this.userRecordAccessField = value;
            }
        }
    }
}
