using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace RenneVo.Salesforce.SFDC
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.17929")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    public class AppMenuItem : sObject
    {
        [XmlElement(IsNullable = true)]
        public string ApplicationId { get; set; }
        [XmlElement(IsNullable = true)]
        public string CanvasAccessMethod { get; set; }
        [XmlElement(IsNullable = true)]
        public bool? CanvasEnabled { get; set; }
        [XmlIgnore]
        public bool CanvasEnabledSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public string CanvasReferenceId { get; set; }
        [XmlElement(IsNullable = true)]
        public string CanvasSelectedLocations { get; set; }
        [XmlElement(IsNullable = true)]
        public string CanvasUrl { get; set; }
        [XmlElement(IsNullable = true)]
        public User CreatedBy { get; set; }
        [XmlElement(IsNullable = true)]
        public string CreatedById { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? CreatedDate { get; set; }
        [XmlIgnore]
        public bool CreatedDateSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public string Description { get; set; }
        [XmlElement(IsNullable = true)]
        public string IconUrl { get; set; }
        [XmlElement(IsNullable = true)]
        public string InfoUrl { get; set; }
        [XmlElement(IsNullable = true)]
        public bool? IsDeleted { get; set; }
        [XmlIgnore]
        public bool IsDeletedSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public bool? IsRegisteredDeviceOnly { get; set; }
        [XmlIgnore]
        public bool IsRegisteredDeviceOnlySpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public bool? IsUsingAdminAuthorization { get; set; }
        [XmlIgnore]
        public bool IsUsingAdminAuthorizationSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public string Label { get; set; }
        [XmlElement(IsNullable = true)]
        public User LastModifiedBy { get; set; }
        [XmlElement(IsNullable = true)]
        public string LastModifiedById { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? LastModifiedDate { get; set; }
        [XmlIgnore]
        public bool LastModifiedDateSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public string LogoUrl { get; set; }
        [XmlElement(IsNullable = true)]
        public string MobileAppBinaryId { get; set; }
        [XmlElement(IsNullable = true)]
        public string MobileAppInstallUrl { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? MobileAppInstalledDate { get; set; }
        [XmlIgnore]
        public bool MobileAppInstalledDateSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public string MobileAppInstalledVersion { get; set; }
        [XmlElement(IsNullable = true)]
        public string MobileAppVer { get; set; }
        [XmlElement(IsNullable = true)]
        public string MobileDeviceType { get; set; }
        [XmlElement(IsNullable = true)]
        public string MobileMinOsVer { get; set; }
        [XmlElement(IsNullable = true)]
        public string MobilePlatform { get; set; }
        [XmlElement(IsNullable = true)]
        public string MobileStartUrl { get; set; }
        [XmlElement(IsNullable = true)]
        public string Name { get; set; }
        [XmlElement(IsNullable = true)]
        public string NamespacePrefix { get; set; }
        [XmlElement(IsNullable = true)]
        public int? SortOrder { get; set; }
        [XmlIgnore]
        public bool SortOrderSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public string StartUrl { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? SystemModstamp { get; set; }
        [XmlIgnore]
        public bool SystemModstampSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public string Type { get; set; }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    [GeneratedCode("System.Xml", "4.0.30319.17929")]
    [DebuggerStepThrough]
    public class NoteAndAttachment : sObject
    {
        [XmlElement(IsNullable = true)]
        public User CreatedBy { get; set; }
        [XmlElement(IsNullable = true)]
        public string CreatedById { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? CreatedDate { get; set; }
        [XmlIgnore]
        public bool CreatedDateSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public bool? IsDeleted { get; set; }
        [XmlIgnore]
        public bool IsDeletedSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public bool? IsNote { get; set; }
        [XmlIgnore]
        public bool IsNoteSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public bool? IsPrivate { get; set; }
        [XmlIgnore]
        public bool IsPrivateSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public User LastModifiedBy { get; set; }
        [XmlElement(IsNullable = true)]
        public string LastModifiedById { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? LastModifiedDate { get; set; }
        [XmlIgnore]
        public bool LastModifiedDateSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public User Owner { get; set; }
        [XmlElement(IsNullable = true)]
        public string OwnerId { get; set; }
        [XmlElement(IsNullable = true)]
        public sObject Parent { get; set; }
        [XmlElement(IsNullable = true)]
        public string ParentId { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? SystemModstamp { get; set; }
        [XmlIgnore]
        public bool SystemModstampSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public string Title { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.17929")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    [DebuggerStepThrough]
    public class Note : sObject
    {
        [XmlElement(IsNullable = true)]
        public string Body { get; set; }
        [XmlElement(IsNullable = true)]
        public User CreatedBy { get; set; }
        [XmlElement(IsNullable = true)]
        public string CreatedById { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? CreatedDate { get; set; }
        [XmlIgnore]
        public bool CreatedDateSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public bool? IsDeleted { get; set; }
        [XmlIgnore]
        public bool IsDeletedSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public bool? IsPrivate { get; set; }
        [XmlIgnore]
        public bool IsPrivateSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public User LastModifiedBy { get; set; }
        [XmlElement(IsNullable = true)]
        public string LastModifiedById { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? LastModifiedDate { get; set; }
        [XmlIgnore]
        public bool LastModifiedDateSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public User Owner { get; set; }
        [XmlElement(IsNullable = true)]
        public string OwnerId { get; set; }
        [XmlElement(IsNullable = true)]
        public sObject Parent { get; set; }
        [XmlElement(IsNullable = true)]
        public string ParentId { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? SystemModstamp { get; set; }
        [XmlIgnore]
        public bool SystemModstampSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public string Title { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    [GeneratedCode("System.Xml", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class NamedCredential : sObject
    {
        [XmlElement(IsNullable = true)]
        public User CreatedBy { get; set; }
        [XmlElement(IsNullable = true)]
        public string CreatedById { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? CreatedDate { get; set; }
        [XmlIgnore]
        public bool CreatedDateSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public string DeveloperName { get; set; }
        [XmlElement(IsNullable = true)]
        public string Endpoint { get; set; }
        [XmlElement(IsNullable = true)]
        public bool? IsDeleted { get; set; }
        [XmlIgnore]
        public bool IsDeletedSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public string Language { get; set; }
        [XmlElement(IsNullable = true)]
        public User LastModifiedBy { get; set; }
        [XmlElement(IsNullable = true)]
        public string LastModifiedById { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? LastModifiedDate { get; set; }
        [XmlIgnore]
        public bool LastModifiedDateSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public string MasterLabel { get; set; }
        [XmlElement(IsNullable = true)]
        public string NamespacePrefix { get; set; }
        [XmlElement(IsNullable = true)]
        public string PrincipalType { get; set; }
        [XmlElement(IsNullable = true)]
        public QueryResult SetupEntityAccessItems { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? SystemModstamp { get; set; }
        [XmlIgnore]
        public bool SystemModstampSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public QueryResult UserAuths { get; set; }
    }
}
