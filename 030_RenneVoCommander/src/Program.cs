/*
 * Runs the commander window as a single instance per Windows session. Unless the RXRESTART flag is
 * set, it exits when another process with the same name runs in the same session. It then runs
 * CommanderForm and, if the form asks for a restart, sets the flag and restarts. The restarted
 * process skips the duplicate check. Any exception is shown through ExceptionForm.
 */
namespace RenneVo.Commander
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using RenneVo.Core;

    internal class Program
    {
        [STAThread]
        private static void Main(String[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Process[] processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
                // RXRESTART is set to "True" only just before Application.Restart, so a restarted
                // process is not stopped by the exiting old instance.
                if (Environment.GetEnvironmentVariable("RXRESTART") != Boolean.TrueString)
                {
                    foreach (Process p in processes)
                    {
                        Process c = Process.GetCurrentProcess();
                        if (p.Id != c.Id)
                        {
                            if (Utility.GetSessionID(p) == Utility.GetSessionID())
                            {
                                return; // shutdown this app because we've found an instance in the same session
                            }
                        }
                    }
                }
                // Removes the flag for this process, so later launches from here do not inherit
                // it.
                Environment.SetEnvironmentVariable("RXRESTART",null);


                // The form is first placed off-screen at (-1000, -1000).
                CommanderForm cr = new CommanderForm {Location = new Point(-1000, -1000)};  //disable CommanderForm visibility of this form
                Application.Run(cr);
                // RestartRequested is read only after Run returns, which is when the form has
                // closed.
                if (cr.RestartRequested)
                {
                    Environment.SetEnvironmentVariable("RXRESTART", Boolean.TrueString);
                    Application.Restart();
                }

            }
            catch (Exception ex)
            {
                ExceptionForm.ShowException(ex);
            }
        }
    }
}
