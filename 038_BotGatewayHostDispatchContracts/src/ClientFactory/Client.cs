using System; 
using Autofac;
using BotGateway.Host.Dispatch.Contracts.IOC;
using Microsoft.Extensions.Logging;
using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Pipeline;
using BotGateway.Host.Dispatch.Contracts.Generated;
using BotGateway.Client.Dispatch.Contracts;

namespace BotGateway.Host.Dispatch.Contracts.ClientFactory
{
    /// <summary>
    /// Holds one container at a time; each GetClient call replaces the previous container and its
    /// client.
    /// </summary>
    public class BotGatewayHostClientFactory : IBotGatewayHostClientFactory, IDisposable
    {
        IContainer container;

        public void Dispose()
        {
            if (container != null)
            {
                container.Dispose();
            }
        }

        /// <summary>
        /// Calling this again disposes the old services and container first, so earlier returned
        /// clients stop working.
        /// </summary>
        public BotGatewayHostClientServices GetClient<T>(ILoggerFactory lf, IRequesterSettings requesterSettings, T clientSettings, System.Type websocketBidirectionalClientType) where T : class
        {
            if(container != null)
            {
                // The services object owns the IClient, so it is disposed before the container
                // that created it.
                container.Resolve<BotGatewayHostClientServices>().Dispose();
                container.Dispose();
            }

            var containerBuilder = new ContainerBuilder();

            // A fresh authenticator is registered for every new container.
            var b1 = new TestClientAuthenticator();
            containerBuilder.RegisterInstance(b1).AsImplementedInterfaces().SingleInstance();

            containerBuilder.RegisterInstance(requesterSettings).AsImplementedInterfaces().SingleInstance();
            containerBuilder.RegisterInstance(clientSettings).AsImplementedInterfaces().SingleInstance();

            // The given type must implement the interfaces the client module expects; it is built
            // once per container.
            containerBuilder.RegisterType(websocketBidirectionalClientType).AsImplementedInterfaces().SingleInstance();
            
            containerBuilder.RegisterModule<BotGatewayHostDispatchLayerClientContractsModule>();

            // For logging
            containerBuilder.RegisterModule(new BotService.Client.Contracts.IOC.LoggingDependencyRegistrationModule(lf));
            
            container = containerBuilder.Build();
            // Resolving this runs its constructor, which blocks until the first connection attempt
            // ends.
            return container.Resolve<BotGatewayHostClientServices>();
        }
    }

    public class BotGatewayHostClientServicesStore
    {
        public BotGateway.Host.Dispatch.Contracts.Generated.ICreateService_ConsumerService CreateService;
        public BotGateway.Host.Dispatch.Contracts.Generated.IBotManagementService_ConsumerService BotManagementService;
        public BotGateway.Host.Dispatch.Contracts.Generated.IRpaJobManagementService_ConsumerService RpaJobManagementService;
        public BotGateway.Host.Dispatch.Contracts.Generated.IDispatchLayerStreamService_ConsumerService StreamService;
    }

    /// <summary>
    /// Wraps the consumer services and reconnects on demand whenever the host link is reported
    /// down.
    /// </summary>
    public class BotGatewayHostClientServices : IDisposable
    {
        private bool isDisposed;
        public bool IsConnectedToHost { get; internal set; }
        private BotGatewayHostClientServicesStore _services;
        public BotGatewayHostClientServicesStore Services
        {
            get
            {
                // Locking on the client makes concurrent readers share one reconnect attempt
                // instead of starting several.
                lock(client)
                {
                    if (!IsConnectedToHost)
                    {
                        connect(client, logger);
                    }
                    return _services;
                }
            }
        }

        private readonly IClient client;
        private readonly ILogger logger;

        public BotGatewayHostClientServices(IClient client,
            ILogger logger,
            BotGateway.Host.Dispatch.Contracts.Generated.ICreateService_ConsumerService createService, BotGateway.Host.Dispatch.Contracts.Generated.IBotManagementService_ConsumerService botManagementService, BotGateway.Host.Dispatch.Contracts.Generated.IRpaJobManagementService_ConsumerService rpaJobManagementService, BotGateway.Host.Dispatch.Contracts.Generated.IDispatchLayerStreamService_ConsumerService streamService)
        {
            this.client = client;
            this.logger = logger;


            // Connects before the store is filled, so a failed first attempt still leaves services
            // available for a later retry through Services.
            connect(client, logger);

            _services = new BotGatewayHostClientServicesStore
            {
                CreateService = createService, BotManagementService = botManagementService, RpaJobManagementService = rpaJobManagementService, StreamService = streamService
            };
        }

        private void connect(IClient client, ILogger logger)
        {
            // int.MaxValue is passed as the timeout, so the attempt waits for the client to give
            // up rather than timing out here.
            int ConnectionAttemptTimeout = int.MaxValue;
            var start = DateTime.UtcNow;
            logger.LogInformation("Trying to connect to host for Requester Services");

            // The disconnect callback may run on another thread later and flips the flag that
            // makes Services reconnect.
            client.ConnectToHostAsync(ConnectionAttemptTimeout, (DisconnectEventInfo info) =>
            {
                logger.LogError("Connection to host failed");
                IsConnectedToHost = false;
            })
           .ContinueWith(t =>
           {
               var totalTime = (DateTime.UtcNow - start).TotalSeconds;

               // A faulted task has no Result to read, so faults are handled in the separate
               // branch.
               if (!t.IsFaulted)
               {
                   if (t.Result)
                   {
                       IsConnectedToHost = true;
                       var msg1 = $"Client Connected on startup in {totalTime} Seconds";
                       logger.LogInformation(msg1);
                       logger.LogInformation("Connected for Requester Services");
                   }
                   else
                   {
                       IsConnectedToHost = false;
                       var msg1 = $"Client Failed to connect on startup after {totalTime} Seconds";
                       logger.LogError(msg1);
                   }
                   
                   if (Environment.UserInteractive)
                   {
                       Console.WriteLine($"Connected: {t.Result}");
                   }
               }
               else
               {
                   IsConnectedToHost = false;
                   var msg1 = $"Client Failed to connect on startup after {totalTime} Seconds. Exception = {t?.Exception}";
                   logger.LogError(msg1);
                   if (Environment.UserInteractive)
                   {
                       Console.WriteLine($"Connected: false");
                   }
               }
               
           })
           .GetAwaiter()
           .GetResult();
        }

        public void Dispose()
        {
            // Guards against disposing the client twice when both the factory and a caller
            // dispose.
            if(!isDisposed)
            {
                client.Dispose();
                isDisposed = true;
            }
        }
    }
}
