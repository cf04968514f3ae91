/*
 * Copies log messages published by the shared Logger into the Windows event log. Subcribe attaches
 * one handler per requested message type to LogFactory.Current. Init registers the event source if
 * it is missing and opens an EventLog bound to the static SourceName and LogName. Close detaches
 * all four handlers and disposes that EventLog. Handlers run on the Logger's publish thread; Error
 * messages become Error entries and the other types become Information entries. Init must succeed
 * before a subscribed type is published, because the handlers write through _eventLog directly.
 */
using System;
using System.Diagnostics;

namespace BotGateway.Services.Logger
{
    class EventLogger : ISubcribeLogger
    {
        /// <summary>
        /// Static, so all instances share one source and log; both must be set before Init, which
        /// uses them to create and bind the source.
        /// </summary>
        public static string SourceName;
        public static string LogName;

        /// <summary>
        /// Null until Init succeeds, and null again after Close.
        /// </summary>
        private EventLog _eventLog;

        /// <summary>
        /// types is a bit set: each of the four flags present adds its own handler, so Error | Info
        /// attaches two. Nothing happens while LogFactory.Current is null, that is before
        /// LogFactory.Init or after LogFactory.Close.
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

        /// <summary>
        /// Any exception while checking, creating or opening the source gives false and leaves
        /// _eventLog unset.
        /// </summary>
        public bool Init()
        {
            try
            {
                if (!EventLog.SourceExists(SourceName))
                {
                    EventLog.CreateEventSource(SourceName, LogName);
                }

                this._eventLog = new EventLog();
                this._eventLog.Source = SourceName;
                this._eventLog.Log = LogName;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Removes all four handlers whatever was subscribed, so it needs no record of earlier
        /// Subcribe calls.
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

            if (this._eventLog != null)
            {
                this._eventLog.Dispose();
                this._eventLog = null;
            }
        }

        private void OnDebugLogReceive(object sender, LogEventArgs arg)
        {
            if (arg != null)
            {
                // Debug has no event log entry type of its own, so it is written as Information.
                this._eventLog.WriteEntry(arg.Message, EventLogEntryType.Information);
            }
        }

        private void OnErrorLogReceive(object sender, LogEventArgs arg)
        {
            if (arg != null)
            {
                this._eventLog.WriteEntry(arg.Message, EventLogEntryType.Error);
            }
        }

        private void OnVerboseLogReceive(object sender, LogEventArgs arg)
        {
            if (arg != null)
            {
                this._eventLog.WriteEntry(arg.Message, EventLogEntryType.Information);
            }
        }

        private void OnInfoLogReceive(object sender, LogEventArgs arg)
        {
            if (arg != null)
            {
                this._eventLog.WriteEntry(arg.Message, EventLogEntryType.Information);
            }
        }
    }
}
