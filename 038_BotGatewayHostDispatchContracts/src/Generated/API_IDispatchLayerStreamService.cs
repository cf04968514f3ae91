#pragma warning disable
using System;
using System.Collections.Generic;
using BotService.Client.Contracts;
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
    /// Replies to CloseRemoteStream; Result is the plain bool the service returns, with no
    /// OperationResult wrapper.
    /// </summary>
    public class IDispatchLayerStreamService_CloseRemoteStreamResponse : IDispatchLayerResponse
    {
		public bool Result { get; set; }
        /// <summary>Request ID</summary>
		public System.Guid Ticket { get; set; }
		public System.Collections.Generic.Dictionary<string, string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IDispatchLayerStreamService_CloseRemoteStreamResponse;
    }

    /// <summary>
    /// Replies to CreateRemoteTempStream with the StreamToken the caller uses for later stream
    /// calls.
    /// </summary>
    public class IDispatchLayerStreamService_CreateRemoteTempStreamResponse : IDispatchLayerResponse
    {
		public StreamToken Result { get; set; }
        /// <summary>Request ID</summary>
		public System.Guid Ticket { get; set; }
		public System.Collections.Generic.Dictionary<string, string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IDispatchLayerStreamService_CreateRemoteTempStreamResponse;
    }

    /// <summary>
    /// Carries the requested byte range; Result may be shorter than the asked length or null when
    /// Errors is filled.
    /// </summary>
    public class IDispatchLayerStreamService_GetRemoteStreamBytesResponse : IDispatchLayerResponse
    {
		public byte[] Result { get; set; }
        /// <summary>Request ID</summary>
		public System.Guid Ticket { get; set; }
		public System.Collections.Generic.Dictionary<string, string> Errors { get; set; }
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IDispatchLayerStreamService_GetRemoteStreamBytesResponse;
    }

    /// <summary>
    /// Replies to WriteRemoteStream; the bool is passed through from the service unchanged.
    /// </summary>
    public class IDispatchLayerStreamService_WriteRemoteStreamResponse : IDispatchLayerResponse
    {
		public bool Result { get; set; }
        /// <summary>Request ID</summary>
		public System.Guid Ticket { get; set; }
		public System.Collections.Generic.Dictionary<string, string> Errors { get; set; }
        /// <summary>
        /// Each stream reply fixes its own response code by default so a reader can tell the
        /// payload type before decoding.
        /// </summary>
        public DispatchLayerResponse Response { get; set; } = DispatchLayerResponse.IDispatchLayerStreamService_WriteRemoteStreamResponse;
    }

}
