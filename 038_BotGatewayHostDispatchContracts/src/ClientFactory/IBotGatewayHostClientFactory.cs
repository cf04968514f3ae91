using System;
using DRAROLIO.Communication.Contracts.Exchange;
using Microsoft.Extensions.Logging;

namespace BotGateway.Host.Dispatch.Contracts.ClientFactory
{
    /// <summary>
    /// Dispose is declared again here so it appears on the interface beside GetClient.
    /// </summary>
    public interface IBotGatewayHostClientFactory : IDisposable
    {
        void Dispose();
        /// <summary>
        /// T is registered by all its interfaces, so it has to be a class instance.
        /// </summary>
        BotGatewayHostClientServices GetClient<T>(ILoggerFactory lf, IRequesterSettings requesterSettings, T clientSettings, System.Type websocketBidirectionalClientType) where T : class;
    }
}
