/*
 * Runs a tray application that links this bot machine to a remote host, polls the host for
 * automation jobs, launches each job through an external command-line executable and watches it
 * until it ends. The constructor stops a duplicate instance and sets up logging. App_OnStartup
 * then builds the settings store and service container, opens the host connections, reports
 * machine info, configures the screen recorder and the VNC relay, fails any job cached by an
 * earlier crash, and enters an endless poll loop on a thread-pool thread. The loop and the job
 * monitor share static state on ConnectionService.BotManagementService and the gateway operations
 * service (maintenance mode, current run, cancel and reboot requests), plus a cached job record in
 * the settings store. Setup failures and five consecutive loop failures relaunch the process after
 * 30 seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using BotGateway.Client.Dispatch.Contracts;
using BotGateway.Common;
using BotGateway.Services;
using BotGateway.Services.BotViewer;
using BotGateway.Services.IOC;
using BotGateway.Services.Logger;
using BotGateway.Services.Models;
using BotGateway.WPF.Service;
using Hardcodet.Wpf.TaskbarNotification;
using EVVIVO.Persistence.Contracts;
using EVVIVO.Persistence.SQLite;
using BotGateway.Client;
using Autofac;
using BotGateway.Host.Dispatch.Contracts;
using BotService.Client.Contracts.Bot;
using BotGateway.Host.Dispatch.Contracts.ClientFactory;
using BotService.Client.Contracts;
using BotService.Client.Contracts.RpaJob;
using BotGateway.WPF.Service.Models;
using Microsoft.Extensions.Logging;
using ILogger = Microsoft.Extensions.Logging.ILogger;
using System.Threading.Tasks;

namespace BotGateway.WPF
{
    /// <summary>
    ///     Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Full path of the external command-line executable that runs automations, receives abort
        /// requests and registers assets. It is built under the 32-bit Program Files folder, so on
        /// 64-bit Windows it resolves under "Program Files (x86)".
        /// </summary>
        private readonly static string _commanderPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86),
            "RenneVo Desktop Integration", "Rennevo.CommandLine.exe");

        /// <summary>
        /// Install data file read by CheckLegacyPackageMode; only the text inside its
        /// LegacyPackageMode element is used.
        /// </summary>
        private readonly static string _commanderInstallDataPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86),
            "RenneVo Desktop Integration\\RenneVo.InstallData.xml");

        /// <summary>
        /// True only when the install data file says LegacyPackageMode is "false". It stays false
        /// if that file cannot be read or parsed, which skips AssetManager.Init and the per-pass
        /// asset check.
        /// </summary>
        private static bool _isBotNewAssetMode = false;
        /// <summary>
        /// Stays true until the executable reports a successful asset registration. Assets are
        /// therefore registered at least once after every launch, even when the server reports no
        /// change.
        /// </summary>
        private static bool _isFirstAssetCheck = true;

        private ILogger _logger;
        /// <summary>
        /// Static so the static status methods can reach the tray icon. It is assigned in
        /// App_OnStartup before any status update is queued, and the queued actions dereference it.
        /// </summary>
        private static TaskbarIcon _tb;
        private IContainer _container;
        /// <summary>
        /// Scheduler bound to the UI thread's synchronization context, captured on the UI thread in
        /// App_OnStartup.
        /// </summary>
        private TaskScheduler _UISyncContext;
        /// <summary>
        /// Created in App_OnStartup and registered in the container. It holds the "gateway" entries
        /// PreventReboot, RecordingStorageQuotaInGB and LocalJobCache.
        /// </summary>
        private ISerializedObjectStore _settings;

        public App()
        {
            // Counts processes that share this executable's name. The process itself is one of
            // them, so any second instance makes this true.
            if (TrayAppIsRunning())
            {
                // Wait for 6s since MSI runs same custom action twice with 6sec delay between runs, first one had to catch that shadow instance 
                Thread.Sleep((int)TimeSpan.FromSeconds(6).TotalMilliseconds);
                // If a second process is still running after the wait, this one stops. Exit is not
                // yet subscribed and logging is not set up, so App_Exit does not run for this
                // instance.
                if (TrayAppIsRunning()) // Checks again after 6s...close entire thing silently if this triggers
                {
                    // Shutdown the app silently
                    Current.Shutdown();
                    return;
                }
            }
            // Subscribed only after the duplicate check, so the duplicate shutdown path skips
            // recorder and connection teardown.
            Exit += App_Exit;

            // Logging is initialized and subscribed before LogFactory.Current is read and before
            // the handlers below can log. The file logger receives error, warning, info and
            // verbose messages.
            LogHelper.InitLog();
            LogHelper.SubcribeLog(LogType.FileLogger, MessageType.Error | MessageType.Warning | MessageType.Info | MessageType.Verbose);
            _logger = LogFactory.Current;

            // Every first-chance exception is written at debug level, including ones later caught,
            // so handled errors in the loops below also appear here.
            AppDomain.CurrentDomain.FirstChanceException += (o, e) =>
            {
                _logger?.LogDebug("First Chance Exception msg:{0}", e.Exception.Message);
            };

            // Unhandled exceptions are logged with their full ToString text.
            AppDomain.CurrentDomain.UnhandledException += (o, e) =>
            {
                _logger?.LogError("Unhandled exception, ex:{0}", e.ExceptionObject.ToString());
            };
        }

        /// <summary>
        /// An async void startup handler. The await below frees the UI thread while setup and the
        /// job loop run on thread-pool threads. Any exception that escapes them lands in the final
        /// catch, which relaunches the process. Example: a missing relay listener throws inside the
        /// task, is logged as critical, and a new instance starts 30 seconds later.
        /// </summary>
        private async void App_OnStartup(object sender, StartupEventArgs e)
        {
            // Only the first command-line argument is taken as the installer token. With no
            // arguments, or an empty first one, the token stays "".
            var installerRawToken = "";
            if(e.Args != null && e.Args.Length > 0)
            {
                installerRawToken = string.IsNullOrEmpty(e.Args[0]) ? "" : e.Args[0];
            }

            // Find main tray app icon to update the icon.
            _tb = (TaskbarIcon)FindResource("MyNotifyIcon");
            _UISyncContext = TaskScheduler.FromCurrentSynchronizationContext();

            try
            {
                // Start main loop within a task
                await Task.Run(async () =>
                {
                    // Called from a thread-pool thread. The icon change is queued on the UI
                    // dispatcher and relies on _tb being set before the task started.
                    UpdateConnectionStatus(false);

                    // Create default settings store
                    _settings = new JsonSQLiteSerializedObjectStore(GatewayConstants.BotGatewaySettingsStorage.ClientStorageFilePath);
                    // Update the settings if necessary to ensure they exist
                    InitializeSettings();

                    // Initialize the logger so that it's constructed when it is first resolved and prevent thread-safety issues
                    var logger = LogFactory.Current;

                    ContainerBuilder containerBuilder = new ContainerBuilder();
                    containerBuilder.RegisterModule(new ServicesModule(logger));

                    // The settings instance is registered once under all its interfaces. Services
                    // resolved from the container therefore share the store this class writes the
                    // cached job into.
                    containerBuilder.RegisterInstance(_settings)
                        .AsImplementedInterfaces().SingleInstance();

                    _container = containerBuilder.Build();
                    // Must run before AssetManager.Init below and before the main loop reads
                    // _isBotNewAssetMode.
                    CheckLegacyPackageMode();

                    BotService.Contracts.OperationResult<bool> response;

                    var connectionService = _container.Resolve<ConnectionService>();

                    // hold installerRawToken and clear value after get consumed
                    ConnectionService.InstallerRawToken = installerRawToken;
                    // The token is handed over through a static property on ConnectionService, and
                    // the local copy is emptied.
                    installerRawToken = "";

                    // Both persistent connections are awaited in order before the static
                    // BotGatewayHostClientServices is read, and every later host call goes through
                    // it.
                    await connectionService.BeginPersistentHostConnectionForRequester();
                    await connectionService.BeginPersistentHostConnectionForResponder();
                    var botGatewayHostClientServices = ConnectionService.BotGatewayHostClientServices;

                    UpdateConnectionStatus(true);
#pragma warning disable 4014 
                    GatewayOperationsServiceHost.Start(botGatewayHostClientServices);
#pragma warning restore 4014
                    var gatewayoperationService = GatewayOperationsServiceHost.GatewayOperationsService;

                    // You can only get this when AX install completes on this bot, registers one time within the tray app not commander
                    var vncPassword = VncManager.Instance.GetVncServerLoginPassword();

                    // Assets are handled only in new asset mode. In legacy mode AssetManager is
                    // never initialized, and the loop's asset check is skipped by short-circuit.
                    if (_isBotNewAssetMode)
                    {
                        AssetManager.Init(botGatewayHostClientServices, ConnectionService.BotId, _logger);
                    }

                    // Maintenance mode is copied from the host into the local BotManagementService
                    // only when the query succeeds. Otherwise the local value is left as it is.
                    response = await botGatewayHostClientServices.Services.BotManagementService.GetMaintenanceModeAsync(ConnectionService.BotId);

                    if (response.Success)
                    {
                        _logger.LogInformation("Is MaintenanceMode On?: " + response.Value);
                        await ConnectionService.BotManagementService.SetMaintenanceMode(response.Value);
                    }
                    // Reports this client's assembly version, host name, current UTC time and the
                    // VNC password read above. The response is not checked, so a failed update
                    // does not stop startup.
                    await botGatewayHostClientServices.Services.BotManagementService.UpdateGatewayInfoAsync(new BotService.Client.Contracts.Bot.UpdateBotRequestDTO
                    {
                        BotId = ConnectionService.BotId,
                        ClientVersion = typeof(App).Assembly.GetName().Version.ToString(),
                        MachineName = Dns.GetHostName(),
                        LastConnected = DateTime.UtcNow,
                        VncPassword = vncPassword
                    });

                    _logger.LogInformation("Updated Gateway Info");

                    // The recorder gets these settings when the client first connects to it (and on
                    // every reconnect): where to record, how much to keep and where to upload.
                    var uploadConnection = await botGatewayHostClientServices.Services.BotManagementService.GetBotGatewayStorageAccountUploadConnectionStringAsync();
                    // InitializeSettings defaults the quota to "50", so decimal.Parse normally
                    // turns that into 50. A non-numeric stored value would throw here and end in
                    // the restart path.
                    _settings.TryGetConfigurationEntry("gateway", "RecordingStorageQuotaInGB", out var recordingQuota);
                    // Recordings go under the local application data folder. The upload connection
                    // string is set only when the host returned one; otherwise it is null.
                    ScreenRecordingServiceClient.RecorderInformation = new BotGateway.Services.ScreenRecorderService.RecorderInformation
                    {
                        RecordingUploadOption = "Normal",
                        RecordingFileLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AlvaDor", "BotGateway", "Recordings"),
                        RecordingStorageQuota = decimal.Parse(recordingQuota),
                        AzureStorageConnectionstring = uploadConnection.Success ? uploadConnection.Value.UploadOnlyConnectionString : null,
                        EnableScreenRecording = true
                    };

                    var botRelayConnectionResponse = await botGatewayHostClientServices.Services.BotManagementService
                        .GetBotRelayListenerConnectionDTOAsync(ConnectionService.BotId);
                    // A bot without a relay listener cannot finish startup. The exception reaches
                    // the outer catch, which waits 30 seconds and relaunches.
                    if (!botRelayConnectionResponse.Success)
                        throw new Exception("No BotRelay Listener Configured for this bot");

                    // Runs after the host connection exists and before any job is polled. A job
                    // left in the cache by a crash or restart is therefore failed on the host
                    // first.
                    ProcessLocalCache(botGatewayHostClientServices);

                    var botRelayInfo = botRelayConnectionResponse.Value;
                    // The relay namespace, name and key from the host configure the VNC manager.
                    VncManager.Instance.Initialize(botRelayInfo.Namespace, botRelayInfo.RelayName, botRelayInfo.ListenerKey);

                    UpdateProcessingStatus(false);

                    // Pause between polls when idle, in maintenance mode or while a run is already
                    // set: 5000 ms. failCounter counts consecutive failed passes, and any pass
                    // that ends normally resets it.
                    var delayTime = 5000;
                    int failCounter = 0;

                    // Start Main Work loop
                    await Task.Run(async () =>
                    {
                        // Runs until CheckRebootRequested returns true, or until a fifth
                        // consecutive failure throws into the restart path. A true result ends the
                        // task normally, so startup finishes without a relaunch.
                        while (true)
                        {
                            try
                            {
                                // In the event that a windows update is being forced by a user or IT, send a reboot signal
                                if (CheckRebootRequested()) return;

                                // If the asset update fails, the local asset cache is reset and a
                                // message box is shown with a 30000 argument. The pass then
                                // restarts without polling for a job and without changing
                                // failCounter.
                                if (_isBotNewAssetMode && !UpdateCommanderAssetsIfNeeded())
                                {
                                    AssetManager.ResetLocalCache();
                                    System.Windows.Forms.AutoClosingMessageBox.Show("Assets have failed to update, please correct the configured assets. Bot will try to download again in 30 seconds.", "Asset Update Failure", 30000);
                                    continue;
                                }

                                // The tray icon is refreshed on every idle pass. The connected
                                // icon needs both the responder connection and the host
                                // connection.
                                if (ConnectionService.IsResponderConnected && ConnectionService.BotGatewayHostClientServices.IsConnectedToHost)
                                {
                                    UpdateConnectionStatus(true);
                                }
                                else
                                {
                                    UpdateConnectionStatus(false);
                                }

                                // skips the poll for jobs when the bot is in maintenance mode or already running a job
                                if (ConnectionService.BotManagementService.IsMaintenanceModeOn || gatewayoperationService.CurrentJobRun != null)
                                {
                                    await Task.Delay(delayTime);
                                    failCounter = 0;
                                    continue;
                                }

                                // A failed response counts as "no job", not as an error: the loop
                                // waits 5 seconds and resets failCounter.
                                var jobResponse = botGatewayHostClientServices.Services.RpaJobManagementService.GetNextRpaJob(ConnectionService.BotId);
                                if (!jobResponse.Success)
                                {
                                    _logger.LogInformation("No Job Available");
                                    await Task.Delay(delayTime);
                                    failCounter = 0;
                                    continue;
                                }

                                // SetCachedJob right away in the event of action taking quite some time.
                                SetCachedJob(jobResponse.Value.JobId, jobResponse.Value.RunId);
                                _logger.LogInformation("Job Received, JobID Is: {0}, RunNumber is: {1}", jobResponse.Value.JobId.ToString(), jobResponse.Value.RunNumber.ToString());

                                UpdateProcessingStatus(true);
                                // The recording is named after the run id. It is stopped, with a
                                // success or failure flag, once the run leaves the monitor loop
                                // below.
                                ScreenRecordingServiceClient.Instance.StartRecording(jobResponse.Value.RunId.ToString());
                                _logger.LogInformation("Recording Started");

                                // The run, its start time and its run id go on shared services.
                                // The cancel check below compares against CurrentJobRun, and all
                                // three are cleared when the job ends.
                                gatewayoperationService.SetCurrentJobRun(jobResponse.Value);
                                gatewayoperationService.SetCurrentJobRunStartTime(DateTime.Now);
                                ConnectionService.BotManagementService.CurrentRunId = jobResponse.Value.RunId;

                                var automationId = jobResponse.Value.AutomationId.ToString();

                                _logger.LogInformation("Calling Commander to Start Automation");
                                // Check to see if Commander is in a ready state (No progress window)
                                bool isCommanderReady = Utility.WaitForCommanderReady(_commanderPath, automationId);

                                // When the executable is not ready, the job is not started and the
                                // monitor loop fails it on its first pass.
                                if (isCommanderReady)
                                {
                                    var argString = $"/command=KLExecute /automationKey={automationId}";
                                    // The executable is started on its own task so this loop can
                                    // go straight on to monitoring. That task is not awaited; its
                                    // outcome is seen only through CurrentJobRun and the ping
                                    // time.
                                    Task.Run(() =>
                                    {
                                        Utility.StartProcess(_commanderPath, argString, true);
                                    });
                                }

                                _logger.LogInformation("IsCommanderReady?: " + isCommanderReady);
                                // Ping runs before monitoring starts. The keep-alive check below
                                // fails the run once LastPing is more than 120 seconds old.
                                gatewayoperationService.Ping();

                                _logger.LogInformation("Entering loop to check terminal conditions");
                                bool? isProcessingCompleted = null;
                                var resultMessage = "";
                                // Each pass checks the terminal conditions in order. The first one
                                // that applies sets isProcessingCompleted, and its continue ends
                                // the loop. If none applies, the pass waits one second and checks
                                // again.
                                while (!isProcessingCompleted.HasValue)
                                {
                                    try
                                    {
                                        if (!isCommanderReady)
                                        {
                                            isProcessingCompleted = false;
                                            resultMessage = "Commander was not able to run automation";
                                            continue;
                                        }

                                        // True here means processing finished. The run's own
                                        // IsSuccess, read after the loop, tells success from
                                        // failure.
                                        if (gatewayoperationService.CurrentJobRun.IsProcessingCompleted)
                                        {
                                            isProcessingCompleted = true;
                                            resultMessage = "Job was successfully processed";
                                            continue;
                                        }

                                        // DateTime.MinValue marks a run with no timeout set, so
                                        // only a real timeout can fire. Example: with a timeout of
                                        // 10:30, the run fails on the first pass after 10:30.
                                        if (DateTime.Now > gatewayoperationService.CurrentJobRun.CommanderTimeoutTime && DateTime.MinValue != gatewayoperationService.CurrentJobRun.CommanderTimeoutTime)
                                        {
                                            isProcessingCompleted = false;
                                            resultMessage = "Commander hasnt ended processing in timeout period";
                                            continue;
                                        }

                                        // Example: with LastPing at 10:00:00, the run fails on the
                                        // first pass after 10:02:00.
                                        if (DateTime.Now > (gatewayoperationService.LastPing + TimeSpan.FromSeconds(120)))
                                        {
                                            isProcessingCompleted = false;
                                            resultMessage = "Commander keep alive ping has died";
                                            continue;
                                        }

                                        // A cancel request for this run sends RequestAbort and
                                        // keeps monitoring until another condition ends the run. A
                                        // request for any other run is dropped. Either way the
                                        // request is cleared, so it is acted on once.
                                        if (ConnectionService.BotManagementService.RequestedRunToCancel != null)
                                        {
                                            if (ConnectionService.BotManagementService.RequestedRunToCancel == gatewayoperationService.CurrentJobRun.RpaJobRun.RunId)
                                            {
                                                //Commander's service will call back and fail the job, so we don't want to do that here
                                                Utility.StartProcess(_commanderPath, "/command=RequestAbort", true);

                                                ConnectionService.BotManagementService.RequestedRunToCancel = null;
                                                continue;
                                            }
                                            else
                                            {
                                                ConnectionService.BotManagementService.RequestedRunToCancel = null;
                                            }
                                        }

                                        // A reboot requested mid-job fails the run here. The
                                        // reboot itself happens on the next outer pass, through
                                        // CheckRebootRequested.
                                        if (ConnectionService.BotManagementService.IsRebootRequested)
                                        {
                                            isProcessingCompleted = false;
                                            resultMessage = "Reboot request from User";
                                            continue;
                                        }

                                        await Task.Delay(1000);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any exception inside a monitor pass fails the run
                                        // instead of retrying the pass.
                                        _logger.LogError("Unknown Internal Error: " + ex.ToString());

                                        isProcessingCompleted = false;
                                        resultMessage = "Internal Error 534";
                                    }
                                }

                                // For a failed run, the result message is logged to the run as an
                                // error and OnActionEnd reports the failure. Completed runs skip
                                // this step.
                                if (!isProcessingCompleted.Value)
                                {
                                    gatewayoperationService.AddToLogWithLevel(resultMessage, RpaJobRunLogLevel.Error);
                                    gatewayoperationService.OnActionEnd(false, new ActionResultOptions());
                                }

                                // The job has ended either way, so the crash-recovery record is
                                // cleared before the shared state is reset.
                                ClearCachedJob();

                                _logger.LogInformation(resultMessage);

                                // IsSuccess is read before CurrentJobRun is cleared, because
                                // StopRecording below needs it.
                                var isSuccess = gatewayoperationService.CurrentJobRun.IsSuccess;

                                gatewayoperationService.CurrentJobRun = null;
                                ConnectionService.BotManagementService.RequestedRunToCancel = null;
                                ConnectionService.BotManagementService.CurrentRunId = null;
                                UpdateProcessingStatus(false);

                                // The operations service can ask for a reboot at the end of a run.
                                // Setting the flag here makes the next pass reboot before polling
                                // again.
                                if (gatewayoperationService.OnEndRebootRequested)
                                {
                                    ConnectionService.BotManagementService.IsRebootRequested = true;
                                }

                                // A completed run stops the recording with its own success flag. A
                                // failed run stops it with the second flag set and also requests a
                                // reboot, so every failure meets CheckRebootRequested on the next
                                // pass.
                                if (isProcessingCompleted.Value)
                                {
                                    ScreenRecordingServiceClient.Instance.StopRecording(isSuccess, false);
                                }
                                else
                                {
                                    ScreenRecordingServiceClient.Instance.StopRecording(false, true);
                                    ConnectionService.BotManagementService.IsRebootRequested = true;
                                }

                                _logger.LogInformation("Recording Stopped");
                                failCounter = 0;
                                isProcessingCompleted = null;
                            }
                            catch (Exception ex)
                            {
                                // Counts consecutive failed passes. Passes 1 to 4 are retried; the
                                // fifth throws out of both tasks into the restart path of
                                // App_OnStartup.
                                failCounter++;
                                _logger.LogError("Error " + failCounter + " in polling loop: " + ex.ToString());

                                if (failCounter > 4)
                                {
                                    throw new Exception("Error in Circuit Breaker, try to restart Gateway");
                                }

                                // If a run was set, it is failed, its recording stopped and a
                                // reboot requested. The finally clears the run state even if those
                                // calls throw. The continue skips the two-minute pause, so the
                                // reboot check runs at once.
                                try
                                {
                                    // In the event that a job is running, but would be able to restart bot, need to request bot restart now.
                                    if (gatewayoperationService.CurrentJobRun != null)
                                    {
                                        ConnectionService.BotManagementService.IsRebootRequested = true;
                                        try
                                        {
                                            gatewayoperationService.AddToLogWithLevel("Unknown failure while running task", RpaJobRunLogLevel.Error);
                                            // A job the host did not take as finished stays cached for the next start.
                                            if (gatewayoperationService.OnActionEnd(false, new ActionResultOptions()))
                                                ClearCachedJob();
                                            ScreenRecordingServiceClient.Instance.StopRecording(false, true);
                                        }
                                        finally
                                        {
                                            gatewayoperationService.CurrentJobRun = null;
                                            ConnectionService.BotManagementService.RequestedRunToCancel = null;
                                            ConnectionService.BotManagementService.CurrentRunId = null;
                                            UpdateProcessingStatus(false);
                                        }
                                        continue;
                                    }
                                }
                                catch (Exception innerEx)
                                {
                                    _logger.LogError("Error requesting local restart: " + innerEx.ToString());
                                }

                                // With no run set, the loop waits two minutes before the next
                                // pass.
                                _logger.LogError("Pausing two minutes before polling again");
                                await Task.Delay(TimeSpan.FromMinutes(2));
                            }
                        }
                    });
                });
            }
            catch (Exception ex)
            {
                // Reached on a setup failure, a fifth consecutive loop failure, or an exception
                // escaping the loops.
                _logger.LogError("Critical Error, attempting to reboot botGateway");
                _logger.LogError(ex.ToString());

                UpdateConnectionStatus(false);

                // Restarts the ClickOnce app closing and reopening it.
                await Task.Delay(TimeSpan.FromSeconds(30));
                // A new process of this assembly starts before this one shuts down. The new
                // instance sees this one still running, waits 6 seconds in its constructor, and
                // stays only if this one has exited by then.
                Process.Start(Application.ResourceAssembly.Location);
                Shutdown(0);
            }
        }

        /// <summary>
        /// Runs on normal exit and after Shutdown(0). The recorder is stopped first, then the host
        /// connections are closed, then the log is released after a 500 ms pause.
        /// </summary>
        private void App_Exit(object sender, ExitEventArgs e)
        {
            ShutDownRecorder();

            ConnectionService.Shutdown();

            try
            {
                _logger.LogInformation("Completed Shutdown, Releasing Log");

                Thread.Sleep(500);
                //this statement is throwing an unexpected exception
                LogHelper.ReleaseLog();
            }
            catch
            {
                //silence the exception if there is one so that the app can close out
            }

            // The tray icon is hidden last so it does not stay in the notification area after
            // exit.
            if (_tb != null) _tb.Visibility = Visibility.Hidden;
        }

        public static bool TrayAppIsRunning()
        {
            //its a count greater than 1 because it will have itself listed as a process
            return Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1;
        }

        /// <summary>
        /// The processing status is set on the calling thread at once, while the icon change is
        /// only queued on the UI dispatcher, so any thread can call this. Processing shows
        /// running.ico and idle shows waiting.ico.
        /// </summary>
        public static void UpdateProcessingStatus(bool isProcessing)
        {
            ConnectionService.BotManagementService.ProcessingStatus = isProcessing ? BotProcessingStatus.Processing : BotProcessingStatus.Ready;

            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                if (isProcessing)
                {
                    var iconStream = Application.GetResourceStream(new Uri("pack://application:,,,/Icons/running.ico")).Stream;
                    _tb.Icon = new System.Drawing.Icon(iconStream);
                }
                else
                {
                    var iconStream = Application.GetResourceStream(new Uri("pack://application:,,,/Icons/waiting.ico")).Stream;
                    _tb.Icon = new System.Drawing.Icon(iconStream);
                }
            }));
        }

        /// <summary>
        /// Connected shows the same waiting.ico as an idle processing state, and disconnected shows
        /// logout.ico. Like UpdateProcessingStatus, it only queues the icon change.
        /// </summary>
        public static void UpdateConnectionStatus(bool isConnected)
        {
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                if (isConnected)
                {
                    var iconStream = Application.GetResourceStream(new Uri("pack://application:,,,/Icons/waiting.ico")).Stream;
                    _tb.Icon = new System.Drawing.Icon(iconStream);
                }
                else
                {
                    var iconStream = Application.GetResourceStream(new Uri("pack://application:,,,/Icons/logout.ico")).Stream;
                    _tb.Icon = new System.Drawing.Icon(iconStream);
                }
            }));
        }

        private void About_OnClick(object sender, RoutedEventArgs e)
        {
            // Shows the assembly version in a balloon tip from the tray icon.
            _tb.ShowBalloonTip("AlvaDor Bot Gateway", GetVersionDescriptionText(), BalloonIcon.Info);
        }

        private string GetVersionDescriptionText()
        {
            return $"Version {typeof(App).Assembly.GetName().Version.ToString()}";
        }

        private void Restart_OnClick(object sender, RoutedEventArgs e)
        {
            // Restart is refused while a job run is set, so the tray menu cannot end the process
            // mid-job.
            if (GatewayOperationsServiceHost.GatewayOperationsService != null && GatewayOperationsServiceHost.GatewayOperationsService.CurrentJobRun != null)
            {
                _tb.ShowBalloonTip("Can't Close While Running Job", "Please Wait...", BalloonIcon.Info);
            }
            else
            {
                // Restarts the ClickOnce app closing and reopening it.
                Process.Start(Application.ResourceAssembly.Location);
                Shutdown(0);
            }
        }

        private void Quit_OnClick(object sender, RoutedEventArgs e)
        {
            // Same guard as Restart_OnClick. Otherwise the app shuts down with exit code 0, which
            // runs App_Exit.
            if (GatewayOperationsServiceHost.GatewayOperationsService != null && GatewayOperationsServiceHost.GatewayOperationsService.CurrentJobRun != null)
            {
                _tb.ShowBalloonTip("Can't Close While Running Job", "Please Wait...", BalloonIcon.Info);
                return;
            }
            Shutdown(0);
        }

        #region Global Functions
        /// <summary>
        /// Queues the action on the UI dispatcher and returns without waiting for it to run.
        /// </summary>
        public void RunAction(Action act)
        {
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, act);
        }

        /// <summary>
        /// Called at the top of each loop pass. The request flag is cleared in every branch that
        /// sees it, so one request prompts only once. Returns true only when RequestRebootBot
        /// reports a reboot; exceptions are logged and give false.
        /// </summary>
        public bool CheckRebootRequested()
        {
            try
            {
                if (ConnectionService.BotManagementService.IsRebootRequested)
                {
                    _settings.TryGetConfigurationEntry("gateway", "PreventReboot", out var preventReboot);
                    // bool.TryParse ignores case, so "True" or "true" blocks the reboot.
                    // InitializeSettings stores "False" by default, and a value that does not
                    // parse also lets the reboot go ahead.
                    if (bool.TryParse(preventReboot, out bool testMode))
                    {
                        if (testMode)
                        {
                            _logger.LogInformation("Skipping Reboot due to PreventReboot setting");
                            ConnectionService.BotManagementService.IsRebootRequested = false;
                            return false;
                        }
                    }

                    var result = RequestRebootBot();
                    ConnectionService.BotManagementService.IsRebootRequested = false;
                    return result;
                }

                return false;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex.ToString());
                return false;
            }
        }

        public bool RequestRebootBot()
        {
            // Shows a Yes/No prompt while a background task waits 10 seconds and reboots if no
            // answer has arrived by then. Returns true when either path started a reboot, and
            // false when the user chose No before the timer fired.
            var res = true;

            var isAutomaticRebooting = false;
            var hasUserResponse = false;

            // Create a new thread that handles 10 seconds within
            Task checkReboot = new Task(() =>
            {
                // Sleep for 10 seconds
                Thread.Sleep(10000);

                // Check to see if the user responded to the dialog
                if (!hasUserResponse)
                {
                    isAutomaticRebooting = true;
                    RebootBot();
                }
            });

            // The timer task starts before the dialog, because MessageBox.Show blocks this thread
            // until the user answers.
            checkReboot.Start();

            // dialog to display reboot confirmation
            var result = MessageBox.Show("A reboot has been requested for this bot. If there is no response, this bot will reboot in 10 seconds. Do you want to reboot?",
                        "AlvaDor RPA Gateway", MessageBoxButton.YesNo, MessageBoxImage.Warning,
                        MessageBoxResult.Yes, MessageBoxOptions.DefaultDesktopOnly);
            // Once the dialog returns, the timer task no longer reboots if it has not yet fired.
            hasUserResponse = true;

            // Check to see if the bot was automatically rebooting
            if (isAutomaticRebooting)
            {
                // The timer already started the reboot, so the dialog answer is ignored.
                return true;
            }

            if (result == MessageBoxResult.Yes)
            {
                RebootBot();
            }
            else if (result == MessageBoxResult.No)
            {
                res = false;
            }

            return res;
        }

        public void RebootBot()
        {
            // The recorder is shut down before the OS restart is requested.
            ShutDownRecorder();

            try
            {
                _logger.LogInformation("Restarting Bot");

                // Reboots the OS
                Process p = new Process();
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                psi.FileName = "cmd.exe";
                // shutdown -r restarts Windows, -t 1 sets a one-second delay and -f forces running
                // applications to close. cmd /C runs that command and exits.
                psi.Arguments = "/C shutdown -r -t 1 -f";
                p.StartInfo = psi;
                p.Start();

                _logger.LogInformation("Bot is restarted");
            }
            catch (Exception ex)
            {
                _logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Static so App_Exit and RebootBot share it. The recorder client is asked to shut down
        /// only when a recorder process exists, and is then uninitialized. After a 1.5 second
        /// pause, any recorder process still present is killed.
        /// </summary>
        public static void ShutDownRecorder()
        {
            try
            {
                LogFactory.Current.TraceVerbose("Shutting Down Recorder");
                if (Process.GetProcessesByName("BotGateway.ScreenRecorder").FirstOrDefault() != null)
                {
                    // First, try to shutdown the client. If the service is not running or has disappeared, 
                    // then the call will fail, and we will do our best to kill the service.
                    ScreenRecordingServiceClient.Instance.Shutdown();
                    LogFactory.Current.TraceVerbose("Recorder Shutdown");
                }

                ScreenRecordingServiceClient.UnInit();
                // sleep a moment to give the recorder time to process the shutdown
                Thread.Sleep(1500);

                // If no recorder process is left, the null from FirstOrDefault makes Kill throw.
                // That exception, like any other here, is dropped by the empty catch.
                Process.GetProcessesByName("BotGateway.ScreenRecorder").FirstOrDefault().Kill();
            }
            catch { /* no op */ }
        }

        /// <summary>
        /// Writes defaults only for missing entries, so existing values stay. PreventReboot becomes
        /// "False", RecordingStorageQuotaInGB becomes "50", and a missing LocalJobCache gets the
        /// empty record (JobId 0, RunId Guid.Empty).
        /// </summary>
        private void InitializeSettings()
        {
            string entry;
            if (!_settings.TryGetConfigurationEntry("gateway", "PreventReboot", out entry))
            {
                _settings.TrySaveConfigurationEntry("gateway", "PreventReboot", false.ToString());
            }

            if (!_settings.TryGetConfigurationEntry("gateway", "RecordingStorageQuotaInGB", out entry))
            {
                _settings.TrySaveConfigurationEntry("gateway", "RecordingStorageQuotaInGB", 50.ToString());
            }

            if (!_settings.TryGetConfigurationEntry("gateway", "LocalJobCache", out entry))
            {
                ClearCachedJob();
            }
        }

        // Jobs get killed on installs/restarts... to catch long running jobs will need to reallign the job with a status regarding it being processed.
        private void ProcessLocalCache(BotGatewayHostClientServices botGatewayHostClientServices)
        {
            // A missing entry is treated as the empty record. Only a record with both a nonzero
            // JobId and a non-empty RunId counts as an unfinished job.
            if (!_settings.TryGetConfigurationEntry<CachedJob>("gateway",
                "LocalJobCache", out var cachedJob))
            {
                cachedJob = new CachedJob
                {
                    JobId = 0,
                    RunId = Guid.Empty
                };
            }

            if (cachedJob.JobId != 0 && cachedJob.RunId != Guid.Empty)
            {
                _logger.LogInformation("Finalizing cached job, jobId: " + cachedJob.JobId + ", runId: " + cachedJob.RunId);
                // The run gets an error log entry and the job is finished as a failure. The last
                // log argument evaluates to 864000 (86,400,000 divided by 100). Errors are logged
                // and the cache is cleared anyway, so the attempt is not repeated at the next
                // start.
                try
                {
                    // Log
                    botGatewayHostClientServices.Services.RpaJobManagementService.CreateRpaJobRunLog(
                        cachedJob.RunId,
                        "Unknown failure while running task",
                        RpaJobRunLogLevel.Error,
                        (int)(TimeSpan.FromHours(24).TotalMilliseconds / 100));

                    // Finish job
                    botGatewayHostClientServices.Services.RpaJobManagementService.FinishRpaJob(cachedJob.JobId, RpaJobStatus.Failure);
                }
                catch (Exception ex)
                {
                    _logger.LogError("Failed to finalize cachedJob: " + ex.ToString());
                }

                ClearCachedJob(); // Clear out cache
            }
        }

        // Uses the InstallData property to determine if this instance is a 20.4 bot.
        private void CheckLegacyPackageMode()
        {
            try
            {
                // Takes the text between the first opening LegacyPackageMode tag and the next
                // closing one, then trims and lowercases it. Example: " False " becomes "false",
                // which turns new asset mode on; "true" leaves it off. A missing tag throws on the
                // [1] index, and the catch logs it while the flag stays false.
                _isBotNewAssetMode = File.ReadAllText(_commanderInstallDataPath).Split(new string[] { "<LegacyPackageMode>" }, StringSplitOptions.None)[1].Split(new string[] { "</LegacyPackageMode>" }, StringSplitOptions.None)[0].Trim().ToLower() == "false";
                _logger.LogInformation($"Bot Installed in New Asset Mode: {_isBotNewAssetMode}");
            }
            catch (Exception ex)
            {
                _logger.LogError("Failed Check for Legacy Package Mode: " + ex.ToString());
            }
        }

        // Called when the bot is between jobs
        private bool UpdateCommanderAssetsIfNeeded()
        {
            // The async asset calls are waited on synchronously. GetAwaiter().GetResult() rethrows
            // the original exception, not an AggregateException, and the loop's catch handles it.
            IsAssetsChangedResponse response = AssetManager.IsAssetsChanged().GetAwaiter().GetResult();

            if (!response.Success)
            {
                _logger.LogError("Failed to get asset configuration: " + response.ResponseMessage);
                return false;
            }
            else if (response.Success && response.IsAssetsChanged)
            {
                // Assets are downloaded only when the check reports a change. A failed download
                // returns false, so the loop resets the asset cache and tries again.
                DownloadAssetsResponse response1 = AssetManager.UpdateAssets(response).GetAwaiter().GetResult();

                if (!response1.Success)
                {
                    _logger.LogError("Failed to update assets: " + response1.ResponseMessage);
                    return false;
                }
            }

            // The update is mostly done when there is a change, but if the bot is turted on after the assets were updated on the server, trigger an update on 20.4 local.
            if (response.IsAssetsChanged || _isFirstAssetCheck)
            {
                // Show updating icon while updating
                var iconStream = Application.GetResourceStream(new Uri("pack://application:,,,/Icons/download.ico")).Stream;
                // download.ico is shown while the executable registers assets, and waiting.ico
                // once it returns.
                _tb.Icon = new System.Drawing.Icon(iconStream);

                _logger.LogInformation(_isFirstAssetCheck ? "First asset check after launch, telling Commander to register assets" : "Assets were changed, calling to Commander to register latest assets");

                var success = Utility.UpdateCommanderAssets(_commanderPath);
                _logger.LogInformation($"Was update successful: {success}");

                // Show as waiting on job..
                iconStream = Application.GetResourceStream(new Uri("pack://application:,,,/Icons/waiting.ico")).Stream;
                _tb.Icon = new System.Drawing.Icon(iconStream);

                // If succeeded the first try of launching the app, we still want to ensure we commander has updated at least once, after every restart
                if (success)
                {
                    // Example: the first pass after launch registers assets even with no server
                    // change. If that fails, the flag stays true and the next pass tries again.
                    // Once it succeeds, later unchanged passes return true without running the
                    // executable.
                    _isFirstAssetCheck = false;
                }

                return success;
            }

            return true;
        }

        /// <summary>
        /// Saved before the job starts, so a crash or restart mid-job leaves the record for
        /// ProcessLocalCache to fail on the next launch.
        /// </summary>
        private void SetCachedJob(int jobId, Guid runId)
        {
            var cachedJob = new CachedJob
            {
                JobId = jobId,
                RunId = runId
            };
            _settings.TrySaveConfigurationEntry("gateway", "LocalJobCache", cachedJob);
        }

        /// <summary>
        /// JobId 0 with Guid.Empty is the "no job" record that ProcessLocalCache ignores.
        /// </summary>
        private void ClearCachedJob()
        {
            var cachedJob = new CachedJob
            {
                JobId = 0,
                RunId = Guid.Empty
            };
            _settings.TrySaveConfigurationEntry("gateway", "LocalJobCache", cachedJob);
        }
        #endregion
    }
}
