/*
 * Passes messages from the current Logger on to OnReceiveLog listeners. Subcribe attaches one
 * handler for each requested type flag, and every handler funnels into SendLogToUI, which drops
 * null or empty messages. Close detaches all four handlers and clears the listeners.
 */
namespace BotGateway.Services.Logger
{
    public class UILogger : ISubcribeLogger
    {
        public event UILogEventHandler OnReceiveLog;

        public void Subcribe(MessageType types)
        {
            Logger logger = LogFactory.Current;
            if (logger != null)
            {

                // Each flag is tested separately, so a combined value such as Debug | Error
                // subscribes both. Warning shares Info's value, so asking for Warning subscribes
                // Info.
                if ((types & MessageType.Debug) == MessageType.Debug)
                {
                    logger.SubcribeEvent(MessageType.Debug, OnDebugLogReceive);
                }
                if ((types & MessageType.Error) == MessageType.Error)
                {
                    logger.SubcribeEvent(MessageType.Error, OnErrorLogReceive);
                }
                if ((types & MessageType.Verbose) == MessageType.Verbose)
                {
                    logger.SubcribeEvent(MessageType.Verbose, OnVerboseLogReceive);
                }
                if ((types & MessageType.Info) == MessageType.Info)
                {
                    logger.SubcribeEvent(MessageType.Info, OnInfoLogReceive);
                }
            }
        }

        /// <summary>
        /// Detaches from whichever logger is current at the time of the call; if LogFactory.Current
        /// is null, nothing is removed.
        /// </summary>
        public void UnSubcribe(MessageType types)
        {
            Logger logger = LogFactory.Current;
            if (logger != null)
            {

                if ((types & MessageType.Debug) == MessageType.Debug)
                {
                    logger.UnSubcribeEvent(MessageType.Debug, OnDebugLogReceive);
                }
                if ((types & MessageType.Error) == MessageType.Error)
                {
                    logger.UnSubcribeEvent(MessageType.Error, OnErrorLogReceive);
                }
                if ((types & MessageType.Verbose) == MessageType.Verbose)
                {
                    logger.UnSubcribeEvent(MessageType.Verbose, OnVerboseLogReceive);
                }
                if ((types & MessageType.Info) == MessageType.Info)
                {
                    logger.UnSubcribeEvent(MessageType.Info, OnInfoLogReceive);
                }
            }
        }

        #region ISubcribeLogger 成员

        /// <summary>
        /// There is nothing to prepare, so this always reports success.
        /// </summary>
        public bool Init()
        {
            return true;
        }

        /// <summary>
        /// Detaches all four types whatever was subscribed, then drops every OnReceiveLog listener,
        /// so no message reaches the UI after Close.
        /// </summary>
        public void Close()
        {
            Logger logger = LogFactory.Current;
            if (logger != null)
            {
                logger.UnSubcribeEvent(MessageType.Debug, OnDebugLogReceive);
                logger.UnSubcribeEvent(MessageType.Error, OnErrorLogReceive);
                logger.UnSubcribeEvent(MessageType.Verbose, OnVerboseLogReceive);
                logger.UnSubcribeEvent(MessageType.Info, OnInfoLogReceive);
            }

            OnReceiveLog = null;
        }

        #endregion

        void OnDebugLogReceive(object sender, LogEventArgs arg)
        {
            SendLogToUI(arg);
        }

        void OnErrorLogReceive(object sender, LogEventArgs arg)
        {
            SendLogToUI(arg);
        }

        void OnVerboseLogReceive(object sender, LogEventArgs arg)
        {
            SendLogToUI(arg);
        }

        void OnInfoLogReceive(object sender, LogEventArgs arg)
        {
            SendLogToUI(arg);
        }

        /// <summary>
        /// Listeners receive null as the sender, so the arguments are all they see; empty messages
        /// are never forwarded.
        /// </summary>
        private void SendLogToUI(LogEventArgs arg)
        {
            if (arg != null && !string.IsNullOrEmpty(arg.Message))
            {
                if (OnReceiveLog != null)
                {
                    OnReceiveLog(null, arg);
                }
            }
        }
    }
}
