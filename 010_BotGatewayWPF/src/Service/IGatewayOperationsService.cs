using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using System.ServiceModel;
using BotGateway.Common;
using System;
using System.IO.Compression;
using BotService.Client.Contracts.RpaJob;

namespace BotGateway.WPF.Service
{
    /// <summary>
    /// This service provides the job operations available to a running bot.
    /// </summary>
    [ServiceContract]
    public interface IGatewayOperationsService
    {
        /// <summary>
        /// Called at the start of a BotService action
        /// </summary>
        [OperationContract]
        void OnActionStart(int timeoutSeconds);


        /// <summary>
        /// Called at the end of a BotService action
        /// </summary>
        [OperationContract]
        bool OnActionEnd(bool success, ActionResultOptions options);

        /// <summary>
        /// Gets the bot job info run of the currently running RPA job.
        /// </summary>
        [OperationContract]
        CommanderJobRunInfo GetJobRunInfo();

        /// <summary>
        /// Add a log record into Commander for the current job run.
        /// </summary>
        [OperationContract]
        bool AddToLogWithLevel(string logentry, RpaJobRunLogLevel logLevel);


        /// <summary>
        /// Send an Email to any email address.
        /// </summary>

        [OperationContract]
        void SendEmailToAny(string subject, string message, string[] emailAddresses);

        /// <summary>
        /// Gets temp URL for Bot Table Blob
        /// </summary>
        [OperationContract]
        BotTableSasInfo GetBotTableSAS();

        /// <summary>
        /// Create a new RPA Job for the automation with payload.
        /// </summary>
        [OperationContract]
        bool CreateRpaJob(string payload, Guid automationId);

        /// <summary>
        /// Updates current run with Runstamp
        /// </summary>
        [OperationContract]
        bool UpdateRunstamp(string runstamp);

        /// <summary>
        /// Keep-alive call that only updates LastPing.
        /// </summary>
        [OperationContract]
        void Ping();

        /// <summary>
        /// Always returns true. It only records the request for the host to act on.
        /// </summary>
        [OperationContract]
        bool RequestAssetReload();

    }
}
