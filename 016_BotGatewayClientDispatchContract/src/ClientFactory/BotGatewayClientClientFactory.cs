using System;
using Autofac;
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Exchange;

namespace BotGateway.Client.Dispatch.Contracts.ClientFactory
{
    /// <summary>
    /// Owns one Autofac container at a time; each GetClient call builds a fresh container, and
    /// Dispose releases the current one.
    /// </summary>
    public class BotGatewayClientClientFactory : IBotGatewayClientClientFactory
    {
        private Autofac.IContainer container;

        public void Dispose()
        {
            if (container != null)
            {
                container.Dispose();
            }
        }

        public BotGatewayClientClientServices GetClient<T>(Microsoft.Extensions.Logging.ILoggerFactory lf, DRAROLIO.Communication.Contracts.Exchange.IRequesterSettings requesterSettings, T clientSettings, Type websocketBidirectionalClientType) where T : class
        {
            // A second GetClient call first disposes the earlier client and its container, so only
            // one connection stays alive at a time.
            if (container != null) 
            {
                try
                {
                    container.Resolve<BotGatewayClientClientServices>().Dispose();
                }
                catch (Autofac.Core.DependencyResolutionException)
                {
                    // the earlier client never connected, so it has nothing of its own to release
                }
                finally
                {
                    container.Dispose(); //resets the container so that in the even of a crash, it can reset
                    container = null;
                }
            }
            var builder = new Autofac.ContainerBuilder();

            // The same authenticator instance is registered under all its interfaces for the life
            // of the container.
            TestClientAuthenticator TestClientAuthenticator = new TestClientAuthenticator();
            builder.RegisterInstance(TestClientAuthenticator).AsImplementedInterfaces().SingleInstance();

            builder.RegisterInstance<DRAROLIO.Communication.Contracts.Exchange.IRequesterSettings>(requesterSettings).AsImplementedInterfaces().SingleInstance();
            // The settings are registered under the interfaces they implement, not as T itself, so
            // T needs at least one interface to be resolvable.
            builder.RegisterInstance<T>(clientSettings).AsImplementedInterfaces().SingleInstance();

            // register our bidirectional websocket client
            builder.RegisterType(websocketBidirectionalClientType).AsImplementedInterfaces().SingleInstance();

            // register the ServerServices that were specified in the contracts dll
            builder.RegisterModule<BotGateway.Client.Dispatch.Contracts.IOC.BotGatewayClientDispatchLayerClientContractsModule>();

            // register the logger factory
            builder.RegisterModule(new BotService.Client.Contracts.IOC.LoggingDependencyRegistrationModule(lf));


            // Building the container does not connect; the connection is made when the services
            // object is resolved below.
            container = builder.Build(Autofac.Builder.ContainerBuildOptions.None);

            // Resolving constructs BotGatewayClientClientServices, whose constructor connects at
            // once and throws if that fails.
            return container.Resolve<BotGatewayClientClientServices>();
        }

    }
}
