using System;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace BotGateway.Client.Dispatch.Contracts
{
    /*
     * This interface contains the list of functions provides by the service
     * destined for the client.
     */
	public interface IDispatchLayerStreamService 
    {
        /// <summary>
        /// Stream operations that move data in ranges; a StreamToken from CreateRemoteTempStream is
        /// used by the later calls.
        /// </summary>
        Task<bool> CloseRemoteStream(Guid streamId);
        Task<BotService.Client.Contracts.StreamToken> CreateRemoteTempStream(Dictionary<string,string> data, string mimeType, long sizeHint);
        Task<byte[]> GetRemoteStreamBytes(Guid streamId, long start, long length);
        Task<bool> WriteRemoteStream(Guid streamId, long position, byte[] data);
    }
}
