/*
 * Gives the synchronous IStreamManagementService a task-based interface: each method calls the
 * service once and wraps the return value in a completed Task through Task.FromResult. The work
 * therefore runs on the caller's thread, and a service exception is thrown straight from the call
 * rather than stored in the task. Streams are created through RemoteStreamUtilities and then
 * addressed by Guid for chunked writes, reads and closing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BotGateway.Client.Dispatch.Contracts;
using BotService.Client.Contracts;

namespace BotGateway.Client.Dispatch.Server
{
    public class DispatchLayerStreamService : IDispatchLayerStreamService
    {
        private IStreamManagementService _svc;

        public DispatchLayerStreamService(IStreamManagementService svc)
        {
            _svc = svc;
        }

        public Task<StreamToken> CreateRemoteTempStream(Dictionary<string, string> data, string mimeType, long sizeHint)
        {
            return Task.FromResult(RemoteStreamUtilities.CreateTempStream(_svc, data, mimeType, sizeHint));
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
            return Task.FromResult(_svc.GetStreamChunk(streamId, start, length));
        }
    }

}
