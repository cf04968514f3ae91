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
    public class OrderItemFeed : sObject
    {
        private string bodyField;
        private System.Nullable<int> commentCountField;
        private bool commentCountFieldSpecified;
        private byte[] contentDataField;
        private string contentDescriptionField;
        private string contentFileNameField;
        private System.Nullable<int> contentSizeField;
        private bool contentSizeFieldSpecified;
        private string contentTypeField;
        private sObject createdByField;
        private string createdByIdField;
        private System.Nullable<DateTime> createdDateField;
        private bool createdDateFieldSpecified;
        private QueryResult feedCommentsField;
        private QueryResult feedLikesField;
        private QueryResult feedTrackedChangesField;
        private sObject insertedByField;
        private string insertedByIdField;
        private System.Nullable<bool> isDeletedField;
        private bool isDeletedFieldSpecified;
        private System.Nullable<DateTime> lastModifiedDateField;
        private bool lastModifiedDateFieldSpecified;
        private System.Nullable<int> likeCountField;
        private bool likeCountFieldSpecified;
        private string linkUrlField;
        private OrderItem parentField;
        private string parentIdField;
        private string relatedRecordIdField;
        private System.Nullable<DateTime> systemModstampField;
        private bool systemModstampFieldSpecified;
        private string titleField;
        private string typeField;
        
        [XmlElementAttribute(IsNullable=true)]
        public string Body
        {
            get {
                return this.bodyField;
            }
            set {
                this.bodyField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CommentCount
        {
            get {
                return this.commentCountField;
            }
            set {
                this.commentCountField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool CommentCountSpecified
        {
            get {
                return this.commentCountFieldSpecified;
            }
            set {
                this.commentCountFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] ContentData
        {
            get {
                return this.contentDataField;
            }
            set {
                this.contentDataField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string ContentDescription
        {
            get {
                return this.contentDescriptionField;
            }
            set {
                this.contentDescriptionField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string ContentFileName
        {
            get {
                return this.contentFileNameField;
            }
            set {
                this.contentFileNameField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ContentSize
        {
            get {
                return this.contentSizeField;
            }
            set {
                this.contentSizeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ContentSizeSpecified
        {
            get {
                return this.contentSizeFieldSpecified;
            }
            set {
                this.contentSizeFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string ContentType
        {
            get {
                return this.contentTypeField;
            }
            set {
                this.contentTypeField = value;
            }
        }
        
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
        public QueryResult FeedComments
        {
            get {
                return this.feedCommentsField;
            }
            set {
                this.feedCommentsField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public QueryResult FeedLikes
        {
            get {
                return this.feedLikesField;
            }
            set {
                this.feedLikesField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public QueryResult FeedTrackedChanges
        {
            get {
                return this.feedTrackedChangesField;
            }
            set {
                this.feedTrackedChangesField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public sObject InsertedBy
        {
            get {
                return this.insertedByField;
            }
            set {
                this.insertedByField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string InsertedById
        {
            get {
                return this.insertedByIdField;
            }
            set {
                this.insertedByIdField = value;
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
        public System.Nullable<int> LikeCount
        {
            get {
                return this.likeCountField;
            }
            set {
                this.likeCountField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool LikeCountSpecified
        {
            get {
                return this.likeCountFieldSpecified;
            }
            set {
                this.likeCountFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string LinkUrl
        {
            get {
                return this.linkUrlField;
            }
            set {
                this.linkUrlField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public OrderItem Parent
        {
            get {
                return this.parentField;
            }
            set {
                this.parentField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string ParentId
        {
            get {
                return this.parentIdField;
            }
            set {
                this.parentIdField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string RelatedRecordId
        {
            get {
                return this.relatedRecordIdField;
            }
            set {
                this.relatedRecordIdField = value;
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
        public string Title
        {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string Type
        {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
