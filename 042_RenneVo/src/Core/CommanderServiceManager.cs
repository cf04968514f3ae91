using System.Diagnostics;
using System.Windows.Forms;
using RenneVo.Logging;

namespace RenneVo.Core
{
    /// <summary>
    /// Provides a way for code outside of Commander to access to important Commander features.
    /// </summary>
    public static class CommanderServiceManager
    {
        private static bool _initialized = false;
        private static CommanderService _current;
        /// <summary>
        /// Initializes the properties of Commander.
        /// </summary>
        /// <param name="sleepTarget">Indicates Commander should go into sleep-mode.</param>
        /// <param name="notifyIcon">Simplies access to Commander's notify icon object.</param>
        public static void Init(ISleepTarget sleepTarget, NotifyIcon notifyIcon)
        {
            // Each call replaces the previous service. Before the first call, Current is null and
            // Initialized is false.
            _current = new CommanderService();
            _current.Init(sleepTarget, notifyIcon);
            // Set only after CommanderService.Init returns, so an Init that throws leaves
            // Initialized false.
            _initialized = true;
        }
        /// <summary>
        /// Returns whether or not the CommanderServiceManager has been initialized.
        /// </summary>
        public static bool Initialized
        {
            get { return _initialized; }
        }
        /// <summary>
        /// Provides access to the <see cref="CommanderService"/> object.
        /// </summary>
        public static CommanderService Current
        {
            get { return _current; }
        }




        /// <summary>
        /// Not running until the first reset, so the elapsed time reads 0 before then.
        /// </summary>
        private static Stopwatch MagicButtonClickStopwatch = new Stopwatch();

        /// <summary>
        /// Resets the <see cref="Stopwatch"/> used to track how the magic button is being used
        /// </summary>
        public static void ResetMagicButtonClickStopwatch()
        {
            // Reset followed by Start restarts timing from zero.
            MagicButtonClickStopwatch.Reset();
            MagicButtonClickStopwatch.Start();
        }

        /// <summary>
        /// Returns the <see cref="Stopwatch"/>'s ElapsedMilliseconds property.
        /// </summary>
        /// <returns><see cref="Stopwatch"/>'s ElapsedMilliseconds property.</returns>
        public static long GetMagicButtonClickStopwatchElapsedMilliseconds()
        {
            return MagicButtonClickStopwatch.ElapsedMilliseconds;
        }
        
    }

}
