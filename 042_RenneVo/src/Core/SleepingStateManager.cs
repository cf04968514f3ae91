/*
 * Pauses the application and brings it back, switching the tray icon between three forms of one
 * skin icon. Sleep and Revive each move themselves onto the target form's UI thread and do the
 * UI-side steps there. They then run the scanner switching and any reload on a background STA
 * thread, whose finally posts a completion method back to the UI thread. The completion methods
 * show any exception the worker stored, then call the handler in _completeHandler; Sleep and
 * Revive share that field and _exception. _isSleeping turns true at the start of Sleep and false
 * only in ReviveComplete, so in between Sleep throws and Revive proceeds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace RenneVo.Core
{
    public class SleepingStateManager
    {
        /// <summary>
        /// Supplies the form used for thread marshalling, the tray icon, and the hide and show
        /// calls.
        /// </summary>
        readonly ISleepTarget _sleepTarget;

        /// <summary>
        /// Built once from the same skin icon: the base while awake, the paused one while asleep,
        /// and the dimmed one while a revive runs.
        /// </summary>
        readonly Icon _baseImage;
        readonly Icon _pausedImage;
        readonly Icon _dimmedImage;

        /// <summary>
        /// Set by both Sleep and Revive, so a newer call replaces an earlier handler that has not
        /// yet run.
        /// </summary>
        EventHandler _completeHandler;

        /// <summary>
        /// ReviveDoWork only tests for None, so both other values take the same reload path.
        /// </summary>
        public enum ReloadTypes { None, PromptedReload, AutoReload }

        public SleepingStateManager(ISleepTarget sleepTarget)
        {
            _sleepTarget = sleepTarget;

            _baseImage = AssetManager.Current.Provider.GetSkinningIcon("CommanderIcon");
            _pausedImage = OverlayPauseImage(AssetManager.Current.Provider.GetSkinningIcon("CommanderIcon"));
            _dimmedImage = GetDimmedIcon(AssetManager.Current.Provider.GetSkinningIcon("CommanderIcon"));
        }

        public bool IsSleeping { get { return _isSleeping; } }
        bool _isSleeping;

        /// <summary>
        /// Each line is prefixed with the elapsed milliseconds from the service manager's
        /// stopwatch; any logging failure is swallowed so it cannot stop a sleep or revive.
        /// </summary>
        void RuntimeLog(string msg)
        {
            try
            {
                RenneVo.Logging.Logger.Log("SleepingStateManager", CommanderServiceManager.GetMagicButtonClickStopwatchElapsedMilliseconds() + ", " + msg);
            }
            catch (Exception) { } /* ignore */
        }

        public void Sleep(EventHandler completeHandler)
        {
            RuntimeLog("Sleep 1");
            _completeHandler = completeHandler;

            // Invoke blocks only until the UI-thread call has started the worker thread;
            // completion is signalled through the handler, not by this return.
            if (_sleepTarget.Form.InvokeRequired) { _sleepTarget.Form.Invoke(new SleepDelegate(Sleep), new object[] { completeHandler }); return; }

            RuntimeLog("Sleep 2");
            // Also throws while a revive is still running, because the flag is cleared only in
            // ReviveComplete.
            if (IsSleeping) throw new Exception("Already Sleeping");

            _isSleeping = true;

            RuntimeLog("Sleep 3");
            SnaggleManager.UnInit();
            // The tray shows the paused icon and the target hides before the scanner is switched
            // off on the worker thread.
            _sleepTarget.TrayIcon = _pausedImage;
            _sleepTarget.HideTarget();

            RuntimeLog("Sleep 4");
            RwEventMonitor.UnInit();
            RuntimeLog("Sleep 5");

            List<System.Windows.Forms.Form> toBeClosedForms = new List<System.Windows.Forms.Form>();
            //We are not going to close the CommanderStatus form since it is handled when we call forms.Hide.
            foreach (System.Windows.Forms.Form openForm in System.Windows.Forms.Application.OpenForms)
            {
                if (openForm != _sleepTarget.Form) toBeClosedForms.Add(openForm);
            }
            RuntimeLog("Sleep 6");

            Thread t = new Thread(new ThreadStart(SleepDoWork));
            t.SetApartmentState(System.Threading.ApartmentState.STA);
            // A background thread does not keep the process alive if the application exits during
            // this work.
            t.IsBackground = true;
            t.Name = "Sleeping State Set Runner";
            t.Start();
        }

        /// <summary>
        /// Written by a worker thread, then read and cleared on the UI thread by the completion
        /// method that worker posts.
        /// </summary>
        Exception _exception;

        void SleepDoWork()
        {
            try
            {
                RuntimeLog("SleepDoWork 1");
                CommanderServiceManager.Current.ScannerOff();
                RuntimeLog("SleepDoWork 2");
                return;
            }
            catch (Exception ex)
            {
                _exception = ex;
            }
            finally
            {
                // The finally also runs after the return in the try, so SleepComplete is posted on
                // success and on failure alike; BeginInvoke does not wait for it.
                _sleepTarget.Form.BeginInvoke((System.Windows.Forms.MethodInvoker)SleepComplete);
            }
        }

        public delegate void SleepDelegate(EventHandler reviveWatcher);

        /// <summary>
        /// _isSleeping stays true even when ScannerOff failed, so only Revive can leave the
        /// sleeping state.
        /// </summary>
        void SleepComplete()
        {
            if (_exception != null) { SlideUpMessageBox.ShowMessageRight("Sleeping state error: " + _exception.Message); _exception = null; }

            if (_completeHandler != null) { _completeHandler(this, EventArgs.Empty); }
        }

        public void Revive(EventHandler completeHandler = null, ReloadTypes reloadType = ReloadTypes.None)
        {
            // Returns without calling completeHandler when not sleeping, so the handler does not
            // fire for every call.
            if (!IsSleeping) return;

            if (_sleepTarget.Form.InvokeRequired) { _sleepTarget.Form.Invoke(new ReviveDelegate(Revive), new object[] { completeHandler, reloadType }); return; }

            _completeHandler = completeHandler;
            _reviveReloadType = reloadType;
            // The dimmed icon shows while the revive runs, until ReviveComplete restores the base
            // icon.
            _sleepTarget.TrayIcon = _dimmedImage;

            Thread t = new Thread(new ThreadStart(ReviveDoWork));
            t.SetApartmentState(System.Threading.ApartmentState.STA);
            t.IsBackground = true;
            t.Name = "Sleeping State Revive Runner";
            t.Start();
        }

        /// <summary>
        /// Raised on the UI thread after any revive whose reload type is not None. It fires before
        /// the error message is shown, even if the reload threw.
        /// </summary>
        public event EventHandler Reloaded;
        ReloadTypes _reviveReloadType;

        void ReviveDoWork()
        {
            try
            {
                if (_reviveReloadType != ReloadTypes.None)
                {
                    // An attended provider resets the registered assets and reloads; the
                    // unattended case and every other case reload the appspace and action
                    // managers.
                    if (AssetManager.Current.Provider.IsAlvaDorAttended())
                    {
                        AssetManager.ResetRegisteredAssetsAndReload();
                    }
                    else if (AssetManager.Current.Provider.IsAlvaDorUnattended())
                    {
                        CommanderServiceManager.Current.AppspaceManager.Reload();
                        CommanderServiceManager.Current.ActionManager.Reload();
                    }
                    else
                    {
                        CommanderServiceManager.Current.AppspaceManager.Reload();
                        CommanderServiceManager.Current.ActionManager.Reload();
                    }
                }

                // Runs after any reload. If a reload throws, these two calls are skipped, yet
                // ReviveComplete still clears the sleeping flag and shows the target.
                RwEventMonitor.Init();
                CommanderServiceManager.Current.ScannerOn();
                return;
            }
            catch (Exception ex)
            {
                _exception = ex;
            }
            finally
            {
                _sleepTarget.Form.BeginInvoke((System.Windows.Forms.MethodInvoker)ReviveComplete);
            }
        }

        public delegate void ReviveDelegate(EventHandler completeHandler, ReloadTypes reloadType);

        void ReviveComplete()
        {
            if (_reviveReloadType != ReloadTypes.None && Reloaded != null) Reloaded(this, EventArgs.Empty);

            if (_exception != null) { SlideUpMessageBox.ShowMessageRight("Sleeping state error: " + _exception.Message); _exception = null; }

            // Cleared here and nowhere else, which is what lets a new Sleep start.
            _isSleeping = false;
            SnaggleManager.Init();
            _sleepTarget.TrayIcon = _baseImage;
            _sleepTarget.ShowTarget();

            if (_completeHandler != null) { _completeHandler(this, EventArgs.Empty); }
        }

        static Icon OverlayPauseImage(Icon i)
        {
            return Utility.ImageToIcon(Utility.PauseImage(i.ToBitmap(), Color.Red, Color.White, 4));
        }

        static Icon GetDimmedIcon(Icon i)
        {
            return Utility.ImageToIcon(Utility.SaturateImage(i.ToBitmap(), 0.0f));
        }
    }
}
