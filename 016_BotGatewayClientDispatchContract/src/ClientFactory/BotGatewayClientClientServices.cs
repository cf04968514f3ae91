/*
 * Wraps a connected IClient together with three consumer service objects and reconnects on demand.
 * The constructor connects before storing anything and throws if that fails, so an instance only
 * exists after one successful connect; when resolved from an Autofac container, that failure comes
 * out of Resolve. IsConnectedToHost is the shared flag: connect sets it true, the connect failure
 * callback sets it false, and the Services getter reads it under a lock on the client to decide
 * whether to reconnect.
 */
using System;
using Microsoft.Extensions.Logging;
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Exchange;
using BotGateway.Client.Dispatch.Contracts.Generated;

namespace BotGateway.Client.Dispatch.Contracts.ClientFactory
{
    /// <summary>
    /// Plain holder for the three service objects; its fields are public and mutable, and Services
    /// hands out this same instance on every read.
    /// </summary>
    public class BotGatewayClientClientServicesStore
    {
		public BotGateway.Client.Dispatch.Contracts.Generated.ICreateService_ConsumerService CreateService;
		public BotGateway.Client.Dispatch.Contracts.Generated.IBotManagementService_ConsumerService BotManagementService;
		public BotGateway.Client.Dispatch.Contracts.Generated.IDispatchLayerStreamService_ConsumerService StreamService;
    }

    public class BotGatewayClientClientServices : IDisposable
    {
        private bool isDisposed = false;
        private BotGatewayClientClientServicesStore _services;
        private readonly IClient client;
        private readonly Microsoft.Extensions.Logging.ILogger logger;

        public BotGatewayClientClientServices(IClient client, Microsoft.Extensions.Logging.ILogger logger, BotGateway.Client.Dispatch.Contracts.Generated.ICreateService_ConsumerService createService, BotGateway.Client.Dispatch.Contracts.Generated.IBotManagementService_ConsumerService botManagementService, BotGateway.Client.Dispatch.Contracts.Generated.IDispatchLayerStreamService_ConsumerService streamService)
        {
            this.client = client;
            this.logger = logger;
            var conn = connect(client, logger);
            IsConnectedToHost = conn;
            //initialize services here because the reconnect logic was a bootch
            _services = new BotGatewayClientClientServicesStore()
            {
				CreateService = createService,
				BotManagementService = botManagementService,
				StreamService = streamService,
            };
        }

        /// <summary>
        /// Blocks the calling thread until ConnectToHostAsync completes, passing the largest int
        /// value as the timeout; a false result becomes an Exception, so callers only ever see true
        /// returned or a throw.
        /// </summary>
        private bool connect(IClient client, Microsoft.Extensions.Logging.ILogger logger)
        {
            int timeOut = Int32.MaxValue;
            // The failure callback logs and clears IsConnectedToHost, so the next read of Services
            // attempts to connect again.
            var conn = client.ConnectToHostAsync(timeOut, info => {
                logger.LogError("Connection to host failed");
                IsConnectedToHost = false;
            }).GetAwaiter().GetResult();
            if (conn == false) 
            { 
                throw new Exception("Failed to connect to server");
            }
            IsConnectedToHost = true;
            return conn;
        }

        public void Dispose()
        {
            // Only the first call disposes the client; later calls just set the flag again.
            if (isDisposed == false)
            {
                client.Dispose();
            }
            isDisposed = true;
        }

        public bool IsConnectedToHost { 
            get;
            internal set; 
        }

        public BotGatewayClientClientServicesStore Services  
        { 
            get {
                lock (client)
                {
                    if (IsConnectedToHost == false)
                    {
                        connect(client, logger);
                    }
                }
                return _services;
            }
        }
    }
}
