using GatewayOperationsService.Client.GatewayOpsService;
using System;

namespace GatewayOperationsService.Client
{
    /// <summary>
    /// Public interface for GatewayOperationsServiceClientConsumer
    /// Which should be consumed by RPA workers for interacting with the Commander service (gateway)
    /// </summary>
    public interface IGatewayOperationsServiceClientConsumer
    {
        /// <summary>
        /// Initializes the instance of this class
        /// </summary>
        /// <returns></returns>
        bool Init();

        /// <summary>
        ///  Closes this instance of this class
        /// </summary>
        void Close();

        /// <summary>
        /// Sends the log entry to local log
        /// </summary>
        /// <param name="logEntry"></param>
        /// <returns></returns>
        bool AddToLog(string logEntry, RpaJobRunLogLevel logLevel);

        /// <summary>
        /// Returns run info for current job
        /// </summary>
        /// <returns></returns>
        CommanderJobRunInfo GetJobRunInfo();
        void OnActionStart(int timeoutSeconds);
        /// <summary>
        /// In the pipe implementation, false from the bool methods and null from the getters can
        /// also mean every retry failed.
        /// </summary>
        bool OnActionEnd(bool success, ActionResultOptions options);
        /// <summary>
        /// Ping and OnActionStart return nothing, so a call that never reached the gateway is not
        /// reported to the caller.
        /// </summary>
        void Ping();
        BotTableSasInfo GetBotTableSAS();
        bool CreateRpaJob(string payload, Guid automationId);
        bool UpdateRunstamp(string runstamp);


        bool RequestAssetReload();
    }
}
