namespace BotGateway.Services.Logger
{
    public interface ILogger
    {
        void TraceVerbose(string message);
        void TraceInfo(string message);
        void TraceError(string message); 
        void TraceDebug(string message);
        bool Init();
        void Close();
    }

    public interface ISubcribeLogger
    {
        void Subcribe(MessageType types);
        void UnSubcribe(MessageType types);
        bool Init();
        void Close(); 
    }

    public delegate void LogEventHandler(object sender, LogEventArgs arg);

    /// <summary>
    /// Single-bit values, so levels combine: Debug | Info is 0x05.
    /// </summary>
    [System.Flags]
    public enum MessageType
    {
        None = 0x00,
        Debug = 0x01,
        Verbose = 0x02,
        Info = 0x04,
        Error = 0x08,
        // The MEL bridge logs warnings as Info, so a Warning subscription is an Info one.
        Warning = Info
    }

    /// <summary>
    /// Combinable the same way; Insights is 0x10.
    /// </summary>
    [System.Flags]
    public enum LogType
    {
        None = 0x00,
        BaseLog = 0x01,
        FileLog = 0x02,
        UILog = 0x04,
        EventLog = 0x08,
        Insights = 0x10,
        // Other names the tray app and the recorder use for the file sink.
        FileLogger = FileLog,
        File = FileLog,
    }
    

    public delegate void UILogEventHandler(object sender, LogEventArgs e);
}
