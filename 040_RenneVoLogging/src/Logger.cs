/*
 * Writes log entries to a file in the user's application data folder, named with the UTC date at
 * type initialization, so a running process keeps one file even past midnight. Category logging
 * happens only when DebugOptions mentions the category, and the AlwaysLog methods skip that check.
 */
using Sys = System;
using WinForms = System.Windows.Forms;
using BitFactory.Logging;

namespace RenneVo.Logging {

    public static class Logger {

        private static readonly FileLogger _logger = new FileLogger("" +
            WinForms.Application.UserAppDataPath + @"\Log-" +
            Sys.DateTime.UtcNow.ToString("yyyy-MM-dd") + @".txt");

        public delegate string DeferredStringFetcher();

        public static string DebugOptions { get; set; }

        private static bool IsControlKeyPressed { get { return (WinForms.Control.ModifierKeys & WinForms.Keys.Control) != 0; } }

        public static void Log(string category, string message) {
            // Wraps the string in a lambda so both overloads share one filter.
            Log(category, () => message);
        }

        /// <summary>
        /// The fetcher runs only after filtering passes, so building the message costs nothing when
        /// the category is off. For example, DebugOptions "Net,ControlKey" logs category "net" only
        /// while Ctrl is held.
        /// </summary>
        public static void Log(string category, DeferredStringFetcher message) {
            string debugOptions = DebugOptions;
            // This is a case-insensitive substring test, so the category "Net" also matches the
            // option "Network".
            if (debugOptions != null && debugOptions.ToLower().Contains(category.ToLower())) {
                if (debugOptions.ToLower().Contains("controlkey")) {
                    if (false == IsControlKeyPressed) {
                        return;
                    }
                }
                _logger.LogInfo(category, message());
            }
        }

        public static void AlwaysLogDebug(string message) {
            _logger.LogDebug(message);
        }

        public static void AlwaysLogError(string message) {
            _logger.LogError(message);
        }

        public static void AlwaysLogInfo(string message) {
            _logger.LogInfo(message);
        }

        /// <summary>
        /// Verbose messages are written at the library's status level.
        /// </summary>
        public static void AlwaysLogVerbose(string message) {
            _logger.LogStatus(message);
        }
    }
}
