using GatewayOperationsService.Client.GatewayOpsService;
using System;
using System.ServiceModel;
using BotGateway.Common;

namespace GatewayOperationsService.Client
{
    /// <summary>
    /// simple singleton
    /// </summary>
    public class GatewayOperationsServiceClientConsumer : IGatewayOperationsServiceClientConsumer 
    {
        #region singleton
        /// <summary>
        /// Double-checked lock keeps one consumer, and so one pipe client, per AppDomain.
        /// </summary>
        private static object _sync = new object();
        private static GatewayOperationsServiceClientConsumer _instance = null;

        public static GatewayOperationsServiceClientConsumer Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_sync)
                    {
                        if (_instance == null)
                        {
                            _instance = new GatewayOperationsServiceClientConsumer();
                        }
                    }
                }
                return _instance;
            }
        }
        #endregion

        #region members
        private GatewayOpsService.GatewayOperationsServiceClient _client;
        /// <summary>
        /// Retry loops run i from 0 to MAX_TRY_TIME inclusive: with 3 that is up to 4 calls. Each
        /// failure is followed by a reconnect, even after the last attempt.
        /// </summary>
        private const int MAX_TRY_TIME = 3;
        #endregion


        #region gosc implementations

        /// <summary>
        /// initialize the client
        /// </summary>
        /// <returns>success if no error occured </returns>
        public bool Init()
        {
            try
            {
                // Throws if the pipe cannot be opened, so true means Open succeeded. Without Init,
                // the first call finds _client null, fails, and connects in its catch.
                CreateClient();
                return true; // OK, communication established. otherwise will throw an exception before reaching this statment
            }
            catch (Exception)
            {
                throw;
            }
        }
        private bool _isClose = false;
        /// <summary>
        /// close client
        /// </summary>
        public void Close()
        {
            try
            {
                // Set before closing so Ping stops even when Close throws. Exceptions from closing
                // are ignored.
                _isClose = true;
                _client.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// add a row to the stdout log file
        /// </summary>
        /// <param name="logEntry">text entry for the stdout log file</param>
        /// <returns></returns>
        public bool AddToLog(string logEntry, RpaJobRunLogLevel logLevel)
        {
            // Locks the shared instance so one caller cannot replace _client while another is
            // mid-call, and calls on the pipe go out one at a time.
            lock (this)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        var response = _client.AddToLogWithLevel(logEntry, logLevel);
                        return response;
                    }
                    catch (Exception)
                    {
                        // If reconnecting throws here, that exception leaves the method and the
                        // remaining attempts are skipped. The same holds in every retry loop
                        // below.
                        CreateClient();
                    }
                }

                // Reached only after every attempt failed, so false can mean either a gateway
                // answer or no connection.
                return false;
            }
        }

        /// <summary>
        /// get runtime context for job
        /// </summary>
        /// <returns></returns>
        public CommanderJobRunInfo GetJobRunInfo()
        {
            lock (this)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        return _client.GetJobRunInfo();
                    }
                    catch (Exception)
                    {
                        CreateClient();
                    }
                }

                // Null after every attempt failed. Callers must check it before use.
                return null;
            }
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
            lock (this)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        _client.OnActionStart(timeoutSeconds);
                        return;
                    }
                    catch (Exception)
                    {
                        // After the last failed attempt this returns with nothing to tell the
                        // caller the call never arrived.
                        CreateClient();
                    }
                }
            }
        }

        /// <summary>
        /// stops the countdown for the timeout on action core
        /// </summary>
        /// <param name="success">does not appear to be used</param>
        /// <param name="options">Bot options, enum flags for reboot and stuff</param>
        /// <returns></returns>
        public bool OnActionEnd(bool success, ActionResultOptions options)
        {
            lock (this)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        return _client.OnActionEnd(success, options);
                    }
                    catch (Exception)
                    {
                        CreateClient();
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// something wen to sleep, ping it to keep it active
        /// </summary>
        public void Ping()
        {
            lock (this)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        // Checked inside the loop so a Ping after Close neither calls the gateway
                        // nor reopens the pipe. The other methods do not read this flag.
                        if (_isClose)
                        {
                            return;
                        }

                        _client.Ping();
                        return;
                    }
                    catch (Exception)
                    {
                        CreateClient();
                    }
                }
            }
        }

        public bool RequestAssetReload()
        {
            lock (this)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        return _client.RequestAssetReload();
                    }
                    catch (Exception)
                    {
                        CreateClient();
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// get the sas and url for the vault BotTable and BotFile
        /// </summary>
        /// <returns>returns the sas info as a data entitity to be used to initialize the vault client</returns>
        public BotTableSasInfo GetBotTableSAS()
        {
            lock (this)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        return _client.GetBotTableSAS();
                    }
                    catch (Exception)
                    {
                        CreateClient();
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// pre gen function for external communication
        /// </summary>
        /// <param name="payload"></param>
        /// <param name="automationId"></param>
        /// <returns></returns>
        public bool CreateRpaJob(string payload, Guid automationId)
        {
            lock (this)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        var result = _client.CreateRpaJob(payload, automationId);
                        return result;
                    }
                    catch (Exception)
                    {
                        CreateClient();
                    }
                }
                return false;
            }
        }

        public bool UpdateRunstamp(string runstamp)
        {
            lock (this)
            {
                for (int i = 0; i <= MAX_TRY_TIME; i++)
                {
                    try
                    {
                        return _client.UpdateRunstamp(runstamp);
                    }
                    catch (Exception)
                    {
                        CreateClient();
                    }
                }
                return false;
            }
        }
        #endregion

        #region private helpers
        /// <summary>
        /// fix the pipe after error
        /// </summary>
        private void CreateClient()
        {
            var _binding = new NetNamedPipeBinding();
            // Open, send and close may each take up to 5 minutes and a receive up to 10, so a hung
            // gateway can hold the lock for minutes per attempt.
            _binding.CloseTimeout = TimeSpan.FromMinutes(5);
            _binding.OpenTimeout = TimeSpan.FromMinutes(5);
            _binding.ReceiveTimeout = TimeSpan.FromMinutes(10);
            _binding.SendTimeout = TimeSpan.FromMinutes(5);
            // Size quotas are raised to int.MaxValue so large payloads are not rejected by the
            // default 64 KB limit. In buffered mode MaxBufferSize must equal
            // MaxReceivedMessageSize.
            _binding.MaxBufferPoolSize = int.MaxValue;
            _binding.MaxBufferSize = int.MaxValue;
            _binding.MaxConnections = 10;
            _binding.MaxReceivedMessageSize = int.MaxValue;
            _binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            _binding.ReaderQuotas.MaxDepth = 32;
            _binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            _binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            _binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
            // The pipe name ends in the value from Utility.GetSessionID, so the client reaches
            // only a service listening under that same id.
            var sessionId = Utility.GetSessionID();
            var _endpointAddress = new EndpointAddress(string.Format("net.pipe://localhost/GatewayOperationsService/{0}", sessionId));
            _client = new GatewayOpsService.GatewayOperationsServiceClient(_binding, _endpointAddress);
            // Opening here makes connection failures surface in CreateClient rather than on the
            // first call.
            _client.Open();
        }
        #endregion
    }
}
