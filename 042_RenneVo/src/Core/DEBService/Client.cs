namespace RenneVo.Core.DEBService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BotOptions", Namespace="http://schemas.datacontract.org/2004/07/RenneVo.DEB.DesktopServices")]
    [System.FlagsAttribute()]
    public enum BotOptions : uint {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0u,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reboot = 1u,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MaintenanceMode = 2u,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GlobalMaintenanceMode = 4u,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DEBService.IDEBService")]
    public interface IDEBService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/OnActionStart", ReplyAction="http://tempuri.org/IDEBService/OnActionStartResponse")]
        void OnActionStart(int timeoutSeconds);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/OnActionEnd", ReplyAction="http://tempuri.org/IDEBService/OnActionEndResponse")]
        void OnActionEnd(bool success, ActionResultOptions options);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/GetJobInfo", ReplyAction="http://tempuri.org/IDEBService/GetJobInfoResponse")]
        JobInfo GetJobInfo();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/AddToLog", ReplyAction="http://tempuri.org/IDEBService/AddToLogResponse")]
        void AddToLog(string logentry, bool includeScreenshot);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/AddToLogWithLevel", ReplyAction="http://tempuri.org/IDEBService/AddToLogWithLevelResponse")]
        void AddToLogWithLevel(string logentry, bool includeScreenshot, RenneVo.Core.DEBService.LogLevel logLevel);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/AddStep", ReplyAction="http://tempuri.org/IDEBService/AddStepResponse")]
        void AddStep(string stepCaption, string pdfLink);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/WaitForPromptResp", ReplyAction="http://tempuri.org/IDEBService/WaitForPromptRespResponse")]
        PromptRes WaitForPromptResp();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/StartSimulation", ReplyAction="http://tempuri.org/IDEBService/StartSimulationResponse")]
        void StartSimulation(string jobNumber, string jobType, string payload, string jobQueue, string batchStamp);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/EndSimulation", ReplyAction="http://tempuri.org/IDEBService/EndSimulationResponse")]
        void EndSimulation();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/PromptForYesNo", ReplyAction="http://tempuri.org/IDEBService/PromptForYesNoResponse")]
        int PromptForYesNo(string skill, string question);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/PromptForText", ReplyAction="http://tempuri.org/IDEBService/PromptForTextResponse")]
        int PromptForText(string skill, string description);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/PromptForChoice", ReplyAction="http://tempuri.org/IDEBService/PromptForChoiceResponse")]
        int PromptForChoice(string skill, string description, string[] choices);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/PromptForTakeControl", ReplyAction="http://tempuri.org/IDEBService/PromptForTakeControlResponse")]
        int PromptForTakeControl(string skill, string description, bool maintenanceMode);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/GetBotInformation", ReplyAction="http://tempuri.org/IDEBService/GetBotInformationResponse")]
        RenneVo.Core.DEBService.DEBServiceBotInformation GetBotInformation();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/CreateIssue", ReplyAction="http://tempuri.org/IDEBService/CreateIssueResponse")]
        void CreateIssue();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/SendEmailToProject", ReplyAction="http://tempuri.org/IDEBService/SendEmailToProjectResponse")]
        void SendEmailToProject(string subject, string message);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/SendEmailToAny", ReplyAction="http://tempuri.org/IDEBService/SendEmailToAnyResponse")]
        void SendEmailToAny(string subject, string message, string[] emailAddresses);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/GetLicenseInfo", ReplyAction="http://tempuri.org/IDEBService/GetLicenseInfoResponse")]
        RenneVo.Core.DEBService.CommanderLicenseInfo GetLicenseInfo();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/GetBotTableSAS", ReplyAction="http://tempuri.org/IDEBService/GetBotTableSASResponse")]
        RenneVo.Core.DEBService.SasInfo GetBotTableSAS();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDEBService/Ping", ReplyAction="http://tempuri.org/IDEBService/PingResponse")]
        void Ping();
    }
}
