#pragma warning disable 1591

namespace BotGateway.Services.ScreenRecorderService {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RecorderServiceClient : System.ServiceModel.ClientBase<BotGateway.Services.ScreenRecorderService.IRecorderService>, BotGateway.Services.ScreenRecorderService.IRecorderService {
        
        public RecorderServiceClient() {
        }
        
        public RecorderServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RecorderServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RecorderServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RecorderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        public bool Initialize(BotGateway.Services.ScreenRecorderService.RecorderInformation info) {
            return base.Channel.Initialize(info);
        }
        
        public System.Threading.Tasks.Task<bool> InitializeAsync(BotGateway.Services.ScreenRecorderService.RecorderInformation info) {
            return base.Channel.InitializeAsync(info);
        }
        
        public bool StartRecording(string fileName) {
            return base.Channel.StartRecording(fileName);
        }
        
        public System.Threading.Tasks.Task<bool> StartRecordingAsync(string fileName) {
            return base.Channel.StartRecordingAsync(fileName);
        }
        
        public bool StopRecording(bool jobSuccess, bool isRestartBot) {
            return base.Channel.StopRecording(jobSuccess, isRestartBot);
        }
        
        public System.Threading.Tasks.Task<bool> StopRecordingAsync(bool jobSuccess, bool isRestartBot) {
            return base.Channel.StopRecordingAsync(jobSuccess, isRestartBot);
        }
        
        public bool UploadToPriorityQueue(string fileName) {
            return base.Channel.UploadToPriorityQueue(fileName);
        }
        
        public System.Threading.Tasks.Task<bool> UploadToPriorityQueueAsync(string fileName) {
            return base.Channel.UploadToPriorityQueueAsync(fileName);
        }
        
        public bool Ping() {
            return base.Channel.Ping();
        }
        
        public System.Threading.Tasks.Task<bool> PingAsync() {
            return base.Channel.PingAsync();
        }
        
        public bool Shutdown() {
            return base.Channel.Shutdown();
        }
        
        public System.Threading.Tasks.Task<bool> ShutdownAsync() {
            return base.Channel.ShutdownAsync();
        }
        
        public int GetUploadInfo(string fileName) {
            return base.Channel.GetUploadInfo(fileName);
        }
        
        public System.Threading.Tasks.Task<int> GetUploadInfoAsync(string fileName) {
            return base.Channel.GetUploadInfoAsync(fileName);
        }
    }
}
#pragma warning restore 1591
