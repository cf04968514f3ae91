using System.Diagnostics;

namespace RenneVo.SCARTesseract.Managed.LogHelper
{
    /// <summary>
    /// Engine-side trace output (the debug-view stream the service host also writes to).
    /// </summary>
    public static class Logger
    {
        public static void TraceDebug(string message)
        {
            Trace.WriteLine(message, "Debug");
        }

        public static void TraceVerbose(string message)
        {
            Trace.WriteLine(message, "Verbose");
        }
    }
}
