/*
 * Declares the request messages of the dispatch layer. Each class holds one call's arguments as
 * public properties, plus a Ticket and a Request tag. The Request tag defaults to the
 * DispatchLayerRequest member with the same name as the class. That is the same value the matching
 * typed handler reports as RequestHandled, so a request created with new is already tagged for its
 * handler.
 */
using System;
using BotService.Contracts;
using BotService.Client.Contracts;
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Exchange;

using BotService.Client.Contracts.Bot;
using BotService.Client.Contracts.Webinar;
using BotService.Client.Contracts.Files;using BotService.Client.Contracts.Streaming;using BotService.Client.Contracts.Cache;using BotService.Client.Contracts.Misc;
namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    /// <summary>
    /// Holds the two int arguments a and b, which the handler passes to AddTwoNums in that order.
    /// </summary>
    public class ICreateService_AddTwoNumsRequest : IDispatchLayerRequest
    {
        public int a { get; set; }public int b { get; set; }
public System.Guid Ticket { get; set; }
        /// <summary>
        /// The property initializer runs when the object is constructed, so the tag is set without
        /// any work by the caller. The property stays writable.
        /// </summary>
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.ICreateService_AddTwoNumsRequest;
    }

    /// <summary>
    /// This request has no arguments besides Ticket and Request, because GetGatewayStatus takes
    /// none. The reboot and viewer-connecting requests have the same shape.
    /// </summary>
    public class IBotManagementService_GetGatewayStatusRequest : IDispatchLayerRequest
    {
public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_GetGatewayStatusRequest;
    }

    public class IBotManagementService_SetMaintenanceModeRequest : IDispatchLayerRequest
    {
        /// <summary>
        /// The handler passes this value unchanged to SetMaintenanceMode.
        /// </summary>
        public bool isMaintenanceMode { get; set; }
public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_SetMaintenanceModeRequest;
    }

    public class IBotManagementService_RebootGatewayMachineRequest : IDispatchLayerRequest
    {
public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_RebootGatewayMachineRequest;
    }

    /// <summary>
    /// runId is the only argument the handler forwards to TryCancelRunningJob.
    /// </summary>
    public class IBotManagementService_TryCancelRunningJobRequest : IDispatchLayerRequest
    {
        public System.Guid runId { get; set; }
public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_TryCancelRunningJobRequest;
    }

    public class IBotManagementService_BotViewerUserConnectingRequest : IDispatchLayerRequest
    {
public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_BotViewerUserConnectingRequest;
    }

    /// <summary>
    /// The two video requests have the same single-runId shape as the cancel request. Their
    /// handlers forward it to RequestVideoUploadFromBot and GetVideoUploadPercentage.
    /// </summary>
    public class IBotManagementService_RequestVideoUploadFromBotRequest : IDispatchLayerRequest
    {
        public System.Guid runId { get; set; }
public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_RequestVideoUploadFromBotRequest;
    }

    public class IBotManagementService_GetVideoUploadPercentageRequest : IDispatchLayerRequest
    {
        public System.Guid runId { get; set; }
public System.Guid Ticket { get; set; }
        public DispatchLayerRequest Request { get; set; } = DispatchLayerRequest.IBotManagementService_GetVideoUploadPercentageRequest;
    }
}
