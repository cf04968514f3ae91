/*
 * Collects trace messages from any thread into a queue and delivers them on one background thread
 * to the handlers registered for each message type. Each Trace call prefixes the text with the
 * local time and the type, then enqueues it, but only while logging is enabled; SubcribeEvent
 * turns logging on and removing the last handler turns it off. Init starts the publish thread,
 * which drains the queue every 30 ms, and queued messages wait until it runs. The queue is guarded
 * by locking the queue itself and the five handler fields by _eventSynch; the publisher takes the
 * queue lock first, then _eventSynch.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading;
using RenneVo.DMS.Utilities;

namespace RenneVo.Common.Logger
{
    #region Type

    /// <summary>
    /// log type
    /// </summary>
    [Flags]
    public enum MessageType
    {
        /// <summary>
        /// null message type
        /// </summary>
        None = 0,
        /// <summary>
        /// debug info
        /// </summary>
        Debug = 1 << 0,
        /// <summary>
        /// warning info
        /// </summary>
        Warning = 1 << 1,
        /// <summary>
        /// normal info
        /// </summary>
        Info = 1 << 2,
        /// <summary>
        /// error info
        /// </summary>
        Error = 1 << 3,
        /// <summary>
        /// verbose info
        /// </summary>
        Verbose = 1 << 4,
        /// <summary>
        /// success info
        /// </summary>
        Success = 1 << 5,
        /// <summary>
        /// failure info
        /// </summary>
        Failed = 1 << 6,
        /// <summary>
        /// every message type
        /// </summary>
        All = Debug | Warning | Info | Error | Verbose | Success | Failed,
    }

    /// <summary>
    /// indicate log type
    /// </summary>
    [Flags]
    public enum LogType
    {
        /// <summary>
        /// none type
        /// </summary>
        None = 0,
        /// <summary>
        /// base non function type
        /// </summary>
        BaseLog = 1 << 0,
        /// <summary>
        /// output log to file type
        /// </summary>
        File = 1 << 1,
        /// <summary>
        /// output log to callback type
        /// </summary>
        Callback = 1 << 2,
        /// <summary>
        /// remote log type
        /// </summary>
        RemoteLog = 1 << 3,
        /// <summary>
        /// output log to debug viewer type
        /// </summary>
        Debugview = 1 << 4,
        /// <summary>
        /// output log to diagnostic trace type
        /// </summary>
        Diagnostic = 1 << 5,
        /// <summary>
        /// service host log type
        /// </summary>
        ServiceLog = 1 << 6,
    }

    #endregion

    public class Logger : ILogger
    {
        /// <summary>
        /// Filled by Trace and drained by PublishThread, which both lock on this instance, so it
        /// also serves as the queue's lock object.
        /// </summary>
        private Queue<LogMessage> _messageQueue = new Queue<LogMessage>();
        /// <summary>
        /// Null until Init, which replaces it only when it is null or no longer alive, so a thread
        /// ended by Close can be started again.
        /// </summary>
        private Thread _publishThread;
        /// <summary>
        /// Guards the five handler fields and is held only around a switch, never while a handler
        /// runs.
        /// </summary>
        private object _eventSynch = new object();
        /// <summary>
        /// Decides whether Trace queues anything; it is written by SubcribeEvent and
        /// UnSubcribeEvent and read by Trace without a lock.
        /// </summary>
        private bool _isEnable;

        /// <summary>
        /// One multicast delegate per deliverable type; Success and Failed have no slot, so a
        /// message of either type would be dequeued with no handler called.
        /// </summary>
        private LogEventHandler OnVerboseLogReceive = null;
        private LogEventHandler OnInfoLogReceive = null;
        private LogEventHandler OnDebugLogReceive = null;
        private LogEventHandler OnErrorLogReceive = null;
        private LogEventHandler OnWarningLogReceive = null;

        /// <summary>
        /// Each of the five Trace methods only tags the message with its type and leaves the work
        /// to Trace.
        /// </summary>
        public void TraceWarning(string message)
        {
            Trace(MessageType.Warning, message);
        }

        public void TraceInfo(string message)
        {
            Trace(MessageType.Info, message);
        }

        public void TraceError(string message)
        {
            Trace(MessageType.Error, message);
        }

        public void TraceDebug(string message)
        {
            Trace(MessageType.Debug, message);
        }

        public void TraceVerbose(string message)
        {
            Trace(MessageType.Verbose, message);
        }

        /// <summary>
        /// Messages are dropped, not queued, until some handler subscribes.
        /// </summary>
        private void Trace(MessageType type, string message)
        {
            if (this._isEnable)
            {
                lock (this._messageQueue)
                {
                    // The text is formatted when Trace runs, not when it is delivered, so
                    // TraceError("disk full") stores the current local time followed by ": Error:
                    // disk full".
                    this._messageQueue.Enqueue(new LogMessage() { Type = type, Message = string.Format("{0}: {1}: {2}", DateTime.Now, type, message) });
                }
            }
        }

        /// <summary>
        /// Starts the publish thread; a second Init (re-init) keeps the running one. The thread is a
        /// background thread, since the service processes never close their log.
        /// </summary>
        public bool Init()
        {
            try
            {
                if (this._publishThread == null || !this._publishThread.IsAlive)
                {
                    this._publishThread = new Thread(new ThreadStart(this.PublishThread)) { IsBackground = true };
                    this._publishThread.Start();
                }

                return true;
            }
            catch (Exception)
            {
            }

            // Reached only when creating or starting the thread throws, and that exception is
            // discarded.
            return false;
        }

        public void Close()
        {
            try
            {
                if (this._publishThread != null)
                {
                    // Abort is the only way out of the publish loop; any exception it raises is
                    // swallowed, and messages still in the queue are not delivered.
                    this._publishThread.Abort();
                }
            }
            catch
            {
            }
        }

        public void SubcribeEvent(MessageType type, LogEventHandler handler)
        {
            // Set before the null check, so even a null handler, or a type that matches no case,
            // turns queueing on.
            this._isEnable = true;

            if (handler != null)
            {
                lock (this._eventSynch)
                {
                    // type must be exactly one of the five single flags; a combined value such as
                    // Debug | Error, or All, matches no case and subscribes nothing.
                    switch (type)
                    {
                        case MessageType.Debug:
                            this.OnDebugLogReceive += handler;
                            break;
                        case MessageType.Error:
                            this.OnErrorLogReceive += handler;
                            break;
                        case MessageType.Warning:
                            this.OnWarningLogReceive += handler;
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
            // A null handler returns at once and leaves _isEnable unchanged.
            if (handler != null)
            {
                lock (this._eventSynch)
                {
                    // Removing a handler that was never added leaves the field as it was.
                    switch (type)
                    {
                        case MessageType.Debug:
                            this.OnDebugLogReceive -= handler;
                            break;
                        case MessageType.Error:
                            this.OnErrorLogReceive -= handler;
                            break;
                        case MessageType.Warning:
                            this.OnWarningLogReceive -= handler;
                            break;
                        case MessageType.Info:
                            this.OnInfoLogReceive -= handler;
                            break;
                        case MessageType.Verbose:
                            this.OnVerboseLogReceive -= handler;
                            break;
                    }

                    // Logging switches off once the last handler is removed.
                    if (this.OnDebugLogReceive == null
                        && this.OnErrorLogReceive == null
                        && this.OnWarningLogReceive == null
                        && this.OnVerboseLogReceive == null
                        && this.OnInfoLogReceive == null)
                    {
                        this._isEnable = false;
                    }
                }
            }
        }

        /// <summary>
        /// Polls every 30 ms and hands each queued message to the handlers of its type.
        /// </summary>
        private void PublishThread()
        {
            while (true)
            {
                // The queue lock is held for the whole batch, including the handler calls, so
                // Trace on other threads blocks until the batch has been delivered.
                lock (this._messageQueue)
                {
                    // Drains everything queued so far before sleeping, so a message added during
                    // the sleep waits about 30 ms.
                    while (this._messageQueue.Count > 0)
                    {
                        LogMessage message = this._messageQueue.Dequeue();
                        // Copies the stored type and the pre-formatted text into the event
                        // arguments passed to every handler of that type.
                        LogEventArgs args = new LogEventArgs() { Type = message.Type, Message = message.Message };

                        LogEventHandler handler = null;
                        // Only the delegate reference is read under _eventSynch; delegates are
                        // immutable, so the copy keeps the handler list as it was at this moment
                        // even if a subscription changes during the call.
                        lock (this._eventSynch)
                        {
                            switch (message.Type)
                            {
                                case MessageType.Debug:
                                    handler = this.OnDebugLogReceive;
                                    break;
                                case MessageType.Error:
                                    handler = this.OnErrorLogReceive;
                                    break;
                                case MessageType.Warning:
                                    handler = this.OnWarningLogReceive;
                                    break;
                                case MessageType.Info:
                                    handler = this.OnInfoLogReceive;
                                    break;
                                case MessageType.Verbose:
                                    handler = this.OnVerboseLogReceive;
                                    break;
                            }
                        }

                        if (handler != null)
                        {
                            // Handlers run on the publish thread and receive a null sender.
                            handler(null, args);
                        }
                    }
                }

                Thread.Sleep(30);
            }
        }
    }
}
