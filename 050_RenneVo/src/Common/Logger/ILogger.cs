namespace RenneVo.Common.Logger
{
    #region ILogger

    /// <summary>
    /// provide log function
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// trace warning message
        /// </summary>
        /// <param name="message">message</param>
        void TraceWarning(string message);

        /// <summary>
        /// trace info message
        /// </summary>
        /// <param name="message">message</param>
        void TraceInfo(string message);

        /// <summary>
        /// trace error message
        /// </summary>
        /// <param name="message">message</param>
        void TraceError(string message);

        /// <summary>
        /// trace debug message
        /// </summary>
        /// <param name="message">message</param>
        void TraceDebug(string message);

        /// <summary>
        /// trace verbose message
        /// </summary>
        /// <param name="message">message</param>
        void TraceVerbose(string message);

        /// <summary>
        /// init logger
        /// </summary>
        /// <returns>true if success, otherwise false</returns>
        bool Init();

        /// <summary>
        /// close logger
        /// </summary>
        void Close();
    }

    /// <summary>
    /// provide subcribe log function
    /// </summary>
    public interface ISubcribeLogger
    {
        /// <summary>
        /// subcribe logger on given type
        /// </summary>
        /// <param name="logger">logger</param>
        /// <param name="types">target types</param>
        void Subcribe(Logger logger, MessageType types);

        /// <summary>
        /// unsubcribe logger on given type
        /// </summary>
        /// <param name="logger">logger</param>
        /// <param name="types">target types</param>
        void UnSubcribe(Logger logger, MessageType types);

        /// <summary>
        /// init subcribe logger
        /// </summary>
        /// <param name="logger">subcriber</param>
        /// <returns>true if success, otherwise false</returns>
        bool Init(Logger logger);

        /// <summary>
        /// close subcribe logger
        /// </summary>
        /// <param name="logger">subcriber</param>
        void Close(Logger logger);
    }

    #endregion

    /// <summary>
    /// log event handler
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="arg">args of event</param>
    public delegate void LogEventHandler(object sender, LogEventArgs arg);
}
