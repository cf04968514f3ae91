using System.ServiceModel;

namespace RenneVo.DEB.DesktopServices {
  /// <summary>
  /// The bot-to-DEB contract. Operation and parameter names are the ones the bot's proxy sends.
  /// </summary>
  [ServiceContract]
  public interface IDEBService {
    [OperationContract]
    void OnActionStart(int timeoutSeconds);

    [OperationContract]
    void OnActionEnd(bool success, ActionResultOptions options);

    [OperationContract]
    JobInfo GetJobInfo();

    [OperationContract]
    void AddToLog(string logentry, bool includeScreenshot);

    [OperationContract]
    void AddToLogWithLevel(string logentry, bool includeScreenshot, LogLevel logLevel);

    [OperationContract]
    void AddStep(string stepCaption, string pdfLink);

    [OperationContract]
    PromptRes WaitForPromptResp();

    [OperationContract]
    void StartSimulation(string jobNumber, string jobType, string payload, string jobQueue, string batchStamp);

    [OperationContract]
    void EndSimulation();

    [OperationContract]
    int PromptForYesNo(string skill, string question);

    [OperationContract]
    int PromptForText(string skill, string description);

    [OperationContract]
    int PromptForChoice(string skill, string description, string[] choices);

    [OperationContract]
    int PromptForTakeControl(string skill, string description, bool maintenanceMode);

    [OperationContract]
    DEBServiceBotInformation GetBotInformation();

    [OperationContract]
    void CreateIssue();

    [OperationContract]
    void SendEmailToProject(string subject, string message);

    [OperationContract]
    void SendEmailToAny(string subject, string message, string[] emailAddresses);

    [OperationContract]
    CommanderLicenseInfo GetLicenseInfo();

    [OperationContract]
    SasInfo GetBotTableSAS();

    [OperationContract]
    void Ping();
  }
}
