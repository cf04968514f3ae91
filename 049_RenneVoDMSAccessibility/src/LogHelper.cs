using RenneVo.Common.Logger;

namespace RenneVo.DMS.Accessibility
{
    /// <summary>
    /// The log of the service host that runs this scraper (log id "ServiceHost").
    /// </summary>
    internal static class LogHelper
    {
        private const string LogId = "ServiceHost";

        public static ILogger Logger
        {
            get { return (ILogger)LogFactory.Get(LogId) ?? NullLogger.Instance; }
        }

        private class NullLogger : ILogger
        {
            public static readonly NullLogger Instance = new NullLogger();
            public void TraceWarning(string message) { }
            public void TraceInfo(string message) { }
            public void TraceError(string message) { }
            public void TraceDebug(string message) { }
            public void TraceVerbose(string message) { }
            public bool Init() { return true; }
            public void Close() { }
        }
    }
}
