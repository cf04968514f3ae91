/*
 * Turns a wrapped dispatch-layer request into a call on a service and sends the service's result
 * back. TypedRequestHandlerBase unwraps the request into its concrete type and hands it to
 * HandleRequestAsync. Each derived handler gets one service through its constructor, reads the
 * arguments off the request, calls the matching service method, puts the return value into the
 * Result of a new response object, and passes that object to the sendResponse callback. Each
 * handler reports through RequestHandled the DispatchLayerRequest value it serves, which is the
 * same value its request class carries as its Request tag. Apart from the service reference, the
 * handlers keep no state between requests.
 */
using System;
using System.Threading.Tasks;

using BotService.Contracts;
using BotService.Client.Contracts;
using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Pipeline;
using Microsoft.Extensions.Logging;

using BotService.Client.Contracts.Bot;
using BotService.Client.Contracts.Webinar;
using BotService.Client.Contracts.Files;using BotService.Client.Contracts.Streaming;using BotService.Client.Contracts.Cache;using BotService.Client.Contracts.Misc;using BotGateway.Client.Dispatch.Contracts.Generated;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
    /// <summary>
    /// Generic base that limits TRequest to IDispatchLayerRequest types, so unwrapping yields a
    /// typed object. Derived classes supply only the tag and the typed handling, and the
    /// unwrap-and-forward step lives here once.
    /// </summary>
    public abstract class TypedRequestHandlerBase<TRequest> : ITypedRequestHandler<TRequest>
        where TRequest : IDispatchLayerRequest
    {
        /// <summary>
        /// Each derived handler sets this to the DispatchLayerRequest member named after its
        /// request class, the same value that class uses as its default Request tag.
        /// </summary>
        public abstract DispatchLayerRequest RequestHandled { get; }

        /// <summary>
        /// Entry point for callers that hold only an IRequestWrapper. It returns the Task from
        /// HandleRequestAsync unchanged, so completion and exceptions from the handling reach the
        /// caller through that Task.
        /// </summary>
        public Task HandleWrappedRequestAsync(IRequestWrapper wrappedRequest, Func<IResponse, Task> sendResponse)
        {
            // The wrapper does the whole conversion. This method makes no type or tag check of its
            // own, so it depends on receiving a wrapper that actually holds a TRequest.
            var command = wrappedRequest.UnwrapRequest<TRequest>();
            return HandleRequestAsync(command, sendResponse);
        }

        /// <summary>
        /// Each handler below calls sendResponse exactly once, after its service call has returned.
        /// If the service call throws, sendResponse is not called and the exception comes out of
        /// the returned Task instead.
        /// </summary>
        public abstract Task HandleRequestAsync(TRequest request, Func<IResponse, Task> sendResponse);
    }

    /// <summary>
    /// Serves ICreateService_AddTwoNumsRequest by calling ICreateService. It is the only handler
    /// here built on a synchronous service method.
    /// </summary>
    public class ICreateService_AddTwoNumsRequest_TypedRequestHandler : TypedRequestHandlerBase<ICreateService_AddTwoNumsRequest>
    {
        /// <summary>
        /// The constructor supplies the service once, and this handler reuses it for every request
        /// it serves.
        /// </summary>
        private ICreateService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.ICreateService_AddTwoNumsRequest;

        public ICreateService_AddTwoNumsRequest_TypedRequestHandler(ICreateService svc)
        {
            _svc = svc;
        }

        /// <summary>
        /// Unlike the other handlers, this one is not async. AddTwoNums is called synchronously and
        /// the Task from sendResponse is returned directly. As a result, an exception from
        /// AddTwoNums is thrown straight out of this call and out of HandleWrappedRequestAsync,
        /// rather than arriving as a faulted Task.
        /// </summary>
        public override Task HandleRequestAsync(ICreateService_AddTwoNumsRequest command, Func<IResponse, Task> sendResponse)
        {
            // For example, with a = 2 and b = 3 the service receives AddTwoNums(2, 3), and
            // whatever it returns becomes Result unchanged.
            var result = _svc.AddTwoNums(command.a, command.b);
            ICreateService_AddTwoNumsResponse response = new ICreateService_AddTwoNumsResponse();
            response.Result = result;

            return sendResponse(response);
        }

    }

    /// <summary>
    /// Calls GetGatewayStatus on the injected IBotManagementService and returns its result. Like
    /// all handlers from here on, it awaits both the service call and sendResponse.
    /// </summary>
    public class IBotManagementService_GetGatewayStatusRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_GetGatewayStatusRequest>
    {
        private IBotManagementService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IBotManagementService_GetGatewayStatusRequest;

        public IBotManagementService_GetGatewayStatusRequest_TypedRequestHandler(IBotManagementService svc)
        {
            _svc = svc;
        }

        /// <summary>
        /// The service is awaited first, so the response is built only from a completed result.
        /// Because sendResponse is also awaited, the Task returned here completes only after the
        /// response has been handed off.
        /// </summary>
        public override async Task HandleRequestAsync(IBotManagementService_GetGatewayStatusRequest command, Func<IResponse, Task> sendResponse)
        {
            // No request fields are read here; the request only serves to select this handler.
            var result = await _svc.GetGatewayStatus();
            IBotManagementService_GetGatewayStatusResponse response = new IBotManagementService_GetGatewayStatusResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }

    public class IBotManagementService_SetMaintenanceModeRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_SetMaintenanceModeRequest>
    {
        private IBotManagementService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IBotManagementService_SetMaintenanceModeRequest;

        public IBotManagementService_SetMaintenanceModeRequest_TypedRequestHandler(IBotManagementService svc)
        {
            _svc = svc;
        }

        public override async Task HandleRequestAsync(IBotManagementService_SetMaintenanceModeRequest command, Func<IResponse, Task> sendResponse)
        {
            // The bool from the request is passed straight through, with no validation in this
            // handler.
            var result = await _svc.SetMaintenanceMode(command.isMaintenanceMode);
            IBotManagementService_SetMaintenanceModeResponse response = new IBotManagementService_SetMaintenanceModeResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }

    public class IBotManagementService_RebootGatewayMachineRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_RebootGatewayMachineRequest>
    {
        private IBotManagementService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IBotManagementService_RebootGatewayMachineRequest;

        public IBotManagementService_RebootGatewayMachineRequest_TypedRequestHandler(IBotManagementService svc)
        {
            _svc = svc;
        }

        public override async Task HandleRequestAsync(IBotManagementService_RebootGatewayMachineRequest command, Func<IResponse, Task> sendResponse)
        {
            // The response is sent only once RebootGatewayMachine returns. The handler adds no
            // timeout, so if that call never completes, no response is sent.
            var result = await _svc.RebootGatewayMachine();
            IBotManagementService_RebootGatewayMachineResponse response = new IBotManagementService_RebootGatewayMachineResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }

    public class IBotManagementService_TryCancelRunningJobRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_TryCancelRunningJobRequest>
    {
        private IBotManagementService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IBotManagementService_TryCancelRunningJobRequest;

        public IBotManagementService_TryCancelRunningJobRequest_TypedRequestHandler(IBotManagementService svc)
        {
            _svc = svc;
        }

        public override async Task HandleRequestAsync(IBotManagementService_TryCancelRunningJobRequest command, Func<IResponse, Task> sendResponse)
        {
            // command.runId is forwarded unchanged. The service decides what happens for a run it
            // does not know, and its result is returned as it is.
            var result = await _svc.TryCancelRunningJob(command.runId);
            IBotManagementService_TryCancelRunningJobResponse response = new IBotManagementService_TryCancelRunningJobResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }

    public class IBotManagementService_BotViewerUserConnectingRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_BotViewerUserConnectingRequest>
    {
        private IBotManagementService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IBotManagementService_BotViewerUserConnectingRequest;

        public IBotManagementService_BotViewerUserConnectingRequest_TypedRequestHandler(IBotManagementService svc)
        {
            _svc = svc;
        }

        public override async Task HandleRequestAsync(IBotManagementService_BotViewerUserConnectingRequest command, Func<IResponse, Task> sendResponse)
        {
            // BotViewerUserConnecting takes no arguments, so nothing from the request reaches the
            // service.
            var result = await _svc.BotViewerUserConnecting();
            IBotManagementService_BotViewerUserConnectingResponse response = new IBotManagementService_BotViewerUserConnectingResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }

    public class IBotManagementService_RequestVideoUploadFromBotRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_RequestVideoUploadFromBotRequest>
    {
        private IBotManagementService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IBotManagementService_RequestVideoUploadFromBotRequest;

        public IBotManagementService_RequestVideoUploadFromBotRequest_TypedRequestHandler(IBotManagementService svc)
        {
            _svc = svc;
        }

        public override async Task HandleRequestAsync(IBotManagementService_RequestVideoUploadFromBotRequest command, Func<IResponse, Task> sendResponse)
        {
            // runId is passed through exactly as received, the same as in the cancel and
            // upload-percentage handlers.
            var result = await _svc.RequestVideoUploadFromBot(command.runId);
            IBotManagementService_RequestVideoUploadFromBotResponse response = new IBotManagementService_RequestVideoUploadFromBotResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }

    public class IBotManagementService_GetVideoUploadPercentageRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_GetVideoUploadPercentageRequest>
    {
        private IBotManagementService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IBotManagementService_GetVideoUploadPercentageRequest;

        public IBotManagementService_GetVideoUploadPercentageRequest_TypedRequestHandler(IBotManagementService svc)
        {
            _svc = svc;
        }

        public override async Task HandleRequestAsync(IBotManagementService_GetVideoUploadPercentageRequest command, Func<IResponse, Task> sendResponse)
        {
            // The handler does no reading or polling loop of its own. Each request produces one
            // service call and one response with whatever value the service reports at that
            // moment.
            var result = await _svc.GetVideoUploadPercentage(command.runId);
            IBotManagementService_GetVideoUploadPercentageResponse response = new IBotManagementService_GetVideoUploadPercentageResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }

    public class IBotManagementService_SendFileToBotRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_SendFileToBotRequest>
    {
        private IBotManagementService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IBotManagementService_SendFileToBotRequest;

        public IBotManagementService_SendFileToBotRequest_TypedRequestHandler(IBotManagementService svc)
        {
            _svc = svc;
        }

        public override async Task HandleRequestAsync(IBotManagementService_SendFileToBotRequest command, Func<IResponse, Task> sendResponse)
        {
            // command.fileDTO is forwarded as received; this handler does not inspect it.
            var result = await _svc.SendFileToBot(command.fileDTO);
            IBotManagementService_SendFileToBotResponse response = new IBotManagementService_SendFileToBotResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }

    public class IBotManagementService_InitiateGetFileFromBotRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_InitiateGetFileFromBotRequest>
    {
        private IBotManagementService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IBotManagementService_InitiateGetFileFromBotRequest;

        public IBotManagementService_InitiateGetFileFromBotRequest_TypedRequestHandler(IBotManagementService svc)
        {
            _svc = svc;
        }

        public override async Task HandleRequestAsync(IBotManagementService_InitiateGetFileFromBotRequest command, Func<IResponse, Task> sendResponse)
        {
            // InitiateGetFileFromBot, IsGetFileFromBotReady and GetFileFromBot are three separate
            // handlers that share no state. Any link between the result of the initiate call and
            // the transferId passed to the other two is kept by the service and the caller, not
            // here.
            var result = await _svc.InitiateGetFileFromBot();
            IBotManagementService_InitiateGetFileFromBotResponse response = new IBotManagementService_InitiateGetFileFromBotResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }

    public class IBotManagementService_IsGetFileFromBotReadyRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_IsGetFileFromBotReadyRequest>
    {
        private IBotManagementService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IBotManagementService_IsGetFileFromBotReadyRequest;

        public IBotManagementService_IsGetFileFromBotReadyRequest_TypedRequestHandler(IBotManagementService svc)
        {
            _svc = svc;
        }

        public override async Task HandleRequestAsync(IBotManagementService_IsGetFileFromBotReadyRequest command, Func<IResponse, Task> sendResponse)
        {
            // command.transferId is forwarded unchanged, and the service's answer becomes Result.
            var result = await _svc.IsGetFileFromBotReady(command.transferId);
            IBotManagementService_IsGetFileFromBotReadyResponse response = new IBotManagementService_IsGetFileFromBotReadyResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }

    public class IBotManagementService_GetFileFromBotRequest_TypedRequestHandler : TypedRequestHandlerBase<IBotManagementService_GetFileFromBotRequest>
    {
        private IBotManagementService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IBotManagementService_GetFileFromBotRequest;

        public IBotManagementService_GetFileFromBotRequest_TypedRequestHandler(IBotManagementService svc)
        {
            _svc = svc;
        }

        public override async Task HandleRequestAsync(IBotManagementService_GetFileFromBotRequest command, Func<IResponse, Task> sendResponse)
        {
            // Uses the same transferId as the readiness check. Nothing in this handler confirms
            // the transfer is ready before calling GetFileFromBot.
            var result = await _svc.GetFileFromBot(command.transferId);
            IBotManagementService_GetFileFromBotResponse response = new IBotManagementService_GetFileFromBotResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }

    /// <summary>
    /// The four stream handlers serve the request types that
    /// IDispatchLayerStreamService_ConsumerService sends. A call on the consumer therefore ends in
    /// the matching method of the IDispatchLayerStreamService injected here.
    /// </summary>
    public class IDispatchLayerStreamService_CloseRemoteStreamRequest_TypedRequestHandler : TypedRequestHandlerBase<IDispatchLayerStreamService_CloseRemoteStreamRequest>
    {
        private IDispatchLayerStreamService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IDispatchLayerStreamService_CloseRemoteStreamRequest;

        public IDispatchLayerStreamService_CloseRemoteStreamRequest_TypedRequestHandler(IDispatchLayerStreamService dispatchLayerStreamService)
        {
            _svc = dispatchLayerStreamService;
        }

        public override async Task HandleRequestAsync(IDispatchLayerStreamService_CloseRemoteStreamRequest command, Func<IResponse, Task> sendResponse)
        {
            // Only streamId is forwarded; the bool result goes back as Result.
            var result = await _svc.CloseRemoteStream(command.streamId);
            IDispatchLayerStreamService_CloseRemoteStreamResponse response = new IDispatchLayerStreamService_CloseRemoteStreamResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }

    public class IDispatchLayerStreamService_CreateRemoteTempStreamRequest_TypedRequestHandler : TypedRequestHandlerBase<IDispatchLayerStreamService_CreateRemoteTempStreamRequest>
    {
        private IDispatchLayerStreamService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IDispatchLayerStreamService_CreateRemoteTempStreamRequest;

        public IDispatchLayerStreamService_CreateRemoteTempStreamRequest_TypedRequestHandler(IDispatchLayerStreamService dispatchLayerStreamService)
        {
            _svc = dispatchLayerStreamService;
        }

        public override async Task HandleRequestAsync(IDispatchLayerStreamService_CreateRemoteTempStreamRequest command, Func<IResponse, Task> sendResponse)
        {
            // The three arguments are forwarded in the order data, mimeType, sizeHint. The
            // returned StreamToken becomes Result, which the consumer side returns to its caller.
            var result = await _svc.CreateRemoteTempStream(command.data, command.mimeType, command.sizeHint);
            IDispatchLayerStreamService_CreateRemoteTempStreamResponse response = new IDispatchLayerStreamService_CreateRemoteTempStreamResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }

    public class IDispatchLayerStreamService_GetRemoteStreamBytesRequest_TypedRequestHandler : TypedRequestHandlerBase<IDispatchLayerStreamService_GetRemoteStreamBytesRequest>
    {
        private IDispatchLayerStreamService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IDispatchLayerStreamService_GetRemoteStreamBytesRequest;

        public IDispatchLayerStreamService_GetRemoteStreamBytesRequest_TypedRequestHandler(IDispatchLayerStreamService dispatchLayerStreamService)
        {
            _svc = dispatchLayerStreamService;
        }

        public override async Task HandleRequestAsync(IDispatchLayerStreamService_GetRemoteStreamBytesRequest command, Func<IResponse, Task> sendResponse)
        {
            // start and length reach the service exactly as sent. For example, start = 4096 and
            // length = 1024 arrive as those two numbers. Any bounds checking is left to
            // GetRemoteStreamBytes.
            var result = await _svc.GetRemoteStreamBytes(command.streamId, command.start, command.length);
            IDispatchLayerStreamService_GetRemoteStreamBytesResponse response = new IDispatchLayerStreamService_GetRemoteStreamBytesResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }

    public class IDispatchLayerStreamService_WriteRemoteStreamRequest_TypedRequestHandler : TypedRequestHandlerBase<IDispatchLayerStreamService_WriteRemoteStreamRequest>
    {
        private IDispatchLayerStreamService _svc;
        public override DispatchLayerRequest RequestHandled { get; } = DispatchLayerRequest.IDispatchLayerStreamService_WriteRemoteStreamRequest;

        public IDispatchLayerStreamService_WriteRemoteStreamRequest_TypedRequestHandler(IDispatchLayerStreamService dispatchLayerStreamService)
        {
            _svc = dispatchLayerStreamService;
        }

        public override async Task HandleRequestAsync(IDispatchLayerStreamService_WriteRemoteStreamRequest command, Func<IResponse, Task> sendResponse)
        {
            // The argument order is streamId, position, data, the same fields the consumer sets.
            // The bool result is returned as Result.
            var result = await _svc.WriteRemoteStream(command.streamId, command.position, command.data);
            IDispatchLayerStreamService_WriteRemoteStreamResponse response = new IDispatchLayerStreamService_WriteRemoteStreamResponse();
            response.Result = result;

            await sendResponse(response);
        }

    }
}
