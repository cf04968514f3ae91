using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using RenneVo.DMS.Utilities;
using RenneVo.Common.IPC;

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
        FileLog = 1 << 1,
        /// <summary>
        /// output log to callback type
        /// </summary>
        CallBackLog = 1 << 2,
        /// <summary>
        /// remote log type
        /// </summary>
        RemoteLog = 1 << 3,
    }

    #endregion
}
