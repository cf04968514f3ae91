using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace RenneVo.ScreenSimulator
{
    /// <summary>
    /// Runs UI handlers so that a failure is reported to the user instead of ending the program.
    /// </summary>
    public static class SafeCall
    {
        public static void Call(string name, Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(name + ": " + ex);
                MessageBox.Show(ex.Message, "Screen Simulator - " + name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
