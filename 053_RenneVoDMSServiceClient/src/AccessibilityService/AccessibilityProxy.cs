namespace RenneVo.DMS.ServiceClient.AccessibilityService {
    using RenneVo.Common;
    using RenneVo.Common.Logger;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.ServiceModel;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="AccessibilityService.IAccessibilityService", CallbackContract=typeof(IAccessibilityServiceCallback), SessionMode=SessionMode.Required)]
    public interface IAccessibilityService {

	[OperationContractAttribute(Action="http://tempuri.org/IAccessibilityService/ScrapeText", ReplyAction="http://tempuri.org/IAccessibilityService/ScrapeTextResponse")]
	TextResult ScrapeText(Rectangle screenCoordinate);

	[OperationContractAttribute(Action="http://tempuri.org/IAccessibilityService/ScrapeTextWithControlTypes", ReplyAction="http://tempuri.org/IAccessibilityService/ScrapeTextWithControlTypesResponse")]
	TextResult ScrapeTextWithControlTypes(Rectangle screenCoordinate, string[] controlTypes);

	[OperationContractAttribute(Action="http://tempuri.org/IAccessibilityService/ScrapeAndFindRegex", ReplyAction="http://tempuri.org/IAccessibilityService/ScrapeAndFindRegexResponse")]
	TextResult ScrapeAndFindRegex(Rectangle screenCoordinate, string targetRegex);

	[OperationContractAttribute(Action="http://tempuri.org/IAccessibilityService/ScrapeAndFindText", ReplyAction="http://tempuri.org/IAccessibilityService/ScrapeAndFindTextResponse")]
	TextResult ScrapeAndFindText(Rectangle screenCoordinate, string searchText);

	[OperationContractAttribute(Action="http://tempuri.org/IAccessibilityService/SetAccessibilityConfiguration", ReplyAction="http://tempuri.org/IAccessibilityService/SetAccessibilityConfigurationRespon" +
	    "se")]
	void SetAccessibilityConfiguration(AccessibilityConfiguration config);

	[OperationContractAttribute(Action="http://tempuri.org/IAccessibilityService/CloseService", ReplyAction="http://tempuri.org/IAccessibilityService/CloseServiceResponse")]
	void CloseService();

	[OperationContractAttribute(Action="http://tempuri.org/IAccessibilityService/Ping", ReplyAction="http://tempuri.org/IAccessibilityService/PingResponse")]
	void Ping();

	[OperationContractAttribute(Action="http://tempuri.org/IAccessibilityService/SetClientProcessID", ReplyAction="http://tempuri.org/IAccessibilityService/SetClientProcessIDResponse")]
	void SetClientProcessID(int processID);

	[OperationContractAttribute(Action="http://tempuri.org/IAccessibilityService/Subscribe", ReplyAction="http://tempuri.org/IAccessibilityService/SubscribeResponse")]
	void Subscribe(System.Guid subID);

	[OperationContractAttribute(Action="http://tempuri.org/IAccessibilityService/UnSubscribe", ReplyAction="http://tempuri.org/IAccessibilityService/UnSubscribeResponse")]
	void UnSubscribe(System.Guid subID);

	[OperationContractAttribute(Action="http://tempuri.org/IAccessibilityService/EnableLog", ReplyAction="http://tempuri.org/IAccessibilityService/EnableLogResponse")]
	void EnableLog(MessageType types);

	[OperationContractAttribute(Action="http://tempuri.org/IAccessibilityService/DisableLog", ReplyAction="http://tempuri.org/IAccessibilityService/DisableLogResponse")]
	void DisableLog(MessageType types);
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IAccessibilityServiceCallback {

	[OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IAccessibilityService/OnSendLog")]
	void OnSendLog(MessageType type, string message);
    }
}
