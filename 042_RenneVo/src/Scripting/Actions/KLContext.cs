/*
 * Wraps a gateway operations client, either the live singleton or the mock simulator singleton,
 * for the lifetime of one action run. Both factories initialize their client and then call
 * OnActionStart, which reports the time limit, logs the action version and starts a 24-second ping
 * timer. While the action runs, scripts log, create tasks, update runstamps and set completion
 * flags, and job-run details are fetched from the service on first use. OnActionEnd sends success
 * together with the collected completion options and stops the ping timer. A failed service call
 * for logging, task creation or runstamp update is turned into an Exception.
 */
using System;
using System.Web;
using GatewayOperationsService.Client;
using GatewayOperationsService.Client.GatewayOpsService;
using RenneVo.Core;
using RenneVo.Logging;
using System.Timers;
using Newtonsoft.Json;

namespace RenneVo.Scripting.Actions
{
  public class KLContext
  {
    /// <summary>
    /// Starts with an empty set of completion options; the OnCompletion methods add flags to it and
    /// OnActionEnd sends it.
    /// </summary>
    private KLContext(IGatewayOperationsServiceClientConsumer service, ActionContext actionContext)
    {
      ActionContext = actionContext;
      Service = service;
      OptionsOnCompletion = new ActionResultOptions();
    }
    public ActionContext ActionContext { get; private set; }

    internal ActionResultOptions OptionsOnCompletion { get; set; }

    /// <summary>
    /// The live client singleton is initialized before it is wrapped, so the context is already
    /// reporting and pinging when it is returned.
    /// </summary>
    internal static KLContext GetKLConsumerService(Core.Action action, ActionContext actionContext)
    {
      // Initialize the API client with the live service
      GatewayOperationsServiceClientConsumer.Instance.Init();
      var klcontext = new KLContext(GatewayOperationsServiceClientConsumer.Instance, actionContext);
      klcontext.OnActionStart(action);
      return klcontext;
    }

    /// <summary>
    /// Follows the same start sequence as the live factory, but first gives the mock singleton the
    /// supplied run details before the context is built.
    /// </summary>
    internal static KLContext GetKLSimulatorService(Core.Action action, ActionContext actionContext, Guid runId, int jobId, 
                                                    int runNumber, string rawPayload, Guid automationId, string batchName, Guid? batchId)
    {
      // Initialize the API client with the mock simulator
      GatewayOperationsServiceClientMock.Instance.Init();

      // Set the job run info in the mock Api
      GatewayOperationsServiceClientMock.Instance.JobRunInfo = new CommanderJobRunInfo
      {
        RunId = runId,
        JobId = jobId,
        RunNumber = runNumber,
        RawPayload = rawPayload,
        AutomationId = automationId,
        BatchName = batchName,
        BatchId = batchId
      };

      var klcontext = new KLContext(GatewayOperationsServiceClientMock.Instance, actionContext);
      klcontext.OnActionStart(action);
      return klcontext;

    }

    internal IGatewayOperationsServiceClientConsumer Service { get; private set; }

    public void OnCompletionRebootBot(bool enable)
    {
      var botOption = BotOptions.None;
      if (enable)
        botOption = BotOptions.Reboot;

      // Flags accumulate by bitwise OR, so passing false ORs in None and leaves a flag set by an
      // earlier call in place; a flag set here cannot be cleared through these methods.
      OptionsOnCompletion.BotOptions = OptionsOnCompletion.BotOptions | botOption;
    }

    public void OnCompletionEnableMaintenanceMode(bool enable)
    {
      var botOption = BotOptions.None;

      if (enable)
        botOption = BotOptions.MaintenanceMode;

      OptionsOnCompletion.BotOptions = OptionsOnCompletion.BotOptions | botOption;
    }

    public void OnCompletionEnableMaintenanceModeAllBots(bool enable)
    {
      var botOption = BotOptions.None;

      if (enable)
        botOption = BotOptions.GlobalMaintenanceMode;
      
      OptionsOnCompletion.BotOptions = OptionsOnCompletion.BotOptions | botOption;
    }

    public void CreateTask(string payload, Guid automationId)
    {
      AddToLog($"Creating new Task for AutomationId: {automationId.ToString()}");

      // A false return from the service becomes an exception. The log entry is written first, so
      // it appears even when creation then fails.
      if (!Service.CreateRpaJob(payload, automationId))
      {
        throw new Exception("Failed to Create new Task");
      }
    }

    public void UpdateRunstamp(string runstamp)
    {
      if (!Service.UpdateRunstamp(runstamp))
      {
        throw new Exception("Failed to update runstamp");
      }
    }

    internal CommanderJobRunInfo JobRunInfo
    {
      get
      {
        // Fetched from the service on first access and cached for the life of the context; every
        // job-run property below reads this one copy.
        if (_jobRunInfo == null)
        {
          _jobRunInfo = Service.GetJobRunInfo();
        }
        return _jobRunInfo;
      }
    }

    public int JobId
    {
      get
      {
        return JobRunInfo.JobId;
      }
    }

    public int RunNumber
    {
      get
      {
        return JobRunInfo.RunNumber;
      }
    }

    public Guid AutomationId
    {
      get
      {
        return JobRunInfo.AutomationId;
      }
    }

    public string BatchName
    {
      get
      {
        return JobRunInfo.BatchName;
      }
    }

    public Guid? BatchId
    {
      get
      {
        // Guid.Empty is reported the same as a missing id. Both null and Guid.Empty give null, and
        // any other id is returned as is, so callers need to test only for null.
        if(JobRunInfo.BatchId == null || JobRunInfo.BatchId == Guid.Empty)
          return null;

        return JobRunInfo.BatchId;
      }
    }
    
    public string RawPayload
    {
      get 
      {
        return JobRunInfo.RawPayload;
      }
    }

    internal void AddToLog(string logEntry)
    {
      AddToLog(logEntry, LogLevel.Standard);
    }

    internal void AddToLog(string logEntry, LogLevel level)
    {
      // Don't log empty or null messages
      if (String.IsNullOrEmpty(logEntry))
      {
        return;
      }

      PingReset();

      // Convert LogLevel enum 
      RpaJobRunLogLevel apiLevel = ConvertLevel(level);

      // Unlike an empty message, which returns silently, a service failure throws, so a log call
      // can abort the action.
      if (!Service.AddToLog(logEntry, apiLevel))
      {
        throw new Exception("Failed to add log message");
      }
    }

    internal RpaJobRunLogLevel ConvertLevel(LogLevel level)
    {
      // Standard -> RpaJobRunLogLevel.Informational (4)
      // Debug    -> RpaJobRunLogLevel.Verbose (5)
      // Critical -> RpaJobRunLogLevel.Critical (1)
      RpaJobRunLogLevel apiLevel = RpaJobRunLogLevel.Informational;
      switch (level)
      {
        case LogLevel.Standard:
          apiLevel = RpaJobRunLogLevel.Informational;
          break;
        case LogLevel.Debug:
          apiLevel = RpaJobRunLogLevel.Verbose;
          break;
        case LogLevel.Critical:
          apiLevel = RpaJobRunLogLevel.Critical;
          break;
        // Any level not listed keeps the Informational default set above.
        default:
          break;
      }

      return apiLevel;
    }

    internal void OnActionStart(Core.Action action)
    {
      // The int cast truncates TotalSeconds: a limit of 90.7 seconds is sent as 90.
      Service.OnActionStart((int)action.Runtime.MaxTimeToExecute.TotalSeconds);
      // Runs after Service.OnActionStart, and the ping timer starts only after both calls return;
      // if either call throws, no timer is created.
      AddToLog("Action Version: " + action.LastSave.ToString(), LogLevel.Debug);

      PingInit();
    }

    internal void PingInit()
    {
        // Elapsed fires every 24 seconds on a thread-pool thread, because no synchronizing object
        // is set, so Ping can run concurrently with the action's own service calls.
        _timerPing = new Timer(24000);
        _timerPing.Elapsed += PingTimerElapsed;
        _timerPing.Start();
    }

    internal void PingUnInit()
    {
        // The null check lets this run more than once, for example after a failed ping and again
        // from OnActionEnd.
        if (_timerPing == null)
            return;

        _timerPing.Stop();
        _timerPing.Dispose();
        _timerPing = null;
    }

    internal void PingReset()
    {
    }

    internal void PingTimerElapsed(object sender, EventArgs e)
    {
        try
        {
            // Trigger ping
            Service.Ping();
            PingReset();
        }
        catch
        {
            // Any ping failure stops and disposes the timer, so after one failed ping no more
            // pings are sent for the rest of the action.
            PingUnInit();
        }
    }

    internal void OnActionEnd(bool success)
    {
      // The completion flags gathered by the OnCompletion methods are sent here, before the ping
      // timer is stopped.
      Service.OnActionEnd(success, OptionsOnCompletion);
      PingUnInit();
    }

    private Timer _timerPing;
    private CommanderJobRunInfo _jobRunInfo;
  }
}
