namespace RenneVo.Common.Logger
{
    /// <summary>
    /// Log instance of LogType.RemoteLog: it logs nothing locally and hands its endpoint and log id to
    /// the RemoteLoggerInit callback given to LogFactory.Create, which opens the remote channel.
    /// </summary>
    public class RemoteLogger
    {
        public RemoteLoggerInit OnRemoteLoggerInit { get; set; }

        public string RemoteIp { get; set; }

        public int Port { get; set; }

        public string LogId { get; set; }

        /// <summary>
        /// Returns false when no callback was given.
        /// </summary>
        public bool Init()
        {
            if (OnRemoteLoggerInit == null)
            {
                return false;
            }

            OnRemoteLoggerInit(RemoteIp, Port, LogId);
            return true;
        }

        public void Close()
        {
            OnRemoteLoggerInit = null;
        }
    }
}
