/*
 * Owns the process-wide Logger and the sinks that consume its messages. Init creates and starts
 * the Logger, then creates, initializes and registers one sink for each LogType flag set in its
 * argument. GetLogInstance returns a registered sink or builds one on demand. Close closes every
 * sink, empties the registry and then closes the Logger. Sinks are registered here but not
 * subscribed, so callers still call Subcribe on each sink, which only works once Init has set
 * Current.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace BotGateway.Services.Logger
{
    public class LogFactory
    {
        /// <summary>
        /// One sink per LogType; Dictionary.Add throws on a key already present, so a second Init
        /// without Close throws for any type registered earlier.
        /// </summary>
        private static Dictionary<LogType, ISubcribeLogger> _logInstances = new Dictionary<LogType, ISubcribeLogger>();

        private static readonly object _instancesLock = new object();

        private static Logger _baseLogger = null;

        public static bool Init(LogType types)
        {
            _baseLogger = new Logger();
            _baseLogger.Init();
        
            // Visits each defined LogType value and keeps those whose bits are all set in types;
            // for example FileLog | EventLog yields a file sink and an event log sink.
            foreach (LogType type in Enum.GetValues(typeof(LogType)))
            {
                if ((types & type) == type)
                {
                    ISubcribeLogger subcribeLogger = null;

                    switch (type)
                    {
                        case LogType.FileLog:
                            {
                                subcribeLogger = new FileLogger();
                            }
                            break;
                        case LogType.UILog:
                            {
                                subcribeLogger = new UILogger();
                            }
                            break;
                        case LogType.EventLog:
                            {
                                subcribeLogger = new EventLogger();
                            }
                            break;
                        case LogType.Insights:
                            {
                                subcribeLogger = new InsightsLogger();
                            }
                            break;
                    }

                    if (subcribeLogger != null)
                    {
                        // The sink's Init result is ignored, so a sink whose setup failed is still
                        // registered.
                        subcribeLogger.Init();
                        lock (_instancesLock)
                        {
                            _logInstances.Add(type, subcribeLogger);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the registered sink or creates, inits and registers a new one. Any exception
        /// gives null. The dictionary is locked, since the publish thread also calls this.
        /// </summary>
        public static ISubcribeLogger GetLogInstance(LogType type)
        {
            bool lockTaken = false;
            try
            {
                // lockTaken tells the finally block whether the monitor was actually acquired, so
                // Exit runs only when it was.
                Monitor.Enter(_instancesLock, ref lockTaken);
                ISubcribeLogger logger = null;
                if (_logInstances.TryGetValue(type, out logger))
                {
                    return logger;
                }

                switch (type)
                {
                    case LogType.FileLog:
                        {
                            logger = new FileLogger();
                        }
                        break;
                    case LogType.UILog:
                        {
                            logger = new UILogger();
                        }
                        break;
                    case LogType.EventLog:
                        {
                            logger = new EventLogger();
                        }
                        break;
                    case LogType.Insights:
                        {
                            logger = new InsightsLogger();
                        }
                        break;
                }

                if (logger != null)
                {
                    // Created here under the lock; as in Init, the result of the sink's Init is
                    // ignored and the sink is not subscribed.
                    logger.Init();
                    _logInstances.Add(type, logger);

                    return logger;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_instancesLock);
                }
            }

            return null;
        }

        /// <summary>
        /// Sinks close before the Logger is dropped: their Close reads Current to detach handlers,
        /// and would skip that step if Current were already null.
        /// </summary>
        public static void Close()
        {
            lock (_instancesLock)
            {
                foreach (KeyValuePair<LogType, ISubcribeLogger> kv in _logInstances)
                {
                    ISubcribeLogger logger = kv.Value;
                    if (logger != null)
                    {
                        logger.Close();
                    }
                }

                _logInstances.Clear();
            }

            if (_baseLogger != null)
            {
                _baseLogger.Close();
                _baseLogger = null;
            }
        }

        /// <summary>
        /// Null before Init and after Close.
        /// </summary>
        public static Logger Current
        {
            get
            {
                return _baseLogger;
            }
        }
    }
}
