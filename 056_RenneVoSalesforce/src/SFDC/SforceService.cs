// The part of the enterprise API proxy that the integrator calls: the service with its login, query, queryMore,
// create, update and delete operations, their header and result types, and the sObject types the other proxy files
// name. Written from the callers in this folder; only the members they use.
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace RenneVo.Salesforce.SFDC
{
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "SoapBinding", Namespace = "urn:enterprise.soap.sforce.com")]
    [XmlInclude(typeof(sObject))]
    [XmlInclude(typeof(location))]
    public class SforceService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Starts at the address the settings name; login hands back the server URL for the later calls.
        /// </summary>
        public SforceService()
        {
            this.Url = global::RenneVo.Salesforce.Properties.Settings.Default.RenneVo_Salesforce_SFDC_SforceService;
        }

        public SessionHeader SessionHeaderValue { get; set; }

        [SoapDocumentMethod("", RequestNamespace = "urn:enterprise.soap.sforce.com", ResponseNamespace = "urn:enterprise.soap.sforce.com", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public LoginResult login(string username, string password)
        {
            object[] results = this.Invoke("login", new object[] { username, password });
            return (LoginResult)results[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "urn:enterprise.soap.sforce.com", ResponseNamespace = "urn:enterprise.soap.sforce.com", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public QueryResult query(string queryString)
        {
            object[] results = this.Invoke("query", new object[] { queryString });
            return (QueryResult)results[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "urn:enterprise.soap.sforce.com", ResponseNamespace = "urn:enterprise.soap.sforce.com", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public QueryResult queryMore(string queryLocator)
        {
            object[] results = this.Invoke("queryMore", new object[] { queryLocator });
            return (QueryResult)results[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "urn:enterprise.soap.sforce.com", ResponseNamespace = "urn:enterprise.soap.sforce.com", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public SaveResult[] create([XmlElement("sObjects")] sObject[] sObjects)
        {
            object[] results = this.Invoke("create", new object[] { sObjects });
            return (SaveResult[])results[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "urn:enterprise.soap.sforce.com", ResponseNamespace = "urn:enterprise.soap.sforce.com", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public SaveResult[] update([XmlElement("sObjects")] sObject[] sObjects)
        {
            object[] results = this.Invoke("update", new object[] { sObjects });
            return (SaveResult[])results[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "urn:enterprise.soap.sforce.com", ResponseNamespace = "urn:enterprise.soap.sforce.com", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public DeleteResult[] delete([XmlElement("ids")] string[] ids)
        {
            object[] results = this.Invoke("delete", new object[] { ids });
            return (DeleteResult[])results[0];
        }
    }

    [Serializable]
    [XmlType(Namespace = "urn:enterprise.soap.sforce.com")]
    [XmlRoot(Namespace = "urn:enterprise.soap.sforce.com", IsNullable = false)]
    public class SessionHeader : SoapHeader
    {
        public string sessionId { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:enterprise.soap.sforce.com")]
    public class LoginResult
    {
        public string serverUrl { get; set; }
        public string sessionId { get; set; }
        public string userId { get; set; }
        public GetUserInfoResult userInfo { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:enterprise.soap.sforce.com")]
    public class GetUserInfoResult
    {
        public string profileId { get; set; }
        public string userFullName { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:enterprise.soap.sforce.com")]
    public class QueryResult
    {
        public bool done { get; set; }
        [XmlElement(IsNullable = true)]
        public string queryLocator { get; set; }
        [XmlElement("records")]
        public sObject[] records { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:enterprise.soap.sforce.com")]
    public class SaveResult
    {
        [XmlElement("errors")]
        public Error[] errors { get; set; }
        public bool success { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:enterprise.soap.sforce.com")]
    public class DeleteResult
    {
        [XmlElement("errors")]
        public Error[] errors { get; set; }
        public bool success { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:enterprise.soap.sforce.com")]
    public class Error
    {
        public string message { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:enterprise.soap.sforce.com")]
    [XmlInclude(typeof(address))]
    public class location
    {
    }

    [Serializable]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    [XmlInclude(typeof(User))]
    [XmlInclude(typeof(Profile))]
    [XmlInclude(typeof(RenneVo__Asset__c))]
    [XmlInclude(typeof(RenneVo__Package__c))]
    [XmlInclude(typeof(RenneVo__PackageAsset__c))]
    public class sObject
    {
        [XmlElement(IsNullable = true)]
        public string Id { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    public class User : sObject
    {
        [XmlElement(IsNullable = true)]
        public string Name { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    public class Account : sObject
    {
    }

    [Serializable]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    public class Lead : sObject
    {
    }

    [Serializable]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    public class Order : sObject
    {
    }

    [Serializable]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    public class Product2 : sObject
    {
    }

    [Serializable]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    public class Pricebook2 : sObject
    {
    }

    [Serializable]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    public class UserLicense : sObject
    {
    }

    [Serializable]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    public class RenneVo__Asset__c : sObject
    {
        [XmlElement(IsNullable = true)]
        public User LastModifiedBy { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? LastModifiedDate { get; set; }
        [XmlIgnore]
        public bool LastModifiedDateSpecified { get; set; }
        [XmlElement(IsNullable = true)]
        public string Name { get; set; }
        [XmlElement(IsNullable = true)]
        public string RenneVo__Description__c { get; set; }
        [XmlElement(IsNullable = true)]
        public string RenneVo__RX_Key__c { get; set; }
        [XmlElement(IsNullable = true)]
        public string RenneVo__Type__c { get; set; }
        [XmlElement(IsNullable = true)]
        public string RenneVo__XML__c { get; set; }
        [XmlElement(IsNullable = true)]
        public bool? RenneVo__isCopy__c { get; set; }
        [XmlIgnore]
        public bool RenneVo__isCopy__cSpecified { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    public class RenneVo__Package__c : sObject
    {
        [XmlElement(IsNullable = true)]
        public string RenneVo__Type__c { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    public class RenneVo__PackageAsset__c : sObject
    {
        [XmlElement(IsNullable = true)]
        public string RenneVo__RenneVo_Assets__c { get; set; }
    }
}
