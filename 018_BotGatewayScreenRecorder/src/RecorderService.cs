using System;
using System.ServiceModel;
using System.Timers;
using System.Windows;

namespace BotGateway.ScreenRecorder
{
    /// <summary>
    /// Every operation returns a value, so callers block for the reply within the binding's send
    /// timeout.
    /// </summary>
    [ServiceContract]
    public interface IRecorderService
    {
        [OperationContract]
        bool Initialize(BotGateway.ScreenRecorder.Service.RecorderInformation info);

        [OperationContract]
        bool StartRecording(String fileName);

        [OperationContract]
        bool StopRecording(bool jobSuccess, bool isRestartBot);

        [OperationContract]
        bool UploadToPriorityQueue(String fileName);

        [OperationContract]
        bool Ping();

        [OperationContract]
        bool Shutdown();

        [OperationContract]
        Int32 GetUploadInfo(String fileName);
    }

    /// <summary>
    /// Two speed-up and two slow-down levels besides Normal.
    /// </summary>
    public enum RecordingUploadOption
    {
        Normal,
        SpeedUpLow,
        SpeedUpHigh,
        SlowDownLow,
        SlowDownHigh
    }

    public enum ThrottleOptions
    {
        None, Low, High
    }
}
