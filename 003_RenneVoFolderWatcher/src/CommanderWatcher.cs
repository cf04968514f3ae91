using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace RenneVo.FolderWatcher
{
    /// <summary>
    /// This class is responsible of watching RenneVo Commander - the main controlling process of what's running on the machine.
    /// </summary>
    public class CommanderWatcher
    {
        /// <summary>
        /// Commander process.
        /// </summary>
        public Process _commanderProcess;

        /// <summary>
        /// Hooks Exited only when exactly one process named RenneVo.Commander is found. With none,
        /// or with several, nothing is hooked and this process keeps running when the Commander
        /// ends.
        /// </summary>
        public CommanderWatcher()
        {
            //check if the Commander is running.
            Process[] processes = Process.GetProcessesByName("RenneVo.Commander");

            //we only care that the Commander is running, because it is the one who's starting us.
            //If the Commander is not running, then it doesn't matter to us.
            if (processes.Length == 1)
            {
                _commanderProcess = processes[0];

                // Hook up an event to be notified when the main Commander will exit. If that happens, close this process also. 
                //This process should not survive its master.
                _commanderProcess.EnableRaisingEvents = true;
                _commanderProcess.Exited += new EventHandler(CommanderProcess_Exited);
            }
        }

        /// <summary>
        /// Shutting down this process if the Commander process exits. This way
        /// we ensure that this process is not left running after the Commander 
        /// closes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommanderProcess_Exited(object sender, EventArgs e)
        {
            // Application.Exit closes the form with a reason other than UserClosing, so
            // FormClosing lets it close instead of hiding it.
            Application.Exit();
        }
    }
}
