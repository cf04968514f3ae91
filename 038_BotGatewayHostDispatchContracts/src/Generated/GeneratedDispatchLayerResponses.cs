using System;
using System.Collections.Generic;

namespace BotGateway.Host.Dispatch.Contracts.Generated
{
    /// <summary>
    /// Each response type carries a Result, the Ticket, an Errors map and a Response tag; the tag
    /// defaults to the matching enum member so receivers can pick the right type to deserialize.
    /// </summary>
    public class ICreateService_AddTwoNumsResponse : IDispatchLayerResponse
    {
        public int Result { get; set; }
        
        public System.Guid Ticket { get; set; }
        /// <summary>
        /// Errors defaults to null rather than an empty dictionary, so readers have to handle a
        /// null Errors.
        /// </summary>
        public System.Collections.Generic.Dictionary<string,string> Errors { get; set; }
        /// <summary>
        /// Keep this default in step with the class name; receivers rely on the tag to tell
        /// response types apart.
        /// </summary>
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.ICreateService_AddTwoNumsResponse;
    }
    
    public class IRpaJobManagementService_AddTwoNumsResponse : IDispatchLayerResponse
    {
        public int Result { get; set; }
        
        public System.Guid Ticket { get; set; }
        public System.Collections.Generic.Dictionary<string,string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IRpaJobManagementService_AddTwoNumsResponse;
    }
    
    /// <summary>
    /// Result is the bot service's OperationResult wrapper, so success and failure travel inside
    /// Result, separately from Errors.
    /// </summary>
    public class IRpaJobManagementService_GetNextRpaJobResponse : IDispatchLayerResponse
    {
        public BotService.Contracts.OperationResult<BotService.Client.Contracts.RpaJob.GetNextRpaJobResponse> Result { get; set; }
        
        public System.Guid Ticket { get; set; }
        public System.Collections.Generic.Dictionary<string,string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IRpaJobManagementService_GetNextRpaJobResponse;
    }
    
    public class IRpaJobManagementService_CreateRpaJobRunLogResponse : IDispatchLayerResponse
    {
        /// <summary>
        /// A non-generic OperationResult carries only the outcome and no payload.
        /// </summary>
        public BotService.Contracts.OperationResult Result { get; set; }
        
        public System.Guid Ticket { get; set; }
        public System.Collections.Generic.Dictionary<string,string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IRpaJobManagementService_CreateRpaJobRunLogResponse;
    }
    
    public class IRpaJobManagementService_FinishRpaJobResponse : IDispatchLayerResponse
    {
        public BotService.Contracts.OperationResult Result { get; set; }
        
        public System.Guid Ticket { get; set; }
        public System.Collections.Generic.Dictionary<string,string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IRpaJobManagementService_FinishRpaJobResponse;
    }
    
    public class IRpaJobManagementService_CreateRpaJobResponse : IDispatchLayerResponse
    {
        public BotService.Contracts.OperationResult Result { get; set; }
        
        public System.Guid Ticket { get; set; }
        public System.Collections.Generic.Dictionary<string,string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IRpaJobManagementService_CreateRpaJobResponse;
    }
    
    public class IRpaJobManagementService_UpdateRunstampResponse : IDispatchLayerResponse
    {
        public BotService.Contracts.OperationResult Result { get; set; }
        
        public System.Guid Ticket { get; set; }
        public System.Collections.Generic.Dictionary<string,string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IRpaJobManagementService_UpdateRunstampResponse;
    }
    
    public class IRpaJobManagementService_DownloadAssetResponse : IDispatchLayerResponse
    {
        public BotService.Contracts.OperationResult<BotService.Client.Contracts.Automation.DownloadAssetResponseDTO> Result { get; set; }
        
        public System.Guid Ticket { get; set; }
        public System.Collections.Generic.Dictionary<string,string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IRpaJobManagementService_DownloadAssetResponse;
    }
    
    public class IRpaJobManagementService_GetAssignedAutomationsForBotResponse : IDispatchLayerResponse
    {
        /// <summary>
        /// The list of automations is carried inside the generic OperationResult, so an empty list
        /// and a failed call can arrive in different shapes.
        /// </summary>
        public BotService.Contracts.OperationResult<System.Collections.Generic.List<BotService.Client.Contracts.Automation.AutomationDTO>> Result { get; set; }
        
        public System.Guid Ticket { get; set; }
        public System.Collections.Generic.Dictionary<string,string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IRpaJobManagementService_GetAssignedAutomationsForBotResponse;
    }
    
    public class IBotManagementService_AddTwoNumsResponse : IDispatchLayerResponse
    {
        public int Result { get; set; }
        
        public System.Guid Ticket { get; set; }
        public System.Collections.Generic.Dictionary<string,string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IBotManagementService_AddTwoNumsResponse;
    }
    
    public class IBotManagementService_GetMaintenanceModeResponse : IDispatchLayerResponse
    {
        /// <summary>
        /// The maintenance flag is a bool wrapped in OperationResult; a reader should check the
        /// result's outcome before relying on the flag.
        /// </summary>
        public BotService.Contracts.OperationResult<bool> Result { get; set; }
        
        public System.Guid Ticket { get; set; }
        public System.Collections.Generic.Dictionary<string,string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IBotManagementService_GetMaintenanceModeResponse;
    }
    
    public class IBotManagementService_UpdateGatewayInfoResponse : IDispatchLayerResponse
    {
        public BotService.Contracts.OperationResult Result { get; set; }
        
        public System.Guid Ticket { get; set; }
        public System.Collections.Generic.Dictionary<string,string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IBotManagementService_UpdateGatewayInfoResponse;
    }
}
