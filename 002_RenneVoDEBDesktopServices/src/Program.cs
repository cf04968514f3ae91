using System;
using System.Windows.Forms;

namespace RenneVo.DEB.DesktopServices {
  static class Program {
    /// <summary>
    /// The cloud job simulator: the window plays the DEB while the bot talks to DEBService through the host.
    /// A host that fails to open is shown in the log; the window stays up.
    /// </summary>
    [STAThread]
    static void Main() {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      DEBSimulatorForm form = new DEBSimulatorForm();
      DEBSimulatorForm.Current = form;
      // The window's handle exists before the first call arrives, so every call is marshalled onto this thread.
      IntPtr handle = form.Handle;
      try {
        DEBServiceHost.Start();
        form.AddToLog("DEBService listening (session " + DEBServiceHost.GetSessionID() + ")", false);
      } catch (Exception ex) {
        form.AddToLog("DEBService host failed to start: " + ex.GetType().Name + ": " + ex.Message, false);
      }
      Application.Run(form);
      DEBServiceHost.Stop();
    }
  }
}
