namespace EVVIVO.Apps.NativeClient.Contracts
{
    /// <summary>
    /// Defines the <see cref="ILogger" />
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// The LogVerbose
        /// </summary>
        /// <param name="message">The message<see cref="string"/></param>
        void LogVerbose(string message);

        /// <summary>
        /// The LogInfo
        /// </summary>
        /// <param name="message">The message<see cref="string"/></param>
        void LogInfo(string message);

        /// <summary>
        /// The LogError
        /// </summary>
        /// <param name="message">The message<see cref="string"/></param>
        void LogError(string message);

        /// <summary>
        /// The LogDebug
        /// </summary>
        /// <param name="message">The message<see cref="string"/></param>
        void LogDebug(string message);
    }

}
