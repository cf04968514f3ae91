#pragma warning disable
using System;
using System.Collections.Generic;
using BotService.Client.Contracts.Bot;
using BotService.Contracts;
using Autofac;
using BotGateway.Host.Dispatch.Contracts.IOC;
using BotService.Client.Contracts.IOC;
using DRAROLIO;
using DRAROLIO.Communication.Exchange.MessagePack;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using DRAROLIO.Communication.Contracts.Exchange;

namespace BotGateway.Host.Dispatch.Contracts.Generated
{
    /// <summary>
    /// Response envelope for GetBotRelayListenerConnectionDTO; Result carries the operation outcome
    /// and Ticket pairs it with the request that asked for it.
    /// </summary>
    public class IBotManagementService_GetBotRelayListenerConnectionDTOResponse : IDispatchLayerResponse
    {
		public OperationResult<BotRelayListenerConnectionDTO> Result { get; set; }
        /// <summary>Request ID</summary>
		public System.Guid Ticket { get; set; }
		public System.Collections.Generic.Dictionary<string, string> Errors { get; set; }
        /// <summary>
        /// The default code ties this type to its DispatchLayerResponse entry, so changing either
        /// side breaks matching of replies.
        /// </summary>
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IBotManagementService_GetBotRelayListenerConnectionDTOResponse;
    }

    /// <summary>
    /// Envelope for the storage upload connection string call; Errors holds keyed messages
    /// alongside Result.
    /// </summary>
    public class IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringResponse : IDispatchLayerResponse
    {
		public OperationResult<BotGatewayUploadConnStringDTO> Result { get; set; }
        /// <summary>Request ID</summary>
		public System.Guid Ticket { get; set; }
		public System.Collections.Generic.Dictionary<string, string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IBotManagementService_GetBotGatewayStorageAccountUploadConnectionStringResponse;
    }

    /// <summary>
    /// Envelope for the table SAS URL call, built the same way as the other bot management replies.
    /// </summary>
    public class IBotManagementService_GetBotTableSasUrlResponse : IDispatchLayerResponse
    {
		public OperationResult<BotTableSasUrlDTO> Result { get; set; }
        /// <summary>Request ID</summary>
		public System.Guid Ticket { get; set; }
		public System.Collections.Generic.Dictionary<string, string> Errors { get; set; }
        /// <summary>
        /// Must match the enum member of the same name, which is the code sent on the wire.
        /// </summary>
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IBotManagementService_GetBotTableSasUrlResponse;
    }

}
