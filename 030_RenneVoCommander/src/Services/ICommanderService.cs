/*
 * Contract that CommanderServiceHost exposes and CommanderService implements. It lets callers run
 * an action, register an appspace URL, reload assets, restart the commander, and query its status
 * codes.
 */
using System;
using System.ServiceModel;

namespace RenneVo.Commander.Services
{
    [ServiceContract]
    public interface ICommanderService
    {
        [OperationContract]
        ExecuteActionResult ExecuteAction(string actionKey, string[] parameters);

        [OperationContract]
        int RegisterAppspace(string url);

        [OperationContract]
        int UpdateRegisteredAssets();
        
        [OperationContract]
        int Restart();
        
        [OperationContract]
        int GetStatus();
        
        [OperationContract]
        int GetStatusWithQueueKey(string queueKey);

        [OperationContract]
        int GetStatusWithAutomationKey(Guid automationKey);

    }
}
