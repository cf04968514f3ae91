/*
 * Runs a compiled action script on its own thread, watches it from a second thread, and routes its
 * messages, log and end state to an ActionEngineForm. Each Execute* entry point builds a fresh
 * ActionContext, stores the execution parameters, and passes a start-method name and argument
 * array to Execute, which validates, compiles, bumps a usage counter and opens the form. When the
 * form raises its start request, StartRequested launches an STA thread that invokes that method by
 * reflection, plus a monitor thread that polls for timeout, a stored exception or an abort flag.
 * Either thread finishes through ExecuteEnd. Log entries collect in _log until FlushLog hands them
 * to the form.
 */
using RenneVo.Scripting.Actions;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using ActiproSoftware.SyntaxEditor;
using RenneVo.Imaging;
using RenneVo.Scripting.Connectors;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using RenneVo.Core.Scripting.Actions;

namespace RenneVo.Core
{
    public class ActionEngine
    {
        /// <summary>
        /// Event data for one block-editor step; DebuggingStepForBlockEditor fills Log and may
        /// force KeepWaiting to false.
        /// </summary>
        public class BlockChangeEventArgs : EventArgs
        {
            public string BlockId { get; set; }
            public Dictionary<string, Dictionary<string, string>> VariableData { get; set; }
            public List<LogEntry> Log { get; set; }
            public bool KeepWaiting { get; set; }
        }
        /// <summary>
        /// Static, so a subscriber receives the log of every engine's run; raised from
        /// ActionEngineFormClosed with the form's collected entries.
        /// </summary>
        public static event ActionLogReadyHandler OnActionLogReady;

        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, int dwExtraInfo);
        [DllImport("user32.dll")]
        internal static extern short GetKeyState(int keyCode);

        private Thread _thread;
        private Thread _monitor;
        private ActionContext _context;
        /// <summary>
        /// Handoff between threads: the action thread stores its failure here and the monitor,
        /// polling every 250 ms, aborts and ends the run with its message.
        /// </summary>
        private Exception _exceptionDetected;
        private ActionEngineForm _actionEngineForm;
        private readonly Stopwatch _conditionStopwatch = new Stopwatch();
        private readonly Stopwatch _totalExecutionStopwatch = new Stopwatch();
        private readonly List<LogEntry> _log = new List<LogEntry>();
        private Action _currentAction;
        private CloudContext _cloudContext;
        private KLContext _klContext;
        private KLButtonContext _klButtonContext;
        private bool _isPaused;
        private bool _requiresUnhide;
        /// <summary>
        /// User's caps lock state captured in StartRequested; null until then, which makes
        /// RestoreLockKeyState do nothing.
        /// </summary>
        private bool? _caps;
        /// <summary>
        /// Set by ExecuteEnd; the cloud, KL and test entry points pass it on after Execute returns,
        /// so they see whatever value it holds at that moment.
        /// </summary>
        public bool _executionSuccess;
        private ParkingRequestor _parkingRequestor;

        public event EventHandler OnActionEnd;

        public ActionEngine(Action action)
        {
            CurrentAction = action;
        }

        public TimeSpan ConditionTime { get { return ConditionStopwatch.Elapsed; } }
        public TimeSpan ExecutionTime { get { return ExecutionStopwatch.Elapsed; } }
        /// <summary>
        /// Stopping the total stopwatch also freezes the timeout check, because IsActionTimeout
        /// compares this stopwatch's elapsed time against the limit.
        /// </summary>
        internal void ActionTimePause() { _totalExecutionStopwatch.Stop(); }
        internal void ActionTimeResume() { _totalExecutionStopwatch.Start(); }
        private Stopwatch ConditionStopwatch { get { return _conditionStopwatch; } }
        public Stopwatch ExecutionStopwatch { get { return _totalExecutionStopwatch; } }
        public Action CurrentAction { get { return _currentAction; } set { _currentAction = value; } }

        public void ExecuteByUser(Action action, ExecutionParameters executionParameters)
        {
            _executionParameters = executionParameters;
            _context = new ActionContext(executionParameters.AppspaceCache, this);
            Execute(action, "StartByUser", new object[] { _context });
        }

        public void ExecuteByCommandLine(Action action, ExecutionParameters executionParameters, string[] commandLineParameters)
        {
            _executionParameters = executionParameters;
            _context = new ActionContext(executionParameters.AppspaceCache, this);
            Execute(action, "StartByCommandLine", new object[] { _context, commandLineParameters });
        }

        internal CloudContext CloudContext { get { return _cloudContext; } set { _cloudContext = value; } }

        public void ExecuteByCloud(Action action, ExecutionParameters executionParameters)
        {
            _executionParameters = executionParameters;
            _context = new ActionContext(executionParameters.AppspaceCache, this);
            // The cloud context is built from the action and the new context before the run
            // starts, and is handed to the start method as its second argument.
            CloudContext = CloudContext.GetCloudProductionContext(action, _context);
            Execute(action, "StartByCloud", new object[] { _context, _cloudContext });
            _cloudContext.OnActionEnd(_executionSuccess);
        }

        internal KLContext KLContext { get { return _klContext; } set { _klContext = value; } }

        public void ExecuteByAlvaDor(Action action, ExecutionParameters executionParameters)
        {
            _executionParameters = executionParameters;
            _context = new ActionContext(executionParameters.AppspaceCache, this);
            // Same pattern as the cloud path: the consumer-service context is created first,
            // passed to the start method, then told the success flag after Execute returns.
            KLContext = KLContext.GetKLConsumerService(action, _context);
            Execute(action, "StartByAlvaDor", new object[] { _context, _klContext });
            _klContext.OnActionEnd(_executionSuccess);
        }

        internal KLButtonContext KLButtonContext { get { return _klButtonContext; } set { _klButtonContext = value; } }

        public void ExecuteByAlvaDorButton(Action action, ExecutionParameters executionParameters, string rawPayload)
        {
            _executionParameters = executionParameters;
            _context = new ActionContext(executionParameters.AppspaceCache, this);
            // The button context is parsed from the raw payload string before the run starts.
            KLButtonContext = KLButtonContext.GetKLButtonContext(rawPayload);
            Execute(action, "StartByAlvaDorButton", new object[] { _context, _klButtonContext });
        }

        public void ExecuteByFileDrop(Action action, ExecutionParameters executionParameters, string[] filePaths, string requestID)
        {
            _executionParameters = executionParameters;
            _context = new ActionContext(executionParameters.AppspaceCache, this);
            Execute(action, "StartByFile", new object[] { _context, filePaths, requestID });
        }


        public void ExecuteByTest(Action action, ExecutionParameters executionParameters, string optionalBlockTestData = null)
        {
            _executionParameters = executionParameters;
            _context = new ActionContext(executionParameters.AppspaceCache, this);
            ActionTestSimulator testSimulator = new ActionTestSimulator(_context, action, this, optionalBlockTestData);
            // Copies seven stored values, looked up under CurrentAction.Key with an empty-string
            // default, into the context's parameters; any exception while reading or setting them
            // is swallowed so the test run still starts.
            try
            {
                _context.SetParameterValue("__AlvaDorAPIKey", RenneVo.Core.Scripting.Actions.ActionParameterStorage.Current.GetValue(CurrentAction.Key, "__AlvaDorAPIKey", ""));
                _context.SetParameterValue("__SecureUserValue1", RenneVo.Core.Scripting.Actions.ActionParameterStorage.Current.GetValue(CurrentAction.Key, "__SecureUserValue1", ""));
                _context.SetParameterValue("__SecureUserValue2", RenneVo.Core.Scripting.Actions.ActionParameterStorage.Current.GetValue(CurrentAction.Key, "__SecureUserValue2", ""));
                _context.SetParameterValue("__SecureUserValue3", RenneVo.Core.Scripting.Actions.ActionParameterStorage.Current.GetValue(CurrentAction.Key, "__SecureUserValue3", ""));
                _context.SetParameterValue("__SecureUserValue4", RenneVo.Core.Scripting.Actions.ActionParameterStorage.Current.GetValue(CurrentAction.Key, "__SecureUserValue4", ""));
                _context.SetParameterValue("__SecureUserValue5", RenneVo.Core.Scripting.Actions.ActionParameterStorage.Current.GetValue(CurrentAction.Key, "__SecureUserValue5", ""));
                _context.SetParameterValue("__SecureUserValue6", RenneVo.Core.Scripting.Actions.ActionParameterStorage.Current.GetValue(CurrentAction.Key, "__SecureUserValue6", ""));

            }
            catch(Exception)
            {

            }
            Execute(action, "StartByTest", new object[] { _context, testSimulator });
            // The simulator is closed with the success flag as it stands when Execute returns.
            testSimulator.Close(_executionSuccess);
        }

        public void ExecuteByButtonOnRegWinFound(Action action, ExecutionParameters executionParameters, RegWin regWin)
        {
            _executionParameters = executionParameters;
            _context = new ActionContext(executionParameters.AppspaceCache, this);
            // Looks up the live window info by the appspace URL and window ID; Scan runs before
            // Execute so the start method receives already-scanned state.
            RegWinInfo regWinInfo = _context.GetAppspace(regWin.BoundToAppspace.URL).GetRegWin(regWin.ID);
            regWinInfo.Scan();
            Execute(action, "StartByButtonOnRegWinFound", new object[] { _context, regWinInfo });
        }

        public void ExecuteByRegWin(Action action, ExecutionParameters executionParameters, RegWin regWin)
        {
            _executionParameters = executionParameters;
            _context = new ActionContext(executionParameters.AppspaceCache, this);
            RegWinInfo regWinInfo = _context.GetAppspace(regWin.BoundToAppspace.URL).GetRegWin(regWin.ID);
            regWinInfo.Scan();
            Execute(action, "StartByRegWin", new object[] { _context, regWinInfo });
        }

        public void ExecuteByButtonOnMappingFound(Action action, ExecutionParameters executionParameters, Mapping mapping)
        {
            _executionParameters = executionParameters;
            _context = new ActionContext(executionParameters.AppspaceCache, this);
            // The mapping variants resolve the window the mapping is bound to, scan it, and wrap
            // mapping, window and context in a MappingInfo.
            RegWinInfo regWinInfo = _context.GetAppspace(mapping.BoundToAppspace.URL).GetRegWin(mapping.BoundToRegWin.ID);
            regWinInfo.Scan();
            Execute(action, "StartByButtonOnMappingFound", new object[] { _context, new MappingInfo(mapping, regWinInfo, _context) });
        }

        public void ExecuteByMapping(Action action, ExecutionParameters executionParameters, Mapping mapping)
        {
            _executionParameters = executionParameters;
            _context = new ActionContext(executionParameters.AppspaceCache, this);
            RegWinInfo regWinInfo = _context.GetAppspace(mapping.BoundToAppspace.URL).GetRegWin(mapping.BoundToRegWin.ID);
            regWinInfo.Scan();
            Execute(action, "StartByMapping", new object[] { _context, new MappingInfo(mapping, regWinInfo, _context) });
        }

        public void ExecuteBySnaggle(Action action, ExecutionParameters executionParameters, SnaggleOperation op)
        {
            _executionParameters = executionParameters;
            _context = new ActionContext(executionParameters.AppspaceCache, this);
            Execute(action, "StartBySnaggle", new object[] { _context, op });
        }

        /// <summary>
        /// Read-increment-write on the per-user registry value "Arc"; a stored 4 becomes 5. Execute
        /// calls this once per run, after a successful compile.
        /// </summary>
        public static void ActionCounterBump()
        {
            var c = ActionCounterFetch();
            RxRegistry.CurrentUser.SetValue("Arc", ++c);
        }

        public static int ActionCounterFetch()
        {
            // Returns 0 when the value is absent; the cast expects the stored value to be an int.
            return (int)RxRegistry.CurrentUser.GetValue("Arc", 0);
        }

        public static void ActionCounterReset()
        {
            RxRegistry.CurrentUser.SetValue("Arc", 0);
        }

        private void RuntimeLog(string msg)
        {
            // Each message is prefixed with the milliseconds from the magic-button stopwatch, so
            // the numbered checkpoints "1" to "7" in Execute and LaunchActionEngineForm can be
            // compared to time each startup stage.
            RenneVo.Logging.Logger.Log("ActionEngine", CommanderServiceManager.GetMagicButtonClickStopwatchElapsedMilliseconds() + ", " + msg);
        }

        /// <summary>
        /// Runs another action inline on the calling thread, sharing this engine's _context, and
        /// returns that action's output dictionary; compile failures and runtime errors surface as
        /// exceptions.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> RunChainedAction(string fileUrl, Dictionary<string, Dictionary<string, string>> inputData)
        {
            var hostedAction = AssetManager.Current.GetActionAsset(fileUrl).Action;

            if (!hostedAction.Compile())
                throw new Exception("Compile error 99387JB");

            string startClassName = null;
            // The first compiled type that has a public method named StartByOtherAction is chosen;
            // the interface itself is only checked later by the cast.
            foreach (var each in hostedAction.CompiledAssembly.GetTypes())
            {
                if (each.GetMethod("StartByOtherAction") != null)
                {
                    startClassName = each.FullName;
                    break;
                }
            }

            var runtimeClassInstance = hostedAction.CompiledAssembly.GetType(startClassName);

            if (runtimeClassInstance != null)
            {
                try
                {
                    return (Activator.CreateInstance(runtimeClassInstance) as IStartByOtherAction).StartByOtherAction(_context, inputData);

                }
                catch (Exception ex)
                {
                    var lineNumber = ex is ActionExceptionMessage ? "" : GetLineNumberFromStackTrace(runtimeClassInstance, ex.StackTrace);
                    var msg = string.Format("Error Line " + lineNumber + ": {0}", ex.Message);
                    throw new Exception(string.Format("Failed to run chained action: {0}", msg));
                }
            }
            else
                throw new Exception(string.Format("Requested Action does not implement IStartByOtherAction: {0}", fileUrl));
        }

        /// <summary>
        /// Prepares a run but does not start it: the stored start method and arguments are used by
        /// ExecuteStart only after the form raises OnStartRequested.
        /// </summary>
        private void Execute(Action action, string startMethod, object[] startArgs)
        {
            if (!action.IsValid)
                throw new Exception("Invalid action cannot be executed");
            RuntimeLog("1");
            _executionParameters.CheckValid();
            RuntimeLog("2");
            if (!action.Compile())
                throw new Exception("Compile error 99387");
            RuntimeLog("3");
            ActionCounterBump();
            RuntimeLog("4");
            // Kept in fields because ExecuteStart runs later, on a different thread, and reads
            // them there.
            _startMethod = startMethod;
            _startArgs = startArgs;
            RuntimeLog("5");
            LaunchActionEngineForm();
        }

        private bool _abortRequested;
        private string _startMethod;
        private object[] _startArgs;
        private ExecutionParameters _executionParameters;
        private ScreenCurtain.CurtainOptions _scOptions;

        private void LaunchActionEngineForm()
        {
            _actionEngineForm = new ActionEngineForm();
            // Removing before adding keeps exactly one subscription of this engine's handler,
            // however many times a form is launched.
            ActionEngineForm.OnAbortRequested -= AbortRequested;
            ActionEngineForm.OnAbortRequested += AbortRequested;
            ActionEngineForm.OnStartRequested -= StartRequested;
            ActionEngineForm.OnStartRequested += StartRequested;
            ActionEngineForm.FormClosed += ActionEngineFormClosed;
            RuntimeLog("6");
            // Caption and parameters configure the window; the action thread starts only once the
            // form raises its start request.
            ActionEngineForm.Init(CurrentAction.Runtime.Caption, _executionParameters);
            RuntimeLog("7");
        }

        /// <summary>
        /// Has no effect if already paused. Hides the engine window, stops the execution clock so
        /// paused time does not count toward the timeout, optionally pauses parking and the
        /// curtain, and gives the user back their caps lock state.
        /// </summary>
        public void Pause(bool pauseParking, bool pauseCurtain, Rectangle freeZone)
        {
            if (_isPaused == false)
            {
                _isPaused = true;
                if (IsHidden == false)
                {
                    Hide();
                    // Records whether hiding actually took effect, so Resume re-shows only a
                    // window this call hid.
                    _requiresUnhide = IsHidden;
                }
                ActionTimePause();
                if (pauseParking)
                    ParkingRequestor.Pause();
                if (pauseCurtain)
                    ScreenCurtainPause();
                // The free zone stays set while paused; Resume clears it by passing
                // Rectangle.Empty.
                ParkingManager.SetFreeZone(freeZone);
                RestoreLockKeyState();
            }
        }

        public void Resume()
        {
            // Reverses Pause: clears the free zone, forces caps lock off again, restarts the
            // clock, resumes parking and curtain, and re-shows the window if Pause hid it.
            if (_isPaused)
            {
                _isPaused = false;
                ParkingManager.SetFreeZone(Rectangle.Empty);
                SetDefaultLockKeyState();
                ActionTimeResume();
                ParkingRequestor.Resume();
                ScreenCurtainResume();
                if (_requiresUnhide)
                {
                    _requiresUnhide = false;
                    Unhide();
                }
            }
        }

        private bool IsKeyPressed(Keys k)
        {
            Application.DoEvents();
            // Messages are pumped first so the key state is current; any nonzero state counts as
            // pressed.
            return GetKeyState((int)k) != 0;
        }

        private static void PressCapsLockKey()
        {
            // Sends a key-down and then a key-up event for the same key, each followed by message
            // pumping and a 50 ms sleep, which flips caps lock once in about 100 ms.
            keybd_event(0x14, 0x3a, 0x0001, 0);
            Application.DoEvents();
            Thread.Sleep(50);
            keybd_event(0x14, 0x3a, 0x0003, 0);
            Application.DoEvents();
            Thread.Sleep(50);
        }

        public void CapsLock(bool state)
        {
            // Toggles only when the current lock state differs, so CapsLock(false) with caps lock
            // already off sends no key events.
            if (Control.IsKeyLocked(Keys.CapsLock) != state)
                PressCapsLockKey();
        }

        private void SaveLockKeyState()
        {
            _caps = Control.IsKeyLocked(Keys.CapsLock);
        }

        private void RestoreLockKeyState()
        {
            if (_caps != null)
                CapsLock((bool)_caps);
        }

        private void SetDefaultLockKeyState()
        {
            CapsLock(false);
        }

        public bool IsHidden
        {
            get
            {
                // Reports not hidden before the form exists; Hide, MoveLeft, MoveRight and Unhide
                // likewise do nothing until then.
                if (ActionEngineForm == null)
                    return false;
                return ActionEngineForm.IsHidden;
            }
        }

        public void Hide()
        {
            if (ActionEngineForm == null)
                return;
            ActionEngineForm.HideIt();
        }

        public void MoveLeft()
        {
            if (ActionEngineForm == null)
                return;
            ActionEngineForm.MoveLeft();
        }

        public void MoveRight()
        {
            if (ActionEngineForm == null)
                return;
            ActionEngineForm.MoveRight();
        }

        public void Unhide()
        {
            if (ActionEngineForm == null)
                return;
            ActionEngineForm.UnhideIt();
        }

        public bool IsCurrentActionDebugMode;
        /// <summary>
        /// Set together with the debug flag by SetUpBlockEditor; invoked with a null sender on each
        /// debugging step.
        /// </summary>
        public EventHandler<BlockChangeEventArgs> BlockChangeEventHandler;


        /// <summary>
        /// Runs when the form asks to start. It saves the user's caps lock state before forcing it
        /// off so that Pause and form close can restore it, then starts the action and monitor
        /// threads.
        /// </summary>
        private void StartRequested(object sender, EventArgs e)
        {
            SaveLockKeyState();
            SetDefaultLockKeyState();
            _thread = new Thread(ExecuteStart);
            // STA apartment so the action can show forms and use COM components that require a
            // single-threaded apartment.
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Name = "Action " + CurrentAction.Runtime.Caption;
            _thread.IsBackground = true; //background thread gets terminated when app exits, good for xml rpc AI bot
            _thread.Start();
            _monitor = new Thread(MonitorStart);
            _monitor.Name = "Action monitor";
            _monitor.Start();
        }

        //  These two variables govern the "AbortAction" API
        private static bool _remoteAbort = false;
        /// <summary>
        /// Static, so a call affects whichever engine's monitor polls it first; it is cleared at
        /// the start of every ExecuteStart and when an abort is handled.
        /// </summary>
        public static void RemoteAbort() { _remoteAbort = true; }  //  Call only once per action!

        /// <summary>
        /// Polls every 250 ms while the action thread is alive, checking timeout, then a stored
        /// exception, then an abort flag; the first hit stops the thread, ends the run and leaves
        /// the loop. Rogue forms are closed afterwards, however the thread ended.
        /// </summary>
        private void MonitorStart()
        {
            while (_thread.IsAlive)
            {
                Thread.Sleep(250);
                if (IsActionTimeout)
                {
                    AbortThread();
                    string message = "Action shutdown: " +
                                      CurrentAction.Runtime.MaxTimeToExecute.TotalSeconds +
                                      " seconds exceeded.";
                    // With a 60-second limit the message reads "Action shutdown: 60 seconds
                    // exceeded." and the run is marked failed.
                    ExecuteEnd(message, false);
                    break;
                }

                if (_exceptionDetected != null)
                {
                    AbortThread();
                    var m = _exceptionDetected.Message;
                    ExecuteEnd(m, false);
                    break;
                }

                if (_abortRequested || _remoteAbort)
                {
                    _remoteAbort = false;  //  User has aborted, reset so we don't accidentially abort again on accident
                    // While a cloud prompt is open, the close button shows "Please Wait..." and
                    // the monitor blocks on a fresh signal until the prompt completes or 60
                    // seconds pass, then re-enables Close before aborting.
                    if (CloudContext != null && CloudContext.PromptInProgress)
                    {
                        if (CloudContext.PromptInProgress)
                        {
                            _actionEngineForm.SetCloseLabel(" Please Wait...", false);
                            CloudContext.PromptCompleteSignaler = new AutoResetEvent(false);
                            CloudContext.PromptCompleteSignaler.WaitOne(60000);//if 60 seconds pass then there is a problem and the form should close anyway.
                            _actionEngineForm.SetCloseLabel("Close", true);
                        }
                    }
                    else
                    {
                        _actionEngineForm.SetCloseLabel("Close", true);
                    }
                    AbortThread();
                    // The third argument marks the end as an abort for the form.
                    ExecuteEnd("Action aborted by user", false, true);
                    
                    break;
                }
            }
            CloseRogueForms();
        }

        /// <summary>
        /// Mono's modal loop has no finally: a thread aborted inside a prompt's ShowDialog leaves the forms that the
        /// prompt disabled disabled. So the prompts the run opened are answered Abort instead, as their own abort answers
        /// them, and the action's prompt then ends the run itself (AbortNow). The thread has ended on return, its forms
        /// disposed (ExecuteStart), so that the rogue-form close does not marshal to it.
        /// </summary>
        private void AbortThread()
        {
            // Modal forms that were not open when the run began are taken to be the run's own
            // prompts.
            List<Form> prompts = Application.OpenForms.Cast<Form>().Where(f => f.Modal && !_preserveForms.Contains(f)).ToList();
            if (prompts.Count == 0)
                _thread.Abort();
            else
                prompts[0].Invoke(new MethodInvoker(() => prompts.ForEach(f => f.DialogResult = DialogResult.Abort)));
            // Joining in both branches means the action thread has finished before CloseRogueForms
            // runs.
            _thread.Join();
        }

        /// <summary>
        /// Given to ParkingRequestor at construction; forwards break detection to the form.
        /// </summary>
        private void BreakDetectedHandler(object sender, EventArgs e)
        {
            ActionEngineForm.BreakDetected();
        }

        public virtual TimeSpan MaxTimeToExecute { get { return CurrentAction.Runtime.MaxTimeToExecute; } }

        /// <summary>
        /// Body of the action thread. It creates the parking requestor, snapshots the open forms,
        /// starts the clock, invokes the start method, and reports through ExecuteEnd on success or
        /// through _exceptionDetected or _abortRequested otherwise.
        /// </summary>
        private void ExecuteStart()
        {
            // Parking gets the action's limit in milliseconds; for example, 90 seconds becomes
            // 90000.
            _parkingRequestor = new ParkingRequestor((int)CurrentAction.Runtime.MaxTimeToExecute.TotalMilliseconds,
                                        BreakDetectedHandler);
            // Snapshot taken before the script runs, so any form opened later is treated as
            // belonging to the run.
            InitRoguesForms();
            ExecutionStopwatch.Start();
            if (!CurrentAction.HideActionWindow)
            {
                // Shown with 0 percent and not logged, unless the action hides its window.
                ShowMessage("Executing action....", 0, false);
            }

            ConnectorRuntime.LogEntryAdded += ConnectorRuntime_LogEntryAdded;
            _remoteAbort = false;  //  Reset user abort
            try
            {
                // Calls the stored method by name on the runtime object; for example,
                // "StartByUser" is called with the single context argument. The result must be an
                // ActionResult.
                ActionResult retval =
                        (ActionResult)CurrentAction.Runtime.GetType()
                                                            .GetMethod(_startMethod)
                                                            .Invoke(CurrentAction.Runtime, _startArgs);

                retval.PostProcess();

                // Normal completion ends the run on the action thread itself; the monitor then
                // sees the thread finish and exits its loop.
                ExecuteEnd(retval.Message, retval.Success);
            }
            catch (ThreadAbortException)
            {
                ///  Do nothing as exception has already been taken care of up in the stack
            }
            catch (Exception ex)
            {
                // Reflection wraps script exceptions in TargetInvocationException, so the inner
                // exception carries the real message and stack.
                Exception targetEx = (ex is TargetInvocationException) ? ex.InnerException : ex;
                if (targetEx is ActionExceptionUserCancelled)
                {
                    // A user cancel is not treated as an error: setting the abort flag lets the
                    // monitor end the run as a user abort.
                    _abortRequested = true;
                    return;
                }
                var lineNumber = ex is ActionExceptionMessage ? "" : GetLineNumberFromStackTrace(CurrentAction.Runtime.GetType(), targetEx.StackTrace);
                _exceptionDetected = new ActionException(string.Format("Error Line " + lineNumber + ": {0}",
                                                                        targetEx.Message));
            }
            finally
            {
                // Runs on every exit, including thread abort, so the forms this thread created are
                // disposed and the log hook is removed.
                DisposeThreadForms();
                ConnectorRuntime.LogEntryAdded -= ConnectorRuntime_LogEntryAdded;
            }
        }

        private void ConnectorRuntime_LogEntryAdded(object sender, ConnectorRuntime.LogEntryAddedEventArgs args)
        {
            // Prefers the snippet ID and falls back to the ClickIt ID when it is null or empty;
            // the entry is logged as non-verbose, so remote contexts receive it too.
            var id = string.IsNullOrEmpty(args.SnippetID) ? args.ClickItID : args.SnippetID;
            AddToLog($"{args.Message} ({id})", false, false);
        }

        static string GetLineNumberFromStackTrace(Type t, string stackTrace)
        {
            var moduleName = t.Module.Name.Replace(".dll", "");
            // The lookbehind requires the module name, then any three characters, then "cs:line ",
            // and captures one to five digits.
            var r = new Regex("(?<=" + moduleName + @"...cs:line )\d{1,5}");
            var lineNumbers = new List<string>();
            foreach (Match m in r.Matches(stackTrace))
            {
                lineNumbers.Add(m.Value);
            }
            return Utility.ArrayToDelimitedString(lineNumbers.ToArray(), "/");
        }

        /// <summary>
        /// Tests the states in order on every pass and returns the first that holds. Between passes
        /// it sleeps the interval until the stopwatch reaches the timeout. With a 3-second timeout
        /// and 500 ms sleeps, it makes roughly six passes before returning a timeout result.
        /// </summary>
        private ActionWaitResult LoopUntilTrueOrTimeout(WaitCondition wait, int sleepIntervalMS)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            do
            {
                // The log is flushed on every pass, so messages produced during a long wait reach
                // the form as they arrive.
                FlushLog();
                try
                {
                    foreach (ActionState state in wait.States)
                    {
                        if (state.TestCondition(_context))
                        {
                            AddToLog(string.Format("Found: {0}", state.GetCaption()), true, false);
                            // Resumes parking when a state is found, in addition to the resume in
                            // WaitFor's finally.
                            _parkingRequestor.Resume();
                            return new ActionWaitResult(state);
                        }
                    }

                }
                catch (ActionExceptionUserCancelled)
                {
                    //abort requsted in dialog bot
                    continue;
                }
                Thread.Sleep(sleepIntervalMS);
            } while (watch.Elapsed < wait.Timeout);

            return new ActionWaitResult(wait.Timeout);
        }

        /// <summary>
        /// Same as the timed loop but without a deadline; it returns only when a state holds. A
        /// user cancel restarts the loop at once, without sleeping.
        /// </summary>
        private ActionWaitResult LoopUntilConditionTrue(WaitCondition wait, int sleepInterval)
        {
            while (true)
            {
                FlushLog();
                try
                {
                    foreach (var state in wait.States)
                    {
                        if (state.TestCondition(_context))
                        {

                            AddToLog(string.Format("Found: {0}", state.GetCaption()), true, false);
                            _parkingRequestor.Resume();
                            return new ActionWaitResult(state);
                        }
                    }
                }
                catch (ActionExceptionUserCancelled)
                {
                    //abort requsted in dialog bot
                    continue;
                }
                Thread.Sleep(sleepInterval);
            }
        }

        /// <summary>
        /// Waits for one of the condition's states. A zero timeout means wait indefinitely;
        /// otherwise the wait polls every 500 ms until the deadline. A timeout exception becomes a
        /// timeout result, and parking is paused for the wait when requested.
        /// </summary>
        internal ActionWaitResult WaitFor(WaitCondition wait)
        {
            if (!string.IsNullOrEmpty(wait.StartMessage))
            {
                // The start message is shown only when the timeout exceeds one second; it carries
                // a countdown in whole seconds and is not logged.
                if (wait.Timeout.TotalSeconds > 1)
                    ShowMessage(wait.StartMessageBest, -1, false, false, (int)(wait.Timeout.TotalSeconds));
            }

            if (wait.ParkingPause)
                _parkingRequestor.Pause();

            try
            {
                if (wait.Timeout == TimeSpan.Zero)
                    return LoopUntilConditionTrue(wait, 500); //sleep interval in milliseconds
                return LoopUntilTrueOrTimeout(wait, 500);
            }
            catch (ActionTimeoutException)
            {
                return new ActionWaitResult(wait.Timeout);
            }
            finally
            {
                if (wait.ParkingPause)
                    _parkingRequestor.Resume();
            }
        }

        private delegate RenneVo.Scripting.Actions.ActionWaitResult WaitForDelegate(WaitCondition wait, int sleepInterval);

        /// <summary>
        /// Static list of forms that were open when a run started, plus the engine form;
        /// CloseRogueForms spares these and clears the list.
        /// </summary>
        private static List<Form> _preserveForms = new List<Form>();

        private void InitRoguesForms()
        {
            _preserveForms.Add(_actionEngineForm);
            foreach (var frm in Application.OpenForms)
            {
                _preserveForms.Add((Form)frm);
            }
        }

        /// <summary>
        /// Closes every open form not in the preserve list, except tray balloon windows. Errors are
        /// swallowed so the list is still cleared.
        /// </summary>
        public static void CloseRogueForms()
        {
            try
            {
                // Iterates backward because closing a form removes it from OpenForms, which would
                // shift the remaining indexes.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    var frm = Application.OpenForms[i];
                    // Mono's tray balloon (NotifyIcon's BalloonWindow) is a form; Windows' is the shell's, which goes
                    // after its timeout.
                    if (_preserveForms.Contains(frm) == false && frm.GetType().DeclaringType != typeof(NotifyIcon))
                    {
                        SafeClose(frm);
                    }
                }
            }
            catch (Exception)
            {

            }
            _preserveForms.Clear();
        }

        delegate void SafeCloseDelegate(Form f);

        /// <summary>
        /// Closes a form on its owning thread, re-entering itself through Invoke when called from
        /// another thread. Disposal is checked again after marshalling, because the form may have
        /// been disposed in between. Any exception is ignored.
        /// </summary>
        private static void SafeClose(Form f)
        {
            try
            {
                if (f.IsDisposed)
                {
                    return;
                }

                if (f.InvokeRequired)
                {
                    f.Invoke(new SafeCloseDelegate(SafeClose), new object[] { f });
                    return;
                }

                if (f.IsDisposed == false)
                    f.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Common end of a run, called from the action thread on normal completion or from the
        /// monitor on timeout, error or abort. It records success, logs the message as Critical,
        /// flushes the log, stops parking, hides the curtain, tells the form, and destroys window
        /// scanners.
        /// </summary>
        private void ExecuteEnd(string message, bool success, bool isAbort = false)
        {
            _executionSuccess = success;
            AddToLog(message, LogLevel.Critical, false);
            FlushLog();
            _parkingRequestor.Stop();
            ScreenCurtain.HideMessage();
            ActionEngineForm.EndExecution(success, message, isAbort);
            RegWinInfo.Scanner.DestroyAll();
        }

        /// <summary>
        /// Called on the action thread: it disposes that thread's forms, ends the run as a user
        /// abort, then aborts its own thread. ExecuteStart catches the resulting
        /// ThreadAbortException and ignores it.
        /// </summary>
        public void AbortNow()
        {
            DisposeThreadForms();
            ExecuteEnd("Action aborted by user", false, true);
            Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// Windows destroys a thread's windows when the thread ends; Mono does not, so the action's thread disposes
        /// the forms it made (a prompt, its overlay) before it ends, whichever way the run ends.
        /// </summary>
        private static void DisposeThreadForms()
        {
            // InvokeRequired being false means the form belongs to the calling thread; the list is
            // copied first because Dispose removes forms from OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
                form.Dispose();
        }

        /// <summary>
        /// On window close, publishes the form's log entries, restores the user's caps lock state
        /// and raises OnActionEnd.
        /// </summary>
        private void ActionEngineFormClosed(object sender, FormClosedEventArgs e)
        {
            if (OnActionLogReady != null)
            {
                OnActionLogReady(this, new ActionLogReadyArgs(_currentAction.ID, ActionEngineForm.GetLogEntries()));
            }
            RestoreLockKeyState();
            if (OnActionEnd != null)
                OnActionEnd.BeginInvoke(this, EventArgs.Empty, null, null);
        }
        internal ParkingRequestor ParkingRequestor
        {
            get { return _parkingRequestor; }
        }

        private bool IsActionTimeout
        {
            // Compare returns 1 only when elapsed time is strictly greater, so with a 60-second
            // limit, exactly 60.000 seconds is not yet a timeout.
            get { return TimeSpan.Compare(ExecutionStopwatch.Elapsed, CurrentAction.Runtime.MaxTimeToExecute) == 1; }
        }

        internal static void ValidatePctComplete(int pctComplete)
        {
            // Accepts 0 through 100 inclusive; 101 or -1 throws.
            if (pctComplete < 0 || pctComplete > 100)
                throw new ActionException("Invalid percent comlete: " + pctComplete);
        }

        public void ShowMessage(string message)
        {
            ShowMessage(message, -1);
        }

        public void ShowMessage(string message, int pctComplete)
        {
            ShowMessage(message, pctComplete, true);
        }

        public void ShowMessage(string message, int pctComplete, bool logIt)
        {
            ShowMessage(message, pctComplete, logIt, false, -1);
        }

        public void ShowMessage(string message, int pctComplete, bool logIt, bool verboseLogging, int countDown)
        {
            // A countdown of 0 is sent to the form as -1, the same value the shorter overloads
            // pass for no countdown.
            ActionEngineForm.Display(message, pctComplete, ExecutionStopwatch.ElapsedMilliseconds, countDown == 0 ? -1 : countDown);
            if (logIt)
            {
                // Logged entries get a leading asterisk.
                AddToLog("*" + message, verboseLogging, false);
            }
        }

        /// <summary>
        /// Every entry goes to the local buffer. Only non-verbose entries are forwarded, to the
        /// cloud context if present, otherwise to the KL context.
        /// </summary>
        public void AddToLog(string message, bool verbose, bool includeScreenshot)
        {
            _log.Add(new LogEntry(message, ExecutionStopwatch.ElapsedMilliseconds, verbose));
            if (_cloudContext != null)
            {
                if (verbose == false)
                {
                    _cloudContext.AddToLog(message, includeScreenshot);
                }
            }
            else if (_klContext != null)
            {
                if (verbose == false)
                {
                    _klContext.AddToLog(message);
                }
            }
        }

        public void AddToLog(string message, LogLevel level, bool includeScreenshot)
        {
            // Only Debug level marks the local entry verbose; unlike the bool overload, every
            // level is forwarded to the remote context with its level.
            _log.Add(new LogEntry(message, ExecutionStopwatch.ElapsedMilliseconds, level == LogLevel.Debug));
            if (_cloudContext != null)
            {
                _cloudContext.AddToLog(message, includeScreenshot, level);
            }
            else if (_klContext != null)
            {
                _klContext.AddToLog(message, level);
            }
        }

        public void SetUpBlockEditor(EventHandler<BlockChangeEventArgs> eventHandler, bool debug)
        {
            BlockChangeEventHandler = eventHandler;
            IsCurrentActionDebugMode = debug;
        }

        /// <summary>
        /// Attaches the pending log, calls the block-editor handler, and forces KeepWaiting to
        /// false when not in debug mode or when no handler is set.
        /// </summary>
        public void DebuggingStepForBlockEditor(BlockChangeEventArgs args)
        {
            args.Log = Log;
            if (BlockChangeEventHandler != null)
            {
                BlockChangeEventHandler(null, args);
                if (!IsCurrentActionDebugMode)
                {
                    args.KeepWaiting = false;
                }
            }
            else
                args.KeepWaiting = false;
        }

        public List<LogEntry> Log { get { return _log; } }

        /// <summary>
        /// Moves buffered entries to the form and empties the buffer; it does nothing when the
        /// buffer is empty.
        /// </summary>
        public void FlushLog()
        {
            if (_log.Count > 0)
            {
                ActionEngineForm.AddLogEntries(_log.ToArray());
                _log.Clear();
            }
        }

        /// <summary>
        /// Only sets the flag; the monitor acts on it at its next 250 ms poll.
        /// </summary>
        public void AbortRequested(object sender, EventArgs e)
        {
            _abortRequested = true;
        }

        public ActionEngineForm ActionEngineForm { get { return _actionEngineForm; } }

        public class ActionLogReadyArgs
        {
            /// <summary>
            /// Entries taken from the form when it closes.
            /// </summary>
            public LogEntry[] ActionLogItems;
            public string ActionID;
            public ActionLogReadyArgs(string actionID, LogEntry[] items)
            {
                ActionLogItems = items;
                ActionID = actionID;
            }
        }

        public delegate void ActionLogReadyHandler(object sender, ActionLogReadyArgs args);

        /// <summary>
        /// Thrown by TimedRunner when its delegate overruns; WaitFor converts it into a timeout
        /// result.
        /// </summary>
        internal class ActionTimeoutException : ActionException
        {
            public ActionTimeoutException()
                : base("Action Timeout Occured")
            {
            }
        }

        /// <summary>
        /// Options supplied to every entry point. AutoClose, Blocking and CloseWindows default to
        /// true; CheckValid rejects only a missing AppspaceCache.
        /// </summary>
        public class ExecutionParameters
        {
            public IAppspaceCache AppspaceCache;
            public bool AutoStart;
            public bool AutoClose = true;
            public bool AutoCloseOnFailure;
            public bool Blocking = true;
            public bool CloseWindows = true;
            public bool SkipActionSounds;
            public bool HideActionWindow;

            public void CheckValid()
            {
                if (AppspaceCache == null)
                    throw new Exception("Invalid ActionParameters: AppspaceCache cannot be null");
            }
        }

        /// <summary>
        /// Runs one delegate on a new STA thread and hands back an event that is set when the
        /// delegate returns or throws; read Result or Exception after it is signalled. The thread
        /// is created in the constructor, so each instance supports a single Run.
        /// </summary>
        public class SafeRunner
        {
            private readonly Thread _thread;
            private object[] _args;
            private Delegate _del;
            private Exception _exception;
            private readonly ManualResetEvent _signaler = new ManualResetEvent(false);

            public SafeRunner()
            {
                _thread = new Thread(Start);
                _thread.SetApartmentState(ApartmentState.STA);
                _thread.Name = "SafeRunner";
            }

            public Exception Exception { get { return _exception; } }

            private void Start()
            {
                try
                {
                    Result = _del.DynamicInvoke(_args);
                }
                catch (Exception ex)
                {
                    _exception = ex;
                }
                finally
                {
                    // Signalled in finally so a waiter is released whether the delegate succeeded
                    // or failed.
                    _signaler.Set();
                }
            }

            public void Abort()
            {
                _thread.Abort();
            }

            public object Result { get; set; }

            public ManualResetEvent Run(Delegate del, object[] args)
            {
                _args = args;
                _del = del;
                _thread.Start();
                return _signaler;
            }
        }
        /// <summary>
        /// Runs a delegate on a background STA thread and blocks the caller up to the timeout. On
        /// overrun it aborts the thread and throws ActionTimeoutException; otherwise it returns the
        /// result or rethrows the failure.
        /// </summary>
        public class TimedRunner
        {

            private Thread _thread;
            private object[] _args;
            private Delegate _del;
            private Exception _exception;
            private object _result;

            public static object Run(Delegate del, object[] args, TimeSpan timeout)
            {
                TimedRunner o = new TimedRunner();
                return o._Run(del, args, timeout);
            }

            private TimedRunner() { }

            private object _Run(Delegate del, object[] args, TimeSpan timeout)
            {
                _thread = new Thread(StartDelegate);
                _thread.SetApartmentState(ApartmentState.STA);
                _thread.Name = "SafeRunner";
                _thread.IsBackground = true;
                _args = args;
                _del = del;
                _thread.Start();
                if (!_thread.Join(timeout))
                {
                    _thread.Abort();
                    ///  But wait a second.  if this thread is talking to a COM object,
                    //  this will cause a seg fault!
                    //  Unfortunatly,  there is no other good way to deal with this.
                    throw new ActionTimeoutException();
                }
                if (_exception != null)
                    throw _exception.InnerException ?? _exception;
                return _result;
            }

            private void StartDelegate()
            {
                try
                {
                    _result = _del.DynamicInvoke(_args);
                }
                catch (ThreadAbortException)
                {
                    ///  Ignore... this can happen if we end up waiting for a thread that threw an exception and was killed.
                    ///  The actual message has been logged at that point.
                }
                catch (Exception ex)
                {
                    _exception = ex;
                }
            }

        }


        /// <summary>
        /// Screen Curtain Methods: ------------------------------------------------------------------
        /// </summary>
        public void ScreenCurtainShow(string message)
        {
            // Default curtain: Tahoma 48 bold, red, 0.6 opacity, without fade-in.
            ScreenCurtainShow(message, new Font("Tahoma", 48f, FontStyle.Bold), Color.Red, false, .6);
        }

        delegate void ScreenCurtainShowDelegate(string message, Font font, Color color, bool fadeIn, double opacity);
        public void ScreenCurtainShow(string message, Font font, Color color, bool fadeIn, double opacity)
        {
            // Marshals to the form's thread, because the curtain is a UI element created there.
            if (ActionEngineForm.InvokeRequired)
            {
                ActionEngineForm.Invoke(new ScreenCurtainShowDelegate(ScreenCurtainShow), new object[] { message, font, color, fadeIn, opacity });
                return;
            }
            // The curtain's lifetime is the action limit plus 10 seconds; a 60-second action gives
            // 70 seconds.
            ScreenCurtain.ShowMessage(message, font, color, fadeIn, opacity, MaxTimeToExecute.Add(TimeSpan.FromSeconds(10)));
            if (IsHidden == false)
            {
                // A visible engine window is hidden and shown again after the curtain appears.
                Hide();
                Unhide();
            }
        }

        public void ScreenCurtainHide()
        {
            if (ActionEngineForm.InvokeRequired)
            {
                ActionEngineForm.Invoke(new MethodInvoker(ScreenCurtainHide));
                return;
            }
            ScreenCurtain.HideMessage();
        }

        public void ScreenCurtainPause()
        {
            _scOptions = null;
            // Options returned by Pause are kept so Resume can restore the same curtain, then
            // cleared.
            _scOptions = ScreenCurtain.Pause();
        }

        public void ScreenCurtainResume()
        {
            ScreenCurtain.Resume(_scOptions);
            _scOptions = null;
        }

        /// <summary>
        /// Returns the stream of the first embedded object whose ID matches, ignoring case, and
        /// throws when none matches.
        /// </summary>
        public System.IO.Stream GetEmbeddedFile(string id)
        {
            foreach (var f in _currentAction.EmbeddedObjects)
            {
                if (f.ID.ToLower() == id.ToLower())
                {
                    return f.GetStream();
                }
            }
            throw new Exception("Embedded file not found in this action: " + id);
        }

        /// <summary>
        /// One buffered log line: elapsed milliseconds since the run started, the text, and a
        /// verbose flag that decides remote forwarding.
        /// </summary>
        public class LogEntry
        {
            private long _time;
            private string _message;
            private bool _verbose;
            public LogEntry(string message, long time, bool verbose)

            {
                _message = message;
                _time = time;
                _verbose = verbose;
            }

            public long Time { get { return _time; } set { _time = value; } }

            public string Message { get { return _message; } set { _message = value; } }

            public string TimePadded
            {
                get
                {
                    // Zero-pads the milliseconds to six digits; 42 becomes "000042".
                    return string.Format("{0:000000}", Time);
                }
            }

            /// <summary>
            /// Shows tenths of a second, padded with non-breaking-space entities. For example, Time
            /// 700 gives "7", padded to "&amp;numsp;&amp;numsp;07", then
            /// "&amp;numsp;&amp;numsp;0.7". Time 12345 gives "123", padded to "&amp;numsp;123",
            /// then "&amp;numsp;12.3".
            /// </summary>
            public string BotLocalTimeStampString
            {
                get
                {
                    // Return a string suitable for HTML time stamp display, e.g "&numsp;&numsp;95.25"
                    // Where the stop watch time in a formatted string is 0000.55 for 55 milliseconds or 0000.28 for 28 milliseconds
                    // The &numsp; is intentional HTML non breaking space in HTML for padding.

                    string timeStampString = (Time / 100).ToString();
                    if (timeStampString.Length == 1)
                        timeStampString = @"&numsp;&numsp;0" + timeStampString;
                    else if (timeStampString.Length == 2)
                        timeStampString = @"&numsp;&numsp;" + timeStampString;
                    else if (timeStampString.Length == 3)
                        timeStampString = @"&numsp;" + timeStampString;

                    // A decimal point goes before the last digit, turning tenths into seconds with
                    // one decimal place.
                    timeStampString = timeStampString.Insert(timeStampString.Length - 1, ".");

                    return timeStampString;
                }
            }


            public bool Verbose { get { return _verbose; } }

            public override string ToString()
            {
                // For example, "000042 Found: Login" for an entry at 42 ms.
                return TimePadded + " " + Message;
            }
        }
    }
}
