#pragma warning disable 1591

namespace BotGateway.Services.ScreenRecorderService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ScreenRecorderService.IRecorderService")]
    public interface IRecorderService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecorderService/Initialize", ReplyAction="http://tempuri.org/IRecorderService/InitializeResponse")]
        bool Initialize(BotGateway.Services.ScreenRecorderService.RecorderInformation info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecorderService/Initialize", ReplyAction="http://tempuri.org/IRecorderService/InitializeResponse")]
        System.Threading.Tasks.Task<bool> InitializeAsync(BotGateway.Services.ScreenRecorderService.RecorderInformation info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecorderService/StartRecording", ReplyAction="http://tempuri.org/IRecorderService/StartRecordingResponse")]
        bool StartRecording(string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecorderService/StartRecording", ReplyAction="http://tempuri.org/IRecorderService/StartRecordingResponse")]
        System.Threading.Tasks.Task<bool> StartRecordingAsync(string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecorderService/StopRecording", ReplyAction="http://tempuri.org/IRecorderService/StopRecordingResponse")]
        bool StopRecording(bool jobSuccess, bool isRestartBot);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecorderService/StopRecording", ReplyAction="http://tempuri.org/IRecorderService/StopRecordingResponse")]
        System.Threading.Tasks.Task<bool> StopRecordingAsync(bool jobSuccess, bool isRestartBot);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecorderService/UploadToPriorityQueue", ReplyAction="http://tempuri.org/IRecorderService/UploadToPriorityQueueResponse")]
        bool UploadToPriorityQueue(string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecorderService/UploadToPriorityQueue", ReplyAction="http://tempuri.org/IRecorderService/UploadToPriorityQueueResponse")]
        System.Threading.Tasks.Task<bool> UploadToPriorityQueueAsync(string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecorderService/Ping", ReplyAction="http://tempuri.org/IRecorderService/PingResponse")]
        bool Ping();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecorderService/Ping", ReplyAction="http://tempuri.org/IRecorderService/PingResponse")]
        System.Threading.Tasks.Task<bool> PingAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecorderService/Shutdown", ReplyAction="http://tempuri.org/IRecorderService/ShutdownResponse")]
        bool Shutdown();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecorderService/Shutdown", ReplyAction="http://tempuri.org/IRecorderService/ShutdownResponse")]
        System.Threading.Tasks.Task<bool> ShutdownAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecorderService/GetUploadInfo", ReplyAction="http://tempuri.org/IRecorderService/GetUploadInfoResponse")]
        int GetUploadInfo(string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecorderService/GetUploadInfo", ReplyAction="http://tempuri.org/IRecorderService/GetUploadInfoResponse")]
        System.Threading.Tasks.Task<int> GetUploadInfoAsync(string fileName);
    }
}
#pragma warning restore 1591
