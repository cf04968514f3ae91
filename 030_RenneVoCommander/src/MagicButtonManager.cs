/*
 * Keeps one on-screen button per target window of the currently available registered windows,
 * driven by scanner events. ScannerFound and ScannerLost only queue registered windows.
 * ScanComplete then works on the form's thread: it may auto-run an override's action, closes
 * buttons whose registered windows were lost, and creates buttons for found ones. Option changes
 * mark a full rebuild for the next scan, and override list changes rebuild at once. Init must run
 * before Current is used; Dispose unhooks the handlers and disposes the buttons. ButtonsOff drops
 * scanner events and clears every button until ButtonsOn rebuilds them.
 */
using System.Threading;
using RenneVo.Core;
using System.Windows.Forms;
using System.Collections.Generic;
using System;
using System.Drawing;
using RenneVo.Logging;

namespace RenneVo.Commander {
    public class MagicButtonManager : IDisposable, IMagicButtonManagerProxy {
        #region Constructors

        public MagicButtonManager() {
            CommanderServiceManager.Current.ScannerLost -= CommanderService_ScannerLost;
            CommanderServiceManager.Current.ScannerFound -= CommanderService_ScannerFound;
            CommanderServiceManager.Current.ScanComplete -= CommanderService_ScanComplete;

            CommanderServiceManager.Current.ScannerLost += CommanderService_ScannerLost;
            CommanderServiceManager.Current.ScannerFound += CommanderService_ScannerFound;
            CommanderServiceManager.Current.ScanComplete += CommanderService_ScanComplete;
            CommanderServiceManager.Current.ScannerStopped += CommanderService_ScannerStopped;

            MagicButtonOverrideManager.Current.ListChanged += MagicButtonOverrideListChangedHandler;
            CommanderOptions.Current.PropertyChanged += CommanderOptionsPropertyChangedHandler;
        }

        #endregion

        #region Static Properties

        public static MagicButtonManager Current {
            get { return _current; }
        }
        /// <summary>
        /// Backing field for Current. Init sets it and UnInit clears it.
        /// </summary>
        public static MagicButtonManager _current;

        #endregion


        #region Static Methods

        /// <summary>
        /// Also registers the new instance as MagicButtonManagerProxy.Current.
        /// </summary>
        public static void Init() {
            _current = new MagicButtonManager();
            MagicButtonManagerProxy.Current = _current;
        }
        /// <summary>
        /// Does nothing when no instance exists.
        /// </summary>
        public static void UnInit() {
            if (_current != null) {
                _current.Dispose();
                _current = null;
            }
        }

        #endregion


        #region instance Properties

        public List<MagicButton> Buttons {
            get { return _buttons; }
        }
        #endregion

        #region Variables

        /// <summary>
        /// Not readonly because Dispose sets it to null, after which ScannerStopped returns early.
        /// </summary>
        private List<MagicButton> _buttons = new List<MagicButton>();
        /// <summary>
        /// Registered windows reported found or lost since the last ScanComplete. Each holds a
        /// given one at most once, and both are cleared after ScanComplete handles an availability
        /// change.
        /// </summary>
        private readonly List<RegWin> _foundRegWins = new List<RegWin>();
        private readonly List<RegWin> _lostRegWins = new List<RegWin>();

        /// <summary>
        /// Set by option changes and consumed by ScanComplete, which clears and rebuilds every
        /// button. _buttonsOff makes the found, lost and scan-complete handlers return at once.
        /// </summary>
        private bool _resetRequired;
        private bool _buttonsOff;

        #endregion

        #region Commander Event Handlers
        /// <summary>
        /// Each of these four keys only marks a rebuild for the next ScanComplete; any other key is
        /// ignored.
        /// </summary>
        private void CommanderOptionsPropertyChangedHandler(object sender, CommanderOptions.CommanderOptionsPropertyChangedEventArgs e) {
            if (e.PropKey == "AlertButtonLocationKey") {
                _resetRequired = true;
            } else if (e.PropKey == "ButtonOverridesKey") {
                _resetRequired = true;
            } else if (e.PropKey == "MagicButtonOverrideMode") {
                _resetRequired = true;
            } else if (e.PropKey == "MagicButtonCreateMode") {
                _resetRequired = true;
            }
        }

        private void MagicButtonOverrideListChangedHandler(object sender, EventArgs e) {
            // when things change, an override could have changed properties that
            //      would impact a decision to display or dismiss a magic button
            foreach (MagicButton mb in _buttons) {
                if (mb.IsOverride) {
                    ResetButtons();
                    break;
                }
            }
        }


        private void CommanderService_ScannerStopped(object sender, EventArgs e) {
            if (_buttons == null) return;
            // Invoke runs the handler again on the form's thread and blocks until it finishes.
            if (CommanderForm.Current.InvokeRequired) {
                CommanderForm.Current.Invoke(new EventHandler(CommanderService_ScannerStopped), sender, e);
                return;
            }

            // shut off everything
            foreach (MagicButton button in _buttons.ToArray()) CloseButton(button);
        }

        /// <summary>
        /// Gathers the distinct button windows of all available registered windows and calls
        /// CreateButton for each. Buttons for other windows are left as they are.
        /// </summary>
        public void ResetButtons() {
            var newWindows = new List<Win32Window>();
            foreach (RegWin rw in CommanderServiceManager.Current.GetAvailableRegWins()) {
                if (!newWindows.Contains(rw.GetButtonWindow())) newWindows.Add(rw.GetButtonWindow());
            }
            foreach (Win32Window win in newWindows.ToArray()) CreateButton(win);
        }

        private void ClearButtons() {
            foreach (MagicButton button in _buttons.ToArray()) CloseButton(button);
        }

        private MagicButton GetButtonForWindow(Win32Window win) {
            foreach (MagicButton mb in _buttons.ToArray()) if (mb.Window == win) return mb;
            return null;
        }

        /// <summary>
        /// Returns the first button whose RegWins contains rw, or null.
        /// </summary>
        private MagicButton GetButtonForRegWin(RegWin rw) {
            foreach (MagicButton mb in _buttons.ToArray()) {
                foreach (RegWin r in mb.RegWins) {
                    if (r == rw) return mb;
                }
            }
            return null;
        }

        private void CommanderService_ScanComplete(object sender, CommanderService.ScanCompleteEventArgs e) {

            if (_buttonsOff) return;

            // With no availability change and no pending reset, the handler stays on the calling
            // thread and only refreshes the auto-run cache. Any work that touches buttons is
            // marshalled to the form's thread below.
            if (!e.AvailabilityChanged && !_resetRequired){
                _autoRunTriggerCache.ScanComplete();
                return;
            }

            if(CommanderForm.Current.InvokeRequired) {
                CommanderForm.Current.Invoke(new CommanderService.ScanCompleteEventHandler(CommanderService_ScanComplete), sender, e);
                return;
            }
            
            var newWindows = new List<Win32Window>();

            bool soundPlayed = false;
            if (e.AvailabilityChanged) {

                // A found registered window whose auto-load override matches one of its alerts'
                // actions, and which passes ShouldAutoRun, starts that alert and returns. Both
                // queues are cleared, no button is closed or created, and the cache refresh and
                // any pending reset wait for a later scan.
                if (_foundRegWins.Count > 0){
                    foreach (RegWin rw in _foundRegWins){
                        MagicButtonOverride mbo = MagicButtonOverrideManager.Current.GetAutoLoadForRegWin(rw);
                        if (mbo != null){
                            foreach (ActionAlert alert in CommanderServiceManager.Current.GetActionAlerts(new[]{rw})){
                                if(alert.Action.Key == mbo.ActionKey && _autoRunTriggerCache.ShouldAutoRun(mbo)){
                                    _foundRegWins.Clear();
                                    _lostRegWins.Clear();
                                    AutoLoadLauncher.Start(alert);
                                    return;
                                }
                            }
                        }
                    }
                    
                }
                if (_lostRegWins.Count > 0) {
                    foreach (RegWin rw in _lostRegWins) {
                        MagicButton mb = GetButtonForRegWin(rw);
                        if (mb != null) {
                            // RegWins is read before CloseButton. Those still available are then
                            // queued as found, so a shared button is recreated for them. Example:
                            // a button covers A and B, and B is lost. The button closes, A is
                            // queued, and a new button is created for A's window.
                            RegWin[] regWins = mb.RegWins;
                            CloseButton(mb);
                            foreach (var rw2 in regWins){
                                if(rw2.IsAvailable) _foundRegWins.Add(rw2);
                            }
                        }
                    }
                }
                // Several found registered windows can share one button window. newWindows holds
                // each window once, so CreateButton runs once per window.
                if (_foundRegWins.Count > 0) {
                    foreach (RegWin rw in _foundRegWins) {
                        if (!newWindows.Contains(rw.GetButtonWindow())) newWindows.Add(rw.GetButtonWindow());
                    }
                    foreach (Win32Window win in newWindows) {
                        if(CreateButton(win)) soundPlayed = true;
                    }
                    // The appear sound plays at most once per scan, and only if at least one
                    // button was created.
                    if(soundPlayed) SoundManager.Current.PlayButtonAppear();
                }

                _foundRegWins.Clear();
                _lostRegWins.Clear();
            }

            // A pending reset runs after the incremental work and rebuilds every button from the
            // currently available registered windows.
            if (_resetRequired) {
                ClearButtons();
                ResetButtons();
                _resetRequired = false;
            }

            _autoRunTriggerCache.ScanComplete();
        }

        #region AutoRunner
        /// <summary>
        /// Decides whether an auto-run override fires. Its state lives as long as the static
        /// instance below.
        /// </summary>
        public class AutoRunTriggerCache{

            public bool ShouldAutoRun(MagicButtonOverride mbo){

                // An override without a snippet fires only if the last ScanComplete put it in the
                // waiting list, that is, if its registered window was unavailable then. It
                // therefore fires on the scan where that window becomes available.
                if(!mbo.AutoRun) return false;

                if(mbo.AutoRunSnippet == null){
                    if(_autoRunsWaiting.Contains(mbo)) return true;
                    return false;
                }
                var rw = mbo.GetRegWin();
                if(rw == null) return false;
                if(!rw.Snippets.ContainsKey(mbo.AutoRunSnippet)) return false;
                var data = rw.Snippets[mbo.AutoRunSnippet].Extract();
                // Null or empty extracted data never fires and records no key.
                if(string.IsNullOrEmpty(data)) return false;

                // The key combines the override's fields with the extracted data. Nothing removes
                // keys, so each distinct value fires once. Example: data "123" fires and is
                // recorded, a later "123" returns false, and "124" fires.
                string key = GetKey(mbo, data);

                if(_triggers.Contains(key)) return false;

                _triggers.Add(key);

                return true;
            }
            
            string GetKey(MagicButtonOverride mbo, string data){
                return string.Format("RegWin={0}+Action={1}+AutoRun={2}+AutoRunSnippet={3}+Data={4}", mbo.RegWinKey, mbo.ActionKey, mbo.AutoRun, mbo.AutoRunSnippet, data);
            }

            readonly List<string> _triggers = new List<string>();

            /// <summary>
            /// Rebuilds the waiting list: auto-run overrides without a snippet whose registered
            /// window exists but is not available at this scan.
            /// </summary>
            public void ScanComplete(){
                _autoRunsWaiting.Clear();
                foreach (var mbo in MagicButtonOverrideManager.Current.GetOverrides()){
                    if(mbo.AutoRun && mbo.AutoRunSnippet == null && mbo.GetRegWin() != null && !mbo.GetRegWin().IsAvailable) _autoRunsWaiting.Add(mbo);
                }
            }
            readonly List<MagicButtonOverride> _autoRunsWaiting = new List<MagicButtonOverride>();
        }
        public static AutoRunTriggerCache _autoRunTriggerCache = new AutoRunTriggerCache();



        /// <summary>
        /// A form that is never seen and runs the alert from a one-shot 500 ms timer tick on the UI
        /// thread, after ScanComplete has returned.
        /// </summary>
        public class AutoLoadLauncher : Form {
            private readonly ActionAlert _alert;

            public AutoLoadLauncher(ActionAlert alert) {
                _alert = alert;
                ShowInTaskbar = false;
            }

            /// <summary>
            /// Showing the form does not take focus. Start places it far off-screen at
            /// -10000,-10000.
            /// </summary>
            protected override bool ShowWithoutActivation{
                get { return true; }
            }
            protected override void OnLoad(EventArgs e) {
                var timer = new System.Windows.Forms.Timer { Interval = 500 };
                timer.Tick += TickHandler;
                timer.Start();
            }

            public void TickHandler(object sender, EventArgs args) {
                ((System.Windows.Forms.Timer)sender).Stop();
                Close();
                _alert.Execute();
            }

            public static void Start(ActionAlert alert){
                new AutoLoadLauncher(alert){ StartPosition = FormStartPosition.Manual, Location = new Point(-10000, -10000)}.Show();
            }
        }
        #endregion
        /// <summary>
        /// Returns true only when a new button was added. It returns false when the window has no
        /// available registered windows, when empty buttons are suppressed and there are no alerts,
        /// or when an exception is thrown, which is logged.
        /// </summary>
        public bool CreateButton(Win32Window win) {

            try {
                RuntimeLog("CreateButton:1");
                RegWin[] regWins = CommanderServiceManager.Current.GetAllAvailableRegWinsForWindow(win, true);
                if (regWins.Length == 0) {
                    RuntimeLog("CreateButton:1a - NoAvailableRegWins-" + win.HWnd + "," + win.Text);
                    return false;
                }

                ActionAlert[] alerts = CommanderServiceManager.Current.GetActionAlerts(regWins);

                // An existing button for the window is closed before the suppression check, so a
                // window whose alerts are gone loses its button even when nothing replaces it.
                MagicButton mb = GetButtonForWindow(win);
                if (mb != null) {
                    CloseButton(mb);
                    RuntimeLog("CreateButton:1b");
                }

                if (alerts.Length == 0 && CommanderOptions.Current.IsSuppressEmptyButtonsMode()) {
                    RuntimeLog("CreateButton:1c");
                    return false;
                }


                RuntimeLog("CreateButton:2");

                // Default images come from the button location of the first registered window, and
                // an override may replace them below.
                MagicButtonImageSet normalMagicButtonImageSet = GetMagicButtonLocationForRegWins(regWins).GetImageSet();

                string tip = "";

                MagicButtonOverride mbo = null;
                // With exactly one alert in auto-override mode, a new override is built from that
                // alert's registered window and action instead of being looked up. It is passed to
                // the button, so Click runs that action directly when its conditions hold.
                if (alerts.Length == 1 && CommanderOptions.Current.IsAutoOverrideMode()) {
                    RuntimeLog("CreateButton:3a");
                    mbo = new MagicButtonOverride(alerts[0].GetAssociatedRegWin().Key, alerts[0].Action.Key);
                    RuntimeLog("CreateButton:3b");
                    normalMagicButtonImageSet = mbo.GetImages(alerts[0]);
                    RuntimeLog("CreateButton:3c");
                    tip = mbo.GetButtonToolTip(alerts[0]);
                    RuntimeLog("CreateButton:3d");
                } else {
                    RuntimeLog("CreateButton:4");

                    // Otherwise the first registered window that has a stored override supplies
                    // it. If none does, mbo ends as null and the button has no override.
                    foreach (RegWin rw in regWins) {
                        mbo = MagicButtonOverrideManager.Current.GetOverride(rw);
                        if (mbo != null) {
                            // The override's images and tip need an alert; with none, the default
                            // image set and an empty tip are kept.
                            if (alerts.Length > 0) {
                                normalMagicButtonImageSet = mbo.GetImages(alerts[0]);
                                tip = mbo.GetButtonToolTip(alerts[0]);
                            }
                            break;
                        }
                    }
                }

                RuntimeLog("CreateButton:5");

                // The location comes from the first registered window. Forced polling is on if any
                // of them asks for it.
                mb = new MagicButton( regWins, 
                                      GetMagicButtonLocationForRegWins(regWins), 
                                      mbo, 
                                      GetMagicButtonForcedPollingForRegWins(regWins), 
                                      normalMagicButtonImageSet.Excited, 
                                      normalMagicButtonImageSet.Hovered, 
                                      normalMagicButtonImageSet.Pressed
                                    ){
                    NormalImageDefault = normalMagicButtonImageSet.Normal
                };
                // When the animation ends, AnimationCompleteHandler restores NormalImageDefault as
                // the normal image.
                mb.Animate(new[]{  normalMagicButtonImageSet.Excited, normalMagicButtonImageSet.Normal },
                                            200,
                                            2,
                                            AnimationCompleteHandler);
                // Click is hooked before the button is added to the list.
                mb.Click += Click;
                mb.SetTip(tip);

                mb.InitialAlertCount = alerts.Length;
                _buttons.Add(mb);
                RuntimeLog("CreateButton:6");
                return true ;

            } catch (Exception ex) {
                RuntimeLog("CreateExc:" + ex);
                return false;
            }
        }

        private static MagicButtonLocation GetMagicButtonLocationForRegWins(RegWin[] regWins) {
            return regWins[0].GetPreferredMagicButtonSetting(CommanderOptions.Current.GetAnchorInfo());
        }

        private static bool GetMagicButtonForcedPollingForRegWins(RegWin[] regWins) {
            // True as soon as one registered window has ForcedPolling set, and false for an empty
            // array.
            foreach (RegWin rw in regWins) if (rw.MagicButtonConfig.ForcedPolling) return true;
            return false;
        }

        private static void RuntimeLog(string message){
            Logger.Log("MagicButtonManager", message);
        }

        private void CloseButton(MagicButton mb) {
            // The button is removed from the list before DoEvents, so handlers that run during
            // DoEvents no longer find it.
            _buttons.Remove(mb);
            mb.Dispose();
            
            // this DoEvents will allow the MagicButtonForm to close proper. 
            // It should help with things not getting mixed up when magic buttons do weird things in quick succession
            Application.DoEvents();
   
            // A dropdown form left open for the button is closed and released afterwards.
            if (mb.MagicButtonForm != null) {
                mb.MagicButtonForm.Close();
                mb.MagicButtonForm = null;
            }
        }

        private void CommanderService_ScannerFound(object sender, CommanderService.ScannerEventArgs e) {
            if (_buttonsOff) return;
            // Unknown keys are ignored, and a registered window already queued is not added twice.
            RegWin rw = CommanderServiceManager.Current.AppspaceManager.Appspaces.GetRegWinByKey(e.RegWinKey);
            if (rw == null) return;
            if (!_foundRegWins.Contains(rw)) _foundRegWins.Add(rw);
        }

        private void CommanderService_ScannerLost(object sender, CommanderService.ScannerEventArgs e) {
            if (_buttonsOff) return;
            RegWin rw = CommanderServiceManager.Current.AppspaceManager.Appspaces.GetRegWinByKey(e.RegWinKey);
            if (rw == null) return;
            if (!_lostRegWins.Contains(rw)) _lostRegWins.Add(rw);
        }

        /// <summary>
        /// True only in suppress-empty mode when this single registered window has no action
        /// alerts.
        /// </summary>
        public static bool MaybeSuppressEmtpy(RegWin regWin) {
            if (CommanderOptions.Current.IsSuppressEmptyButtonsMode()) {
                var regWins = new[] { regWin };
                ActionAlert[] alerts = CommanderServiceManager.Current.GetActionAlerts(regWins);
                if (alerts.Length == 0) return true;
            }
            return false;
        }

        private static void AnimationCompleteHandler(object sender, EventArgs e) {
            var mb = (MagicButton) sender;
            mb.NormalImage = mb.NormalImageDefault;
        }

        public void Click(object sender, EventArgs e) {
            // BeginInvoke queues the click on the form's thread without blocking the caller.
            if (CommanderForm.Current.InvokeRequired) {
                CommanderForm.Current.BeginInvoke(new EventHandler(Click), sender, e);
                return;
            }
            // Clicks are ignored while any button's dropdown form is showing.
            if (MagicButtonForm.NowShowing != null) return;
            var mb = (MagicButton) sender;

            // The dropdown opens when there is no override, when the suppress key is held, or when
            // the override's conditions do not hold. Otherwise the override's action runs.
            if (mb.Override == null) {
                mb.DropDown();
            } else if (SuppressKey.IsPressed) {
                mb.DropDown();
            } else {
                if (mb.Override.OverrideConditionsInEffect(mb.RegWins)) {
                    // Absorbing a repeated click prevents extra strange sound playing
                    if (mb.Clicked) {
                        RuntimeLog("Extra click absorbed");
                        return;
                    }
                    mb.Clicked = true;
                    mb.ExecuteActionAlert(mb.Override.ActionKey);
                } else {
                    mb.DropDown();
                }
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Unhooks all six handlers. Buttons are disposed directly rather than through CloseButton,
        /// so their dropdown forms are not closed here and DoEvents is not called.
        /// </summary>
        public void Dispose() {
            CommanderServiceManager.Current.ScannerLost -= CommanderService_ScannerLost;
            CommanderServiceManager.Current.ScannerFound -= CommanderService_ScannerFound;
            CommanderServiceManager.Current.ScanComplete -= CommanderService_ScanComplete;
            CommanderServiceManager.Current.ScannerStopped -= CommanderService_ScannerStopped;
            MagicButtonOverrideManager.Current.ListChanged -= MagicButtonOverrideListChangedHandler;
            CommanderOptions.Current.PropertyChanged -= CommanderOptionsPropertyChangedHandler;
            if (_buttons != null) {
                foreach (MagicButton mb in _buttons.ToArray()) mb.Dispose();
                _buttons = null;
            }
        }

        #endregion

        #region IMagicButtonManagerProxy Members


        public void OverrideConditionChanged(object sender, EventArgs e) {
            e.ToString();
            // do nothing at the moment
        }

        /// <summary>
        /// Scanner events are dropped while the flag is set, so ButtonsOn rebuilds from the
        /// available registered windows rather than from queued ones.
        /// </summary>
        public void ButtonsOff() {
            if (CommanderForm.Current.InvokeRequired) {
                CommanderForm.Current.Invoke(new MethodInvoker(ButtonsOff));
                return;
            }
            _buttonsOff = true;
            ClearButtons();
        }

        /// <summary>
        /// ResetButtons here starts from an empty list, because ButtonsOff cleared every button.
        /// </summary>
        public void ButtonsOn() {
            if (CommanderForm.Current.InvokeRequired) {
                CommanderForm.Current.Invoke(new MethodInvoker(ButtonsOn));
                return;
            }
            _buttonsOff = false;
            ResetButtons();
        }
        #endregion
    }
}
