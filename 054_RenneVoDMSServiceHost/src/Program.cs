/*
 * Runs the service host form once per session, guarded by a session-named mutex and a process
 * check; startup exceptions appear in a message box.
 */
using System;
using System.Windows.Forms;
using RenneVo.Common;
using System.Diagnostics;
using System.Threading;

namespace RenneVo.DMS.ServiceHost
{
    internal class Program
    {
        /// <summary>
        /// Static, so the mutex stays referenced while the form runs.
        /// </summary>
        private static Mutex mutex;

        [STAThread]
        private static void Main()
        {
            try
            {
                int sessionID = Utility.GetSessionID();
                mutex = new Mutex(true, "{B47EEF02-66A7-4CB6-801D-A6DD3C68E603}_" + sessionID);

                if (Utility.IsProcessIsRunning(Process.GetCurrentProcess().ProcessName))
                {
                    return;
                }

                // A zero timeout checks the mutex without blocking; if another instance in this
                // session holds it, the form is skipped.
                if (mutex.WaitOne(TimeSpan.Zero, true))
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new ServiceHostForm());
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
