/*
 * Forwards subscribed log messages to System.Diagnostics.Trace, so they reach whatever trace
 * listeners the process has configured. Subcribe, UnSubcribe and Close attach and detach per-type
 * handlers on LogFactory.Current, as the other sinks do. Init holds no resources and always
 * returns true. All four handlers pass the message unchanged to SendLogToInsights, whatever its
 * type.
 */
using System.Diagnostics;

namespace BotGateway.Services.Logger
{
    public class InsightsLogger : ISubcribeLogger
    {        
        /// <summary>
        /// Each flag present in types attaches its own handler; nothing happens while
        /// LogFactory.Current is null.
        /// </summary>
        public void Subcribe(MessageType types)
        {
            Logger logger = LogFactory.Current;

            if (logger != null)
            {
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

        public bool Init()
        {
            return true;
        }

        /// <summary>
        /// Detaches all four handlers regardless of which were subscribed; there is nothing else to
        /// release.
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
        }

        /// <summary>
        /// The four types are not distinguished here; the text already carries its type name from
        /// the prefix the Logger adds.
        /// </summary>
        private void OnDebugLogReceive(object sender, LogEventArgs arg)
        {
            this.SendLogToInsights(arg);
        }

        private void OnErrorLogReceive(object sender, LogEventArgs arg)
        {
            this.SendLogToInsights(arg);
        }

        private void OnVerboseLogReceive(object sender, LogEventArgs arg)
        {
            this.SendLogToInsights(arg);
        }

        private void OnInfoLogReceive(object sender, LogEventArgs arg)
        {
            this.SendLogToInsights(arg);
        }

        /// <summary>
        /// Skips a null argument or an empty message. Trace.WriteLine hands the text to every
        /// listener in Trace.Listeners; the type is not passed along, so listeners see only the
        /// message text.
        /// </summary>
        private void SendLogToInsights(LogEventArgs arg)
        {
            if (arg != null && !string.IsNullOrEmpty(arg.Message))
            {
                Trace.WriteLine(arg.Message);
            }
        }
    }
}
