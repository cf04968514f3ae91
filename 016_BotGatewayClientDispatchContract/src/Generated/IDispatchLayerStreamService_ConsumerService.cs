/*
 * Client-side proxy for the remote stream operations. Each method creates the matching request
 * object, copies its arguments onto it, and sends it through the injected IRequestService along
 * with a settings object and the method's name as a string. It then returns the Result of the
 * typed response. Every operation has three forms: an async method that uses the settings given to
 * the constructor, an async overload that takes settings per call, and a blocking method that
 * waits on the first form. The class reads but never changes the request service and the
 * constructor settings.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using BotService.Contracts;
using BotService.Client.Contracts;
using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Pipeline;
using Microsoft.Extensions.Logging;

using BotService.Client.Contracts.Bot;
using BotService.Client.Contracts.Webinar;
using BotService.Client.Contracts.Files;using BotService.Client.Contracts.Streaming;using BotService.Client.Contracts.Cache;using BotService.Client.Contracts.Misc;
namespace BotGateway.Client.Dispatch.Contracts.Generated
{  
    public class IDispatchLayerStreamService_ConsumerService : IConsumerService
    {
        private IRequestService _clientComm;
        private IConsumerServiceInstanceSettings _requestSettings;
        /// <summary>
        /// requestSettings may be left out. In that case it is null, and the overloads without a
        /// settings parameter send null as their settings.
        /// </summary>
        public IDispatchLayerStreamService_ConsumerService(IRequestService client, IConsumerServiceInstanceSettings requestSettings = null)
        {
            _clientComm = client;
            _requestSettings = requestSettings;
        }

        public async Task<bool> CloseRemoteStreamAsync(System.Guid streamId)
        {
            var wrapper = new IDispatchLayerStreamService_CloseRemoteStreamRequest();
            wrapper.streamId = streamId;
            // The await does not resume on the caller's context. This lets the blocking wrapper
            // wait on this Task from a thread that owns a synchronization context.
            var resultObj = await _clientComm.SendRequestAsync<IDispatchLayerStreamService_CloseRemoteStreamRequest, IDispatchLayerStreamService_CloseRemoteStreamResponse>(wrapper, _requestSettings, "CloseRemoteStreamAsync").ConfigureAwait(false);
            
            // resultObj is read without a null check, so a null response from SendRequestAsync
            // would throw here.
            return(resultObj.Result);
        }

        /// <summary>
        /// The parameter named _requestSettings hides the field of the same name, so this overload
        /// never reads the constructor settings, and leaving the argument out sends null. A call
        /// that passes only streamId binds to the previous overload, because C# prefers the
        /// candidate that needs no default argument filled in.
        /// </summary>
        public async Task<bool> CloseRemoteStreamAsync(System.Guid streamId, IConsumerServiceInstanceSettings _requestSettings = null)
        {
            var wrapper = new IDispatchLayerStreamService_CloseRemoteStreamRequest();
            wrapper.streamId = streamId;
            var resultObj = await _clientComm.SendRequestAsync<IDispatchLayerStreamService_CloseRemoteStreamRequest, IDispatchLayerStreamService_CloseRemoteStreamResponse>(wrapper, _requestSettings, "CloseRemoteStreamAsync").ConfigureAwait(false);
            
            return(resultObj.Result);
        }

        public bool CloseRemoteStream(System.Guid streamId)
        {
            // Blocks the calling thread until the async call finishes. GetResult rethrows the
            // original exception rather than wrapping it in an AggregateException.
            return CloseRemoteStreamAsync(streamId).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The arguments go onto the request under the same names the handler reads: data,
        /// mimeType, sizeHint.
        /// </summary>
        public async Task<StreamToken> CreateRemoteTempStreamAsync(Dictionary<string, string> data, string mimeType, long sizeHint)
        {
            var wrapper = new IDispatchLayerStreamService_CreateRemoteTempStreamRequest();
            wrapper.data = data;
            wrapper.mimeType = mimeType;
            wrapper.sizeHint = sizeHint;
            var resultObj = await _clientComm.SendRequestAsync<IDispatchLayerStreamService_CreateRemoteTempStreamRequest, IDispatchLayerStreamService_CreateRemoteTempStreamResponse>(wrapper, _requestSettings, "CreateRemoteTempStreamAsync").ConfigureAwait(false);
            
            return(resultObj.Result);
        }

        /// <summary>
        /// Uses the same hiding as the other settings overloads: the settings argument is used for
        /// this call only, in place of the constructor settings.
        /// </summary>
        public async Task<StreamToken> CreateRemoteTempStreamAsync(Dictionary<string, string> data, string mimeType, long sizeHint, IConsumerServiceInstanceSettings _requestSettings = null)
        {
            var wrapper = new IDispatchLayerStreamService_CreateRemoteTempStreamRequest();
            wrapper.data = data;
            wrapper.mimeType = mimeType;
            wrapper.sizeHint = sizeHint;
            var resultObj = await _clientComm.SendRequestAsync<IDispatchLayerStreamService_CreateRemoteTempStreamRequest, IDispatchLayerStreamService_CreateRemoteTempStreamResponse>(wrapper, _requestSettings, "CreateRemoteTempStreamAsync").ConfigureAwait(false);
            
            return(resultObj.Result);
        }

        /// <summary>
        /// Blocks on the overload that uses the constructor settings, with the same exception
        /// behavior as CloseRemoteStream.
        /// </summary>
        public StreamToken CreateRemoteTempStream(Dictionary<string, string> data, string mimeType, long sizeHint)
        {
            return CreateRemoteTempStreamAsync(data, mimeType, sizeHint).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// start and length are put on the request as given. For example, start = 0 and length =
        /// 512 are sent as those values, and no range check happens on this side.
        /// </summary>
        public async Task<byte[]> GetRemoteStreamBytesAsync(System.Guid streamId, long start, long length)
        {
            var wrapper = new IDispatchLayerStreamService_GetRemoteStreamBytesRequest();
            wrapper.streamId = streamId;
            wrapper.start = start;
            wrapper.length = length;
            var resultObj = await _clientComm.SendRequestAsync<IDispatchLayerStreamService_GetRemoteStreamBytesRequest, IDispatchLayerStreamService_GetRemoteStreamBytesResponse>(wrapper, _requestSettings, "GetRemoteStreamBytesAsync").ConfigureAwait(false);
            
            return(resultObj.Result);
        }

        public async Task<byte[]> GetRemoteStreamBytesAsync(System.Guid streamId, long start, long length, IConsumerServiceInstanceSettings _requestSettings = null)
        {
            var wrapper = new IDispatchLayerStreamService_GetRemoteStreamBytesRequest();
            wrapper.streamId = streamId;
            wrapper.start = start;
            wrapper.length = length;
            var resultObj = await _clientComm.SendRequestAsync<IDispatchLayerStreamService_GetRemoteStreamBytesRequest, IDispatchLayerStreamService_GetRemoteStreamBytesResponse>(wrapper, _requestSettings, "GetRemoteStreamBytesAsync").ConfigureAwait(false);
            
            return(resultObj.Result);
        }

        /// <summary>
        /// Blocking form; it always goes through the overload that uses the constructor settings.
        /// </summary>
        public byte[] GetRemoteStreamBytes(System.Guid streamId, long start, long length)
        {
            return GetRemoteStreamBytesAsync(streamId, start, length).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// position and data are set in the order the handler passes them to WriteRemoteStream. The
        /// returned bool is whatever the remote service reported.
        /// </summary>
        public async Task<bool> WriteRemoteStreamAsync(System.Guid streamId, long position, byte[] data)
        {
            var wrapper = new IDispatchLayerStreamService_WriteRemoteStreamRequest();
            wrapper.streamId = streamId;
            wrapper.position = position;
            wrapper.data = data;
            var resultObj = await _clientComm.SendRequestAsync<IDispatchLayerStreamService_WriteRemoteStreamRequest, IDispatchLayerStreamService_WriteRemoteStreamResponse>(wrapper, _requestSettings, "WriteRemoteStreamAsync").ConfigureAwait(false);
            
            return(resultObj.Result);
        }

        public async Task<bool> WriteRemoteStreamAsync(System.Guid streamId, long position, byte[] data, IConsumerServiceInstanceSettings _requestSettings = null)
        {
            var wrapper = new IDispatchLayerStreamService_WriteRemoteStreamRequest();
            wrapper.streamId = streamId;
            wrapper.position = position;
            wrapper.data = data;
            var resultObj = await _clientComm.SendRequestAsync<IDispatchLayerStreamService_WriteRemoteStreamRequest, IDispatchLayerStreamService_WriteRemoteStreamResponse>(wrapper, _requestSettings, "WriteRemoteStreamAsync").ConfigureAwait(false);
            
            return(resultObj.Result);
        }

        /// <summary>
        /// Same blocking pattern as the other synchronous wrappers, so the caller's thread is held
        /// until the write's response arrives or an exception is thrown.
        /// </summary>
        public bool WriteRemoteStream(System.Guid streamId, long position, byte[] data)
        {
            return WriteRemoteStreamAsync(streamId, position, data).ConfigureAwait(false).GetAwaiter().GetResult();
        }

    }
}
