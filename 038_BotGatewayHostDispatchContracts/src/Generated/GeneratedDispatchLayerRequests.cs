namespace BotGateway.Host.Dispatch.Contracts.Generated
{
    /// <summary>
    /// Each request type carries its own operands, a Ticket for correlation, and a Request tag that
    /// defaults to the matching enum member so the dispatcher can route it.
    /// </summary>
    public class ICreateService_AddTwoNumsRequest : IDispatchLayerRequest
    {
        /// <summary>
        /// The sum of a and b can overflow int; these fields do not guard against that.
        /// </summary>
        public int a { get; set; }
        public int b { get; set; }
        
        public System.Guid Ticket { get; set; }
        /// <summary>
        /// Keep this default in step with the class name; a mismatched tag would route the message
        /// to a different handler.
        /// </summary>
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.ICreateService_AddTwoNumsRequest;
    }
    
    public class IRpaJobManagementService_AddTwoNumsRequest : IDispatchLayerRequest
    {
        public int a { get; set; }
        public int b { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IRpaJobManagementService_AddTwoNumsRequest;
    }
    
    /// <summary>
    /// Asks for the next job for the bot identified by botId.
    /// </summary>
    public class IRpaJobManagementService_GetNextRpaJobRequest : IDispatchLayerRequest
    {
        public System.Guid botId { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IRpaJobManagementService_GetNextRpaJobRequest;
    }
    
    /// <summary>
    /// Adds a log entry to a job run; level uses the bot service's RpaJobRunLogLevel enum.
    /// </summary>
    public class IRpaJobManagementService_CreateRpaJobRunLogRequest : IDispatchLayerRequest
    {
        public System.Guid runId { get; set; }
        public string message { get; set; }
        public BotService.Client.Contracts.RpaJob.RpaJobRunLogLevel level { get; set; }
        /// <summary>
        /// The bot-side timestamp is held as an int, which limits its range to 32-bit values.
        /// </summary>
        public int botLocalTimeStamp { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IRpaJobManagementService_CreateRpaJobRunLogRequest;
    }
    
    /// <summary>
    /// Unlike the run-based requests, which use a Guid runId, this one identifies the job by an int
    /// jobID.
    /// </summary>
    public class IRpaJobManagementService_FinishRpaJobRequest : IDispatchLayerRequest
    {
        public int jobID { get; set; }
        public BotService.Client.Contracts.RpaJob.RpaJobStatus status { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IRpaJobManagementService_FinishRpaJobRequest;
    }
    
    /// <summary>
    /// payload is an opaque string that is forwarded without being parsed here.
    /// </summary>
    public class IRpaJobManagementService_CreateRpaJobRequest : IDispatchLayerRequest
    {
        public System.Guid automationId { get; set; }
        public string payload { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IRpaJobManagementService_CreateRpaJobRequest;
    }
    
    public class IRpaJobManagementService_UpdateRunstampRequest : IDispatchLayerRequest
    {
        public System.Guid runId { get; set; }
        public string runstamp { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IRpaJobManagementService_UpdateRunstampRequest;
    }
    
    /// <summary>
    /// An asset is identified by both automationId and assetId.
    /// </summary>
    public class IRpaJobManagementService_DownloadAssetRequest : IDispatchLayerRequest
    {
        public System.Guid automationId { get; set; }
        public System.Guid assetId { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IRpaJobManagementService_DownloadAssetRequest;
    }
    
    public class IRpaJobManagementService_GetAssignedAutomationsForBotRequest : IDispatchLayerRequest
    {
        public System.Guid botId { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IRpaJobManagementService_GetAssignedAutomationsForBotRequest;
    }
    
    public class IBotManagementService_AddTwoNumsRequest : IDispatchLayerRequest
    {
        public int a { get; set; }
        public int b { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_AddTwoNumsRequest;
    }
    
    public class IBotManagementService_GetMaintenanceModeRequest : IDispatchLayerRequest
    {
        public System.Guid botId { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_GetMaintenanceModeRequest;
    }
    
    /// <summary>
    /// The property named request holds the DTO and is separate from the Request routing tag below;
    /// the two are easy to confuse.
    /// </summary>
    public class IBotManagementService_UpdateGatewayInfoRequest : IDispatchLayerRequest
    {
        public BotService.Client.Contracts.Bot.UpdateBotRequestDTO request { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_UpdateGatewayInfoRequest;
    }
    
    public class IBotManagementService_GetBotRelayListenerConnectionDTORequest : IDispatchLayerRequest
    {
        public System.Guid botId { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_GetBotRelayListenerConnectionDTORequest;
    }
    
    /// <summary>
    /// Has no properties other than the Ticket and the routing tag; the handler calls the service
    /// without arguments.
    /// </summary>
    public class IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringRequest : IDispatchLayerRequest
    {
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringRequest;
    }
    
    public class IBotManagementService_GetBotTableSasUrlRequest : IDispatchLayerRequest
    {
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_GetBotTableSasUrlRequest;
    }
    
    public class IDispatchLayerStreamService_CloseRemoteStreamRequest : IDispatchLayerRequest
    {
        public System.Guid streamId { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IDispatchLayerStreamService_CloseRemoteStreamRequest;
    }
    
    /// <summary>
    /// data holds string key/value pairs, and sizeHint is a long, so it can express sizes beyond
    /// int range.
    /// </summary>
    public class IDispatchLayerStreamService_CreateRemoteTempStreamRequest : IDispatchLayerRequest
    {
        public System.Collections.Generic.Dictionary<string, string> data { get; set; }
        public string mimeType { get; set; }
        public long sizeHint { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IDispatchLayerStreamService_CreateRemoteTempStreamRequest;
    }
    
    /// <summary>
    /// The range is given as start and length, both long, rather than as start and end.
    /// </summary>
    public class IDispatchLayerStreamService_GetRemoteStreamBytesRequest : IDispatchLayerRequest
    {
        public System.Guid streamId { get; set; }
        public long start { get; set; }
        public long length { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IDispatchLayerStreamService_GetRemoteStreamBytesRequest;
    }
    
    /// <summary>
    /// position is the offset in the remote stream at which data is written.
    /// </summary>
    public class IDispatchLayerStreamService_WriteRemoteStreamRequest : IDispatchLayerRequest
    {
        public System.Guid streamId { get; set; }
        public long position { get; set; }
        public byte[] data { get; set; }
        
        public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IDispatchLayerStreamService_WriteRemoteStreamRequest;
    }
}
