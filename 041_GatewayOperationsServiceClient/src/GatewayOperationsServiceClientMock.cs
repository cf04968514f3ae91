using GatewayOperationsService.Client.GatewayOpsService;
using System;

namespace GatewayOperationsService.Client
{
    /// <summary>
    /// simple singleton
    /// </summary>
    public class GatewayOperationsServiceClientMock : IGatewayOperationsServiceClientConsumer
    {
        #region singleton
        /// <summary>
        /// Double-checked lock: the outer test skips locking once the instance exists, and the
        /// inner one stops two threads that both saw null from each creating one.
        /// </summary>
        private static object _sync = new object();
        private static GatewayOperationsServiceClientMock _instance = null;
        public static GatewayOperationsServiceClientMock Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_sync)
                    {
                        if (_instance == null)
                        {
                            _instance = new GatewayOperationsServiceClientMock();
                        }
                    }
                }
                return _instance;
            }
        }
        #endregion

        #region our data
        /// <summary>
        /// Set by tests and returned unchanged by GetJobRunInfo and GetBotTableSAS, so both give
        /// null until set. The instance lives for the whole AppDomain, so values set by one test
        /// remain for the next.
        /// </summary>
        public CommanderJobRunInfo JobRunInfo { get; set; }
        public BotTableSasInfo BotTableInfo { get; set; }
        #endregion

        #region gosc implementations

        /// <summary>
        /// initialize the client
        /// </summary>
        /// <returns>success if no error occured </returns>
        public bool Init()
        {
            // Always succeeds and opens no pipe, so tests run without a gateway.
            return true;
        }

        /// <summary>
        /// close client
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// add a row to the stdout log file
        /// </summary>
        /// <param name="logEntry">text entry for the stdout log file</param>
        /// <returns></returns>
        public bool AddToLog(string logEntry, RpaJobRunLogLevel logLevel)
        {
            return true;
        }

        public bool UpdateRunstamp(string runstamp)
        {
            return true;
        }
        /// <summary>
        /// get runtime context for job
        /// </summary>
        /// <returns></returns>
        public CommanderJobRunInfo GetJobRunInfo()
        {
            return JobRunInfo;
        }

        /// <summary>
        /// Do not use. Starts the agents timeout countdown
        /// the on action end call will stop the timeout count
        /// passing these two callse are requried for the bot service 
        /// to registed the agent as active and display live status.
        /// it also acts as safty timeout so that stopping the bot also stops the agent.
        /// </summary>
        /// <param name="timeoutSeconds">max time this task is expected to run</param>
        public void OnActionStart(int timeoutSeconds)
        {
        }

        /// <summary>
        /// stops the countdown for the timeout on action core
        /// </summary>
        /// <param name="success">does not appear to be used</param>
        /// <param name="options">Bot options, enum flags for reboot and stuff</param>
        /// <returns></returns>
        public bool OnActionEnd(bool success, ActionResultOptions options)
        {
            // Always true whatever success and options hold, so the reported outcome cannot be
            // checked through this class.
            return true;
        }

        /// <summary>
        /// something wen to sleep, ping it to keep it active
        /// </summary>
        public void Ping()
        {
        }

        /// <summary>
        /// get the sas and url for the vault BotTable and BotFile
        /// </summary>
        /// <returns>returns the sas info as a data entitity to be used to initialize the vault client</returns>
        public BotTableSasInfo GetBotTableSAS()
        {
            return BotTableInfo;
        }


        /// <summary>
        /// Accepts any payload and id, including Guid.Empty, and creates nothing.
        /// </summary>
        public bool CreateRpaJob(string payload, Guid automationId)
        {
            return true;
        }

        public bool RequestAssetReload()
        {
            return true;
        }
        #endregion
    }
}
