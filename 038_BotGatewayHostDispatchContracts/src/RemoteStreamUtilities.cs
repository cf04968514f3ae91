using BotService.Client.Contracts;
using System.Collections.Generic;

namespace BotGateway.Host.Dispatch.Contracts
{
    public static class RemoteStreamUtilities
    {
        /// <summary>
        /// Registers a local temp stream with the stream service and tags its metadata with "host"
        /// = "true". sizeHint is passed to StreamUtilities.CreateTempStream.
        /// </summary>
        public static StreamToken CreateTempStream(IStreamManagementService sts, Dictionary<string, string> data, string mimeType, long sizeHint)
        {
            var str = StreamUtilities.CreateTempStream(sizeHint);
            var si = sts.AddStream(str, data, mimeType);
            si.Metadata.Add("host", "true");
            return si;
        }
    }
}
