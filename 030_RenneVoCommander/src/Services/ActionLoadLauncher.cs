/*
 * An invisible form that runs one action and stays open until that action ends. Start creates a
 * copy placed far off-screen and shows it modally, which blocks the caller. The copy's OnLoad
 * starts a 500 ms timer. Its first tick stops the timer and calls Execute, which hands
 * ExecuteAfterSleep to the sleep manager. ExecuteAfterSleep runs the action through an
 * ActionEngine and then revives the sleep manager. The engine's end event closes the form with OK,
 * and that ends the modal wait.
 */
using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.Commander.Services
{
    public class ActionLoadLauncher : Form
    {
        private readonly string[] _commandLineParameters;
        private readonly Action _action;
        private readonly bool _isCloud;
        private readonly bool _isAlvaDor;

        public ActionLoadLauncher(Action action, string[] commandLineParameters, bool isCloud, bool isAlvaDor)
        {
            _isCloud = isCloud;
            _isAlvaDor = isAlvaDor;
            _commandLineParameters = commandLineParameters;
            _action = action;
            ShowInTaskbar = false;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // The timer tick is handled by the running message loop, so the action starts only
            // after the dialog's loop is running.
            var timer = new Timer { Interval = 500 };
            timer.Tick += TickHandler;
            timer.Start();
        }

        public void TickHandler(object sender, System.EventArgs args)
        {
            ((Timer)sender).Stop();
            Execute();
        }

        private void ExecuteAfterSleep(object sender, System.EventArgs e)
        {
            var engine = new ActionEngine(_action);
            // Subscribing before execution makes sure the end event that closes this form is not
            // missed.
            engine.OnActionEnd += OnActionEndHandler;

            var p = new ActionEngine.ExecutionParameters();
            p.AppspaceCache = CommanderServiceManager.Current.AppspaceManager;
            p.AutoStart = true;
            p.AutoClose = true;
            p.AutoCloseOnFailure = true;
            p.HideActionWindow = _action.HideActionWindow;
            p.SkipActionSounds = _action.SkipActionSounds;
            p.Blocking = true;
            
            // Cloud takes precedence over alvador. Only the command-line path receives the
            // parameters.
            try
            {
            if (_isCloud)
            {
                engine.ExecuteByCloud(_action, p);   
            }
            else if (_isAlvaDor)
            {
                engine.ExecuteByAlvaDor(_action, p);
            }
            else
            {
                engine.ExecuteByCommandLine(_action, p, _commandLineParameters);
            }
            }
            finally
            {
            // Revive runs even when the engine throws, so a failed action does not leave the sleep
            // manager in its sleep state.
            CommanderServiceManager.Current.SleepManager.Revive();
            }
        }

        private void OnActionEndHandler(object sender, System.EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // The end event may come from another thread, so the handler calls itself again on
                // the form's UI thread before it touches DialogResult and Close.
                this.Invoke(new System.EventHandler(OnActionEndHandler), new object[] {sender, e});
                return;
            }
            
            DialogResult = DialogResult.OK;
            Close();
        }

        public void Execute()
        {
            CommanderServiceManager.Current.SleepManager.Sleep(ExecuteAfterSleep);
        }

        /// <summary>
        /// The form does not take focus from the user's active window when it is shown.
        /// </summary>
        protected override bool ShowWithoutActivation => true;

        public void Start()
        {
            // The instance Start is called on is never shown; only this copy with the same
            // arguments runs the action.
            var thisFormDialog = new ActionLoadLauncher(_action, _commandLineParameters, _isCloud, _isAlvaDor)
            {
                StartPosition = FormStartPosition.Manual,
                Location = new Point(-10000, -10000),
            };
            thisFormDialog.ShowDialog();
        }
    }
}
