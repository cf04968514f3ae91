using System;
using System.Drawing;
using RenneVo.Scripting.Actions;

namespace RenneVo.Core
{
    /// <summary>
    /// An action offered on a found window or mapping (a magic button entry): the button context the action
    /// configured, and the means to run the action on that window or mapping.
    /// </summary>
    public class ActionAlert
    {
        private readonly ButtonContext _buttonContext;
        private readonly RegWin _regWin;
        private readonly Mapping _mapping;

        public ActionAlert(Action action, ButtonContext buttonContext, RegWin regWin)
        {
            Action = action;
            _buttonContext = buttonContext;
            _regWin = regWin;
        }

        public ActionAlert(Action action, ButtonContext buttonContext, Mapping mapping)
        {
            Action = action;
            _buttonContext = buttonContext;
            _mapping = mapping;
        }

        public Action Action { get; private set; }

        public string Caption
        {
            get { return _buttonContext.Caption; }
        }

        /// <summary>
        /// The icon the action set for the button, else the action's own icon.
        /// </summary>
        public Bitmap Image
        {
            get { return _buttonContext.Icon != null ? _buttonContext.Icon.ToBitmap() : Action.GetIcon().ToBitmap(); }
        }

        public RegWin GetAssociatedRegWin()
        {
            return _regWin ?? _mapping.BoundToRegWin;
        }

        public Rectangle[] GetHilightRectangles()
        {
            return _buttonContext.GetHilightRectangles();
        }

        /// <summary>
        /// Runs the action on the window or mapping, through the start the action offers for it (StartByMapping before
        /// StartByButtonOnMappingFound, StartByButtonOnRegWinFound before StartByRegWin, as GetAlert chose). Like the
        /// Commander's other launches, the Commander sleeps for the run and revives after it.
        /// </summary>
        public void Execute()
        {
            CommanderServiceManager.Current.SleepManager.Sleep(new EventHandler(ExecuteAfterSleep));
        }

        private void ExecuteAfterSleep(object sender, EventArgs e)
        {
            ActionEngine engine = new ActionEngine(Action);
            ActionEngine.ExecutionParameters parameters = new ActionEngine.ExecutionParameters();
            parameters.AppspaceCache = CommanderServiceManager.Current.AppspaceManager;
            parameters.AutoStart = true;
            parameters.AutoClose = true;
            parameters.HideActionWindow = Action.HideActionWindow;
            parameters.SkipActionSounds = Action.SkipActionSounds;
            // Blocking keeps Revive below from running before the action has finished.
            parameters.Blocking = true;

            try
            {
            if (_mapping != null)
            {
                if (Action.StartByMapping != null)
                    engine.ExecuteByMapping(Action, parameters, _mapping);
                else
                    engine.ExecuteByButtonOnMappingFound(Action, parameters, _mapping);
            }
            else
            {
                if (Action.StartByButtonOnRegWinFound != null)
                    engine.ExecuteByButtonOnRegWinFound(Action, parameters, _regWin);
                else
                    engine.ExecuteByRegWin(Action, parameters, _regWin);
            }
            }
            finally
            {
            CommanderServiceManager.Current.SleepManager.Revive(null, SleepingStateManager.ReloadTypes.None);
            }
        }

        /// <summary>
        /// Ends a button click without running the action (the caller has told the user why): the Commander goes
        /// through the same sleep and revive as Execute, so the windows are scanned and the buttons set up again, on
        /// the assets as they are now.
        /// </summary>
        public void ExecuteWithNoAction()
        {
            CommanderServiceManager.Current.SleepManager.Sleep(new EventHandler(ReviveAfterSleep));
        }

        private void ReviveAfterSleep(object sender, EventArgs e)
        {
            CommanderServiceManager.Current.SleepManager.Revive(null, SleepingStateManager.ReloadTypes.None);
        }
    }
}
