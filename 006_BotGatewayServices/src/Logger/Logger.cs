/*
 * Collects log messages from any thread and delivers them on a dedicated publish thread to
 * handlers registered per message type. Each Trace method stamps the message with the current time
 * and type name and enqueues it, but only while a subscription is active. The publish thread polls
 * every 30 ms, drains the queue and invokes the handler list for each message's type. On a change
 * of date it asks LogFactory for the file sink and has it open a new file. Init must run before
 * any subscription, because it creates the queue the Trace methods lock. Log, IsEnabled and
 * BeginScope let Microsoft.Extensions.Logging callers feed the same queue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using LogLevel = Microsoft.Extensions.Logging.LogLevel;
using EventId = Microsoft.Extensions.Logging.EventId;

namespace BotGateway.Services.Logger
{
    public class Logger : ILogger, Microsoft.Extensions.Logging.ILogger
    {
        /// <summary>
        /// Created by Init; the queue object is also the lock shared by the Trace methods and the
        /// publish thread.
        /// </summary>
        private Queue<LogMessage> _messageQueue;
        private Thread _publishThread;
        private object _eventSynch = new object();
        /// <summary>
        /// Set by any SubcribeEvent call and cleared when an unsubscribe leaves all four handler
        /// lists empty; while it is false the Trace methods drop messages.
        /// </summary>
        private bool _isEnable;
        /// <summary>
        /// The date the current log file belongs to; the publish thread compares it with
        /// DateTime.Today to detect a new day.
        /// </summary>
        private DateTime _date = DateTime.Today;

        /// <summary>
        /// Multicast handler lists, one per message type, changed only under _eventSynch.
        /// </summary>
        private LogEventHandler OnVerboseLogReceive = null;
        private LogEventHandler OnInfoLogReceive = null;
        private LogEventHandler OnDebugLogReceive = null;
        private LogEventHandler OnErrorLogReceive = null;

        public Logger()
        {
        }

        public void TraceVerbose(string message)
        {
            if (this._isEnable)
            {
                lock (this._messageQueue)
                {
                    // TraceVerbose("started") produces "<local time>: Verbose: started", with the
                    // time in the current culture's default format.
                    LogMessage logMsg = new LogMessage() { Type = MessageType.Verbose, Message = $"{DateTime.Now.ToString()}: {nameof(MessageType.Verbose)}: {message}" };
                    this._messageQueue.Enqueue(logMsg);
                }
            }
        }

        public void TraceInfo(string message)
        {
            if (this._isEnable)
            {
                lock (this._messageQueue)
                {
                    LogMessage logMsg = new LogMessage() { Type = MessageType.Info, Message = $"{DateTime.Now.ToString()}: {nameof(MessageType.Info)}: {message}" };
                    this._messageQueue.Enqueue(logMsg);
                }
            }
        }

        public void TraceError(string message)
        {
            if (this._isEnable)
            {
                lock (this._messageQueue)
                {
                    LogMessage logMsg = new LogMessage() { Type = MessageType.Error, Message = $"{DateTime.Now.ToString()}: {nameof(MessageType.Error)}: {message}" };
                    this._messageQueue.Enqueue(logMsg);
                }
            }
        }

        public void TraceDebug(string message)
        {
            if (this._isEnable)
            {
                lock (this._messageQueue)
                {
                    LogMessage logMsg = new LogMessage() { Type = MessageType.Debug, Message = $"{DateTime.Now.ToString()}: {nameof(MessageType.Debug)}: {message}" };
                    this._messageQueue.Enqueue(logMsg);
                }
            }
        }

        /// <summary>
        /// The publish thread is a foreground thread, so it keeps the process alive until Close
        /// stops it. Any failure returns false.
        /// </summary>
        public bool Init()
        {
            try
            {
                this._messageQueue = new Queue<LogMessage>();

                this._publishThread = new Thread(new ThreadStart(this.publishThread));
                this._publishThread.Start();

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Aborting ends the polling loop; messages still queued are not delivered. Exceptions from
        /// Abort are swallowed.
        /// </summary>
        public void Close()
        {
            try
            {
                this._publishThread.Abort();
            }
            catch
            {
            }
        }

        public void SubcribeEvent(MessageType type, LogEventHandler handler)
        {
            // Enabled even when handler is null or type matches no case.
            this._isEnable = true;

            if (handler != null)
            {
                lock (this._eventSynch)
                {
                    switch (type)
                    {
                        case MessageType.Debug:
                            this.OnDebugLogReceive += handler;
                            break;
                        case MessageType.Error:
                            this.OnErrorLogReceive += handler;
                            break;
                        case MessageType.Info:
                            this.OnInfoLogReceive += handler;
                            break;
                        case MessageType.Verbose:
                            this.OnVerboseLogReceive += handler;
                            break;
                    }
                }
            }
        }

        public void UnSubcribeEvent(MessageType type, LogEventHandler handler)
        {
            if (handler != null)
            {
                lock (this._eventSynch)
                {
                    switch (type)
                    {
                        case MessageType.Debug:
                            this.OnDebugLogReceive -= handler;
                            break;
                        case MessageType.Error:
                            this.OnErrorLogReceive -= handler;
                            break;
                        case MessageType.Info:
                            this.OnInfoLogReceive -= handler;
                            break;
                        case MessageType.Verbose:
                            this.OnVerboseLogReceive -= handler;
                            break;
                    }
                }

                // After the removal, queuing is switched off once no handler of any type remains.
                if (this.OnDebugLogReceive == null
                    && this.OnErrorLogReceive == null
                    && this.OnVerboseLogReceive == null
                    && this.OnInfoLogReceive == null)
                {
                    this._isEnable = false;
                }
            }
        }

        /// <summary>
        /// Logs the message and stack trace as one entry. It then logs the inner exception's
        /// message and stack trace as two entries, followed by those of the next inner level.
        /// Deeper levels are not logged, and an inner exception with an empty message skips both
        /// inner levels.
        /// </summary>
        public void TraceException(Exception ex)
        {
            if (ex != null)
            {
                this.TraceError(ex.Message + " " + ex.StackTrace);

                if (ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message))
                {
                    this.TraceError(ex.InnerException.Message);
                    this.TraceError(ex.InnerException.StackTrace);

                    if (ex.InnerException.InnerException != null)
                    {
                        this.TraceError(ex.InnerException.InnerException.Message);
                        this.TraceError(ex.InnerException.InnerException.StackTrace);
                    }
                }
            }
        }

        private void publishThread()
        {
            while (true)
            {
                //create new file if next day
                if (DateTime.Today != this._date)
                {
                    this._date = DateTime.Today;

                    // The new file is opened before the queue is drained, so messages handled in
                    // this pass go to it. If no file sink is registered, GetLogInstance creates
                    // and registers one, which receives nothing because it was never subscribed.
                    FileLogger fileLog = LogFactory.GetLogInstance(LogType.FileLog) as FileLogger;
                    if(fileLog != null)
                    {
                        fileLog.CreateNewLogFile();
                    }
                }

                // Handlers run while the queue lock is held, so a Trace call on another thread
                // waits until the whole batch has been delivered.
                lock (this._messageQueue)
                {
                    while (this._messageQueue.Count > 0)
                    {
                        LogMessage message = this._messageQueue.Dequeue();

                        LogEventArgs args
                            = new LogEventArgs()
                            {
                                Type = message.Type,
                                Message = message.Message
                            };

                        switch (message.Type)
                        {
                            case MessageType.Debug:
                                // Copying the delegate first means an unsubscribe on another
                                // thread cannot null it between the check and the call. Handlers
                                // receive a null sender.
                                LogEventHandler debugHandler = this.OnDebugLogReceive;
                                if (debugHandler != null)
                                {
                                    debugHandler(null, args);
                                }
                                break;
                            case MessageType.Error:
                                LogEventHandler errorHandler = this.OnErrorLogReceive;
                                if (errorHandler != null)
                                {
                                    errorHandler(null, args);
                                }
                                break;
                            case MessageType.Info:
                                LogEventHandler infoHandler = this.OnInfoLogReceive;
                                if (infoHandler != null)
                                {
                                    infoHandler(null, args);
                                }
                                break;
                            case MessageType.Verbose:
                                LogEventHandler verboseHandler = this.OnVerboseLogReceive;
                                if (verboseHandler != null)
                                {
                                    verboseHandler(null, args);
                                }
                                break;
                        }
                    }
                }

                // A message waits up to about 30 ms, plus handler time, before delivery.
                Thread.Sleep(30);
            }
        }

        /// <summary>
        /// Bridge for Microsoft.Extensions.Logging. Warning maps to Info. Critical logs the
        /// formatted message and then the exception, if any.
        /// LogLevel.None throws.
        /// </summary>
        public void Log<TState>(
            LogLevel logLevel,
            EventId eventId,
            TState state,
            Exception exception,
            Func<TState, Exception, string> formatter)
        {
            // The formatter runs before the level is checked, and an empty result returns early,
            // so a Critical call with an empty message drops its exception as well.
            var message = formatter(state, exception);
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            switch (logLevel)
            {
                case LogLevel.Trace:
                case LogLevel.Debug:
                    this.TraceDebug(message);
                    break;
                case LogLevel.Information:
                    this.TraceInfo(message);
                    break;
                case LogLevel.Warning:
                    this.TraceInfo(message);
                    break;
                case LogLevel.Error:
                    this.TraceError(message);
                    break;
                case LogLevel.Critical:
                    this.TraceError(message);
                    // Does nothing when exception is null.
                    this.TraceException(exception);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(logLevel));
            }
        }

        /// <summary>
        /// Always true; messages are instead dropped at enqueue time when no handler is subscribed.
        /// </summary>
        public bool IsEnabled(LogLevel logLevel)
        {
            return true;
        }

        public IDisposable BeginScope<TState>(TState state)
        {
            // A null scope is allowed by using statements, which skip disposal of null.
            return null;
        }
    }
}
