/*
 * Helpers that move a whole stream to or from a remote stream service in chunks, using
 * StreamUtilities callbacks that each make one remote call. Pushing creates a remote temp stream,
 * writes to it and returns its token while it is still open. Pulling reads every byte and then
 * closes the remote stream whether or not the read worked. By default, each remote call times out
 * after 2 minutes plus 20 minutes per GiB of stream length.
 */
using BotGateway.Client.Dispatch.Contracts.Generated;

using BotService.Client.Contracts;
using DRAROLIO.Communication.Exchange;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace BotGateway.Client.Dispatch.Contracts
{
    public static class RemoteStreamUtilities
    {
        /// <summary>
        /// Extension form with the arguments reordered; it behaves exactly like the static
        /// overload.
        /// </summary>
        public static Task<StreamToken> PushFileToRemoteStream(this IDispatchLayerStreamService_ConsumerService binsvc, Stream inputStream, Dictionary<string, string> streamMD, string mimeType, TimeSpan? timeoutRequestAfter = null)
        {
            return PushFileToRemoteStream(inputStream, streamMD, binsvc, mimeType, timeoutRequestAfter);
        }

        public static async Task<StreamToken> PushFileToRemoteStream(Stream inputStream, Dictionary<string, string> streamMD, IDispatchLayerStreamService_ConsumerService binsvc, string mimeType, TimeSpan? timeoutRequestAfter = null)
        {
            // inputStream.Length must be available, so the stream has to support seeking; the
            // length also feeds the timeout, e.g. 512 MiB gives 2 + 20 * 0.5 = 12 minutes per
            // write call.
            var sinfo = await binsvc.CreateRemoteTempStreamAsync(streamMD, mimeType, inputStream.Length);
            try
            {
                var success = await StreamUtilities.WriteAsync(async (position, buffer) =>
                {
                    var written = await binsvc.WriteRemoteStreamAsync(sinfo.StreamId, position, buffer, new ConsumerServiceInstanceSettings { TimeoutRequestAfter = timeoutRequestAfter ?? TimeSpan.FromMinutes(2 + 20 * (inputStream.Length / 1024.0 / 1024.0 / 1024.0)) });

                    return written;
                }, inputStream);
                // This throw is caught just below, so an incomplete write also closes the remote
                // stream before the exception leaves.
                if (!success) throw new IOException("Writing to the remote stream did not complete.");
            }
            catch (Exception)
            {
                await binsvc.CloseRemoteStreamAsync(sinfo.StreamId);
                throw;
            }

            return sinfo;
        }

        public static StreamToken CreateTempStream(IStreamManagementService sts, Dictionary<string, string> data, string mimeType, long sizeHint)
        {
            var str = StreamUtilities.CreateTempStream(sizeHint);
            var si = sts.AddStream(str, data, mimeType);
            // Tags the token's metadata with host=true after it has been registered with the
            // stream management service.
            si.Metadata.Add("host", "true");
            return si;
        }

        public static Task<Stream> PullStreamFromRemote(this IDispatchLayerStreamService_ConsumerService binsvc, StreamToken streamInfo, TimeSpan? timeoutRequestAfter = null)
        {
            return PullStreamFromRemote(streamInfo, binsvc, timeoutRequestAfter);
        }

        public static async Task<Stream> PullStreamFromRemote(StreamToken streamInfo, IDispatchLayerStreamService_ConsumerService binsvc, TimeSpan? timeoutRequestAfter = null)
        {
            Stream fs = null;
            try
            {
                //potentially getting a file can take a long time, so up the default timeout waiting for the response (for every request in the batch!)
                fs = await StreamUtilities.ReadAsync(async (skip, take) =>
                {
                    var bytes = await binsvc.GetRemoteStreamBytesAsync(streamInfo.StreamId, skip, take, new ConsumerServiceInstanceSettings { TimeoutRequestAfter = timeoutRequestAfter ?? TimeSpan.FromMinutes(2 + 20 * (streamInfo.Length / 1024.0 / 1024.0 / 1024.0)) });
                    return bytes;
                }, streamInfo.Length);
            }
            finally
            {
                // Runs on success and on failure alike, so the remote stream is closed after every
                // pull attempt.
                await binsvc.CloseRemoteStreamAsync(streamInfo.StreamId);
            }
            return fs;
        }
    }
}
