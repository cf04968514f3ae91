/*
 * A single WCF service object, reached over a named pipe for each session, answers a running bot's
 * calls about the current job run and passes job work on to the RPA job management service. Host
 * code must call SetCurrentJobRun first, then SetCurrentJobRunStartTime. Until then CurrentJobRun
 * is null, and OnActionStart, OnActionEnd, AddToLogWithLevel, UpdateRunstamp and GetJobRunInfo all
 * fail on it. Bot calls mostly record state in public fields such as LastPing,
 * CommanderTimeoutTime and the OnEnd flags. GatewayOperationsServiceHost creates that one
 * instance, opens it with a metadata endpoint and closes it on Stop.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Mail;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using BotGateway.Common;
using BotGateway.Host.Dispatch.Contracts.ClientFactory;
using BotGateway.Services.Logger;
using BotService.Client.Contracts.RpaJob;

namespace BotGateway.WPF.Service
{
    /// <summary>
    /// <para>This class has single instance per host. It provides a single entry point
    /// to the job operations called by the running bot.
    /// </para>
    /// </summary>
    [ServiceBehaviorAttribute(InstanceContextMode = InstanceContextMode.Single)]
    public partial class GatewayOperationsService : IGatewayOperationsService
    {
        #region fields
        private BlockingCollection<int> _logCollection = new BlockingCollection<int>();
        /// <summary>
        /// Local clock time (DateTime.Now), set by both Ping and SetCurrentJobRun.
        /// </summary>
        public DateTime LastPing;
        /// <summary>
        /// Null until the first SetCurrentJobRun; after that the same object is reused for every
        /// later run, so fields such as IsProcessingCompleted keep the previous run's values until
        /// they are overwritten.
        /// </summary>
        public JobRunInfo CurrentJobRun;
        /// <summary>
        /// These three flags are overwritten on every OnActionEnd from the BotOptions bits, before
        /// and regardless of whether finishing the job succeeds.
        /// </summary>
        public bool OnEndRebootRequested = false;
        public bool OnEndThisBotMaintenanceMode = false;
        public bool OnEndAllBotsMaintenanceMode = false;
        /// <summary>
        /// Set by RequestAssetReload; nothing in this class clears it.
        /// </summary>
        public bool IsAssetReloadRequested = false;
        BotGatewayHostClientServices _services;
        #endregion fields

        /// <summary>
        /// Mutable record of one run: the job response and its data-contract copy, the local start
        /// time, the action deadline from OnActionStart, and the outcome set by OnActionEnd.
        /// </summary>
        public class JobRunInfo
        {          
            public GetNextRpaJobResponse RpaJobRun { get; set; }
            public CommanderJobRunInfo CommanderJobRunInfo { get; set; }
            public DateTime LocalStartTime { get; set; }
            public bool IsProcessingCompleted { get; set; }
            public bool IsSuccess { get; set; }
            public DateTime CommanderTimeoutTime { get; set; }
        }

        public GatewayOperationsService(BotGatewayHostClientServices services)
        {
            _services = services;              
        }


        /// <summary>
        /// Installs a newly fetched job as the current run, reusing any existing JobRunInfo, and
        /// rebuilds the CommanderJobRunInfo that GetJobRunInfo hands to the bot.
        /// </summary>
        public void SetCurrentJobRun(GetNextRpaJobResponse jobRun)
        {
            if (CurrentJobRun == null)
            {
                CurrentJobRun = new JobRunInfo();
            }
            CurrentJobRun.RpaJobRun = jobRun;

            //Update last ping time
            LastPing = DateTime.Now;

            CurrentJobRun.CommanderJobRunInfo = new CommanderJobRunInfo()
            {
                RunId = jobRun.RunId,
                RawPayload = jobRun.Payload,
                JobId = jobRun.JobId,
                RunNumber = jobRun.RunNumber,
                BatchName = jobRun.BatchName,
                AutomationId = jobRun.AutomationId,
                BatchId = jobRun.BatchId
            };
        }

        /// <summary>
        /// Must follow SetCurrentJobRun; AddToLogWithLevel measures each log entry's time offset
        /// from this value.
        /// </summary>
        public void SetCurrentJobRunStartTime(DateTime time)
        {
            CurrentJobRun.LocalStartTime = time;
        }

        /// <summary>
        /// Writes one log entry for the current run, trying twice with a 30-second wait after the
        /// first failure; it returns false after two failures rather than throwing.
        /// </summary>
        public bool AddToLogWithLevel(string logEntry, RpaJobRunLogLevel logLevel)
        {
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    // The last argument is the time elapsed since LocalStartTime in tenths of a
                    // second: milliseconds plus 150, cast to int, then integer-divided by 100, so
                    // 1,000 ms gives 1150 / 100 = 11.
                    var result = _services.Services.RpaJobManagementService.CreateRpaJobRunLog(
                                        CurrentJobRun.RpaJobRun.RunId,
                                        logEntry,
                                        logLevel,
                                        (int)((DateTime.Now - CurrentJobRun.LocalStartTime).TotalMilliseconds + 150) / 100);

                    if (result.Success)
                    {
                        return true;
                    }
                    else
                    {
                        // A non-success result is turned into an exception so that it takes the
                        // same log-and-retry path as a call that throws.
                        throw new Exception("OperationResult failed");
                    }

                }
                catch (Exception ex)
                {
                    LogFactory.Current.TraceError("Failed to add log message: " + ex.ToString());

                    // Only the first failure waits; after the second, the loop ends and the method
                    // returns false, so a full failure blocks the caller for about 30 seconds.
                    if (i == 0)
                    {
                        LogFactory.Current.TraceError("Waiting before retry");
                        Thread.Sleep(TimeSpan.FromSeconds(30));
                    }
                    else
                    {
                        //normal exit
                    }
                }
            }

            return false;
        }

        public BotTableSasInfo GetBotTableSAS()
        {
            return new BotTableSasInfo()
            {
                BlobFileSas = "",
                BotTableSas = ""
            };
        }

        /// <summary>
        /// Throws NullReferenceException if called before SetCurrentJobRun, since CurrentJobRun is
        /// still null.
        /// </summary>
        public CommanderJobRunInfo GetJobRunInfo()
        {
            return CurrentJobRun.CommanderJobRunInfo;
        }

        public void OnActionStart(int timeoutSeconds)
        {
            LogFactory.Current.TraceVerbose("OnActionStart, Action Timeout is: " + timeoutSeconds.ToString());
            // The deadline is now plus the action timeout plus 60 seconds, so a timeout of 120
            // gives now + 180 s.
            CurrentJobRun.CommanderTimeoutTime = DateTime.Now + TimeSpan.FromSeconds(timeoutSeconds + 60);
        }

        /// <summary>
        /// Records the end-of-action flags, then marks the job Success or Failure through
        /// FinishRpaJob, using the same two-try retry as AddToLogWithLevel; IsSuccess and
        /// IsProcessingCompleted are set only when that call succeeds.
        /// </summary>
        public bool OnActionEnd(bool success, ActionResultOptions options)
        {
            // A null options argument throws here, before any job is finished.
            OnEndRebootRequested = options.BotOptions.HasFlag(BotOptions.Reboot);
            OnEndThisBotMaintenanceMode = options.BotOptions.HasFlag(BotOptions.MaintenanceMode);
            OnEndAllBotsMaintenanceMode = options.BotOptions.HasFlag(BotOptions.GlobalMaintenanceMode);

            LogFactory.Current.TraceVerbose("OnActionEnd, IsSuccess?: " + success.ToString());

            for (int i = 0; i < 2; i++)
            {
                try
                {
                    var result = _services.Services.RpaJobManagementService.FinishRpaJob(
                                        CurrentJobRun.RpaJobRun.JobId,
                                        success ? RpaJobStatus.Success : RpaJobStatus.Failure);

                    if (result.Success)
                    {
                        CurrentJobRun.IsSuccess = success;
                        CurrentJobRun.IsProcessingCompleted = true;

                        return true;
                    }
                    else
                    {
                        throw new Exception("OperationResult failed");
                    }
                }
                catch (Exception ex)
                {
                    LogFactory.Current.TraceError("Failed to finalize job: " + ex.ToString());

                    if (i == 0)
                    {
                        LogFactory.Current.TraceError("Waiting before retry");
                        Thread.Sleep(TimeSpan.FromSeconds(30));
                    }
                    else
                    {
                        //normal exit
                    }
                }
            }

            return false ;
        }

        /// <summary>
        /// Only refreshes LastPing and never touches CurrentJobRun, so it works before any run is
        /// set.
        /// </summary>
        public void Ping()
        {
            LogFactory.Current.TraceVerbose("Commander Ping");
            LastPing = DateTime.Now;
        }

        /// <summary>
        /// Does not depend on CurrentJobRun; it makes a single attempt, and both a failed result
        /// and an exception come back as false.
        /// </summary>
        public bool CreateRpaJob(string payload, Guid automationId)
        {
            try
            {
                return _services.Services.RpaJobManagementService.CreateRpaJob(
                                    automationId,
                                    payload).Success;
            }
            catch (System.Exception ex)
            {
                LogFactory.Current.TraceError("Failed to Create RPA Job: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Uses the same two-try, 30-second-wait retry as AddToLogWithLevel, keyed to the current
        /// run's RunId.
        /// </summary>
        public bool UpdateRunstamp(string runstamp)
        {
            
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    var result = _services.Services.RpaJobManagementService.UpdateRunstamp(
                                        CurrentJobRun.RpaJobRun.RunId,
                                        runstamp);

                    if (result.Success)
                    {
                        return true;
                    }
                    else
                    {
                        throw new Exception("OperationResult failed");
                    }
                }
                catch (Exception ex)
                {
                    LogFactory.Current.TraceError("Failed to add log message: " + ex.ToString());

                    if (i == 0)
                    {
                        LogFactory.Current.TraceError("Waiting before retry");
                        Thread.Sleep(TimeSpan.FromSeconds(30));
                    }
                    else
                    {
                        //normal exit
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Only raises IsAssetReloadRequested and always reports true.
        /// </summary>
        public bool RequestAssetReload()
        {
            IsAssetReloadRequested = true;
            return true;
        }
    }

    /// <summary>
    /// Owns the single ServiceHost and the GatewayOperationsService instance it serves; Start does
    /// nothing while a host exists, and Stop lets a later Start build a new one.
    /// </summary>
    public static class GatewayOperationsServiceHost
    {
        private static ServiceHost _host;
        public static GatewayOperationsService GatewayOperationsService;
        public static void Start(BotGatewayHostClientServices services)
        {
            if (_host == null)
            {
                // Both addresses embed the session ID, so each session listens on its own pipe
                // path.
                var mexEndpoint = new Uri("net.pipe://localhost/GatewayOperationsService/" + Utility.GetSessionID() + "/mex");
                var baseAddress = new Uri("net.pipe://localhost/GatewayOperationsService/" + Utility.GetSessionID());

                // A transport-secured named pipe with size quotas raised to Int32.MaxValue, 10
                // connections and a 10-minute receive timeout.
                NetNamedPipeBinding mexBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport);
                mexBinding.CloseTimeout = new TimeSpan(0, 5, 0);
                mexBinding.OpenTimeout = new TimeSpan(0, 5, 0);
                mexBinding.ReceiveTimeout = new TimeSpan(0, 10, 0);
                mexBinding.SendTimeout = new TimeSpan(0, 5, 0);
                mexBinding.MaxBufferPoolSize = (long)Int32.MaxValue;
                mexBinding.MaxBufferSize = (Int32)Int32.MaxValue;
                mexBinding.MaxConnections = 10;
                mexBinding.MaxReceivedMessageSize = (long)Int32.MaxValue;
                mexBinding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
                mexBinding.ReaderQuotas.MaxDepth = 32;
                mexBinding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
                mexBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                mexBinding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;

                // Passing an instance to ServiceHost needs the InstanceContextMode.Single behavior
                // declared on the class; the public static field also exposes that instance
                // outside this class.
                GatewayOperationsService = new GatewayOperationsService(services);

                // Create the ServiceHost
                _host = new ServiceHost(GatewayOperationsService,
                    new Uri[] { baseAddress });                

                _host.AddServiceEndpoint(typeof(IGatewayOperationsService), mexBinding, baseAddress);

                // Reuses an existing metadata behavior or adds a new one, because the
                // IMetadataExchange endpoint added below cannot open without it.
                ServiceMetadataBehavior smb = _host.Description.Behaviors.Find<ServiceMetadataBehavior>();
                if (smb == null)
                    smb = new ServiceMetadataBehavior();
                smb.MetadataExporter.PolicyVersion = PolicyVersion.Policy15;

                if (!_host.Description.Behaviors.Contains(smb))
                    _host.Description.Behaviors.Add(smb);
                _host.AddServiceEndpoint("IMetadataExchange",
                                         MetadataExchangeBindings.CreateMexNamedPipeBinding(),
                                         mexEndpoint);

                _host.Open();

            }
        }

        /// <summary>
        /// Swallows any close error; if Close throws, _host stays set and a later Start will not
        /// create a new host, and GatewayOperationsService is never cleared here.
        /// </summary>
        public static void Stop()
        {
            try
            {
                if (_host != null)
                {
                    _host.Close();
                    _host = null;
                }                
            }
            catch (Exception)
            {
                //eat error
            }
        }        
    }
}
