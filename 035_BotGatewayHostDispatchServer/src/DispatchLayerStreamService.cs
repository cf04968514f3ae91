/*
 * Gives the dispatch layer remote stream operations by wrapping synchronous calls on an injected
 * stream management service in already-completed tasks. A caller creates a temp stream to get a
 * token, writes or reads chunks by stream id at explicit positions, then closes the stream. Every
 * call goes through the same injected service.
 */
using BotGateway.Host.Dispatch.Contracts;
using BotService.Client.Contracts;
using BotService.Client.Contracts.AttendedAutomation;
using BotService.Client.Contracts.RpaJob;
using BotService.Contracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BotGateway.Host.Dispatch.Server
{
    public class DispatchLayerStreamService : IDispatchLayerStreamService
    {
        private IStreamManagementService _svc;
        public DispatchLayerStreamService
        (
            IStreamManagementService svc
        )
        {
            _svc = svc;
        }

        /// <summary>
        /// Because of Task.FromResult, the work runs on the calling thread before the task is
        /// returned. The sizeHint is passed through unchanged.
        /// </summary>
        public Task<StreamToken> CreateRemoteTempStream(Dictionary<string, string> data, string mimeType, long sizeHint)
        {
            return Task.FromResult(RemoteStreamUtilities.CreateTempStream(_svc,data,mimeType,sizeHint));
        }

        public Task<bool> WriteRemoteStream(Guid streamId, long position, byte[] data)
        {
            return Task.FromResult(_svc.WriteStreamChunk(streamId, position, data));
        }

        public Task<bool> CloseRemoteStream(Guid streamId)
        {
            return Task.FromResult(_svc.CloseStream(streamId));
        }

        public Task<byte[]> GetRemoteStreamBytes(Guid streamId, long start, long length)
        {
            return Task.FromResult(
                _svc.GetStreamChunk(streamId, start, length));
        }
    }
}
