/*
 * Manages a tray icon that lets the user launch snaggle operations from actions whose runtime
 * implements IStartBySnaggle. Init and Reload create one icon, and only when such an action is
 * loaded; Reload and UnInit first hide and dispose any existing icon. A click gathers each snaggle
 * action's SnaggleInfo, tags every operation with its owning action, asks the user to pick one and
 * stores the choice in SelectedOperation. Execute then hands ExecuteAfterSleep to the sleep
 * manager, which reads SelectedOperation back, runs the action blocking and revives the manager
 * afterwards.
 */
using RenneVo.Scripting.Actions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RenneVo.Core
{
    public static class SnaggleManager
    {
        /// <summary>
        /// The one tray icon wrapper, null while no icon is shown; CloseAll resets it.
        /// </summary>
        public static MagicTrayIcon _magicTrayIcon = null;

        private static void Create()
        {
            NotifyIcon notifyIcon = new NotifyIcon();
            notifyIcon.Text = "RenneVo Snaggle ";

            notifyIcon.Visible = true;
            notifyIcon.Click += new EventHandler(ClickHandler);
            notifyIcon.Icon = AssetManager.Current.Provider.GetSkinningIcon("SnaggleIcon");
            _magicTrayIcon = new MagicTrayIcon() { NotifyIcon = notifyIcon };
        }

        public static bool SnaggleInProgress { get; set; }

        private static void ClickHandler(object sender, EventArgs e)
        {

            // Clicks do nothing while the sleep manager reports that it is sleeping.
            if (CommanderServiceManager.Current.SleepManager.IsSleeping)
            {
                return;
            }

            // A second click while the prompt is pending only brings the existing form to the
            // front instead of opening another.
            if (SnaggleInProgress)
            {
                if (SnaggleLaunchForm.NowShowing != null)
                {
                    SnaggleLaunchForm.NowShowing.Activate();
                }
                return;
            }

            List<SnaggleInfo> list = new List<SnaggleInfo>();
            foreach (Action action in CommanderServiceManager.Current.ActionManager.Actions)
            {
                if (action.Runtime is RenneVo.Scripting.Actions.IStartBySnaggle)
                {
                    try
                    {
                        // A runtime whose SnaggleInfo throws is logged and left out of the list,
                        // so one failing action doesn't block the others.
                        SnaggleInfo asi = (action.Runtime as RenneVo.Scripting.Actions.IStartBySnaggle).SnaggleInfo;
                        foreach (SnaggleOperation op in asi.Operations)
                        {
                            // IUO links each operation back to its action; ExecuteAfterSleep casts
                            // it to Action to find what to run.
                            op.IUO = action;
                        }
                        list.Add(asi);
                    }
                    catch (Exception ex)
                    {
                        RenneVo.Logging.Logger.Log("Exceptions", ex.Message);
                    }
                }
            }
            // The flag is raised only while the prompt is pending; a null result means the user
            // picked nothing.
            SnaggleInProgress = true;
            SelectedOperation = SnaggleLaunchForm.PromptForSnaggleOperation(list.ToArray());
            SnaggleInProgress = false;
            if (SelectedOperation == null)
            {
                return;
            }
            Execute();
        }

        public static SnaggleOperation SelectedOperation { get; set; }

        private static void ExecuteAfterSleep(object sender, EventArgs e)
        {
            // Runs as the sleep manager's callback and uses the operation stored by ClickHandler.
            // AutoStart, AutoClose and Blocking are set, while the window and sound options come
            // from the action.
            Action action = (Action)SelectedOperation.IUO;
            ActionEngine engine = new ActionEngine(action);
            ActionEngine.ExecutionParameters parms = new ActionEngine.ExecutionParameters();
            parms.AppspaceCache = CommanderServiceManager.Current.AppspaceManager;
            parms.AutoStart = true;
            parms.AutoClose = true;
            parms.HideActionWindow = action.HideActionWindow;
            parms.SkipActionSounds = action.SkipActionSounds;
            parms.Blocking = true;
            try
            {
                engine.ExecuteBySnaggle(action, parms, SelectedOperation);
            }
            finally
            {
                // Revive runs even when execution throws, so the manager doesn't stay asleep.
                CommanderServiceManager.Current.SleepManager.Revive(null, SleepingStateManager.ReloadTypes.None);
            }
        }

        public static void Execute()
        {
            CommanderServiceManager.Current.SleepManager.Sleep(new EventHandler(ExecuteAfterSleep));

        }

        /// <summary>
        /// Creates the icon once if any loaded action supports snaggle; with none, no icon appears.
        /// </summary>
        public static void Init()
        {
            foreach (Action action in CommanderServiceManager.Current.ActionManager.Actions)
            {
                if (action.Runtime is RenneVo.Scripting.Actions.IStartBySnaggle)
                {
                    Create();
                    break;
                }
            }
        }

        public static void UnInit()
        {
            CloseAll();
        }

        static void CloseAll()
        {
            if (_magicTrayIcon != null)
            {
                // Hiding the icon before disposing it removes it from the tray at once.
                _magicTrayIcon.NotifyIcon.Visible = false;
                _magicTrayIcon.NotifyIcon.Dispose();
                _magicTrayIcon = null;
            }
        }

        public static void Reload()
        {
            CloseAll();


            foreach (Action action in CommanderServiceManager.Current.ActionManager.Actions)
            {
                if (action.Runtime is RenneVo.Scripting.Actions.IStartBySnaggle)
                {
                    Create();
                    break;
                }
            }
        }
    }

    public class MagicTrayIcon
    {
        public NotifyIcon NotifyIcon { get; set; }
        public Action Action { get; set; }
    }
}
