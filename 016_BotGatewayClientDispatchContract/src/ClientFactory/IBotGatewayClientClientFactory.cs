/*
 * Contract for a disposable factory that builds a BotGatewayClientClientServices from a logger
 * factory, requester settings, a client settings object of reference type T and a websocket client
 * type.
 */
using System;
using BotGateway.Client.Dispatch.Contracts.Generated;
using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Pipeline;

namespace BotGateway.Client.Dispatch.Contracts.ClientFactory
{
    public interface IBotGatewayClientClientFactory : IDisposable
    {
        void Dispose();
        BotGatewayClientClientServices GetClient<T>(Microsoft.Extensions.Logging.ILoggerFactory lf, IRequesterSettings requesterSettings, T clientSettings, Type websocketBidirectionalClientType) where T : class;
    }
}
