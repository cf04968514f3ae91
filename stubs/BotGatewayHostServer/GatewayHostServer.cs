// Stand-in for the cloud program that hosts the bot gateway: two websocket endpoints on 127.0.0.1, one
// where the bots' requesters call the host dispatch server, one where the bots' responders take the
// cloud's calls through IGatewayManagementService. Both check the bots' gateway tickets.
using System;
using System.Threading.Tasks;
using Autofac;
using BotGateway.Client.Dispatch.Contracts;
using BotGateway.Contracts;
using BotGateway.Host.Dispatch.Server.IOC;
using BotGateway.IOC;
using BotService.Client.Contracts.Bot;
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Exchange;
using DRAROLIO.Communication.Exchange.MessagePack;
using DRAROLIO.Communication.Pipeline.NetCoreWebSocket;
using Microsoft.Extensions.Logging;

namespace BotGatewayHostServer
{
    public class GatewayHostServer : IDisposable
    {
        public const string DispatchPath = "/_wsgateway_1/";
        public const string ManagementPath = "/_wsgateway_2/";

        public InMemoryBotService BotService { get; } = new InMemoryBotService();
        public InMemoryConfigurationPersistence Configuration { get; } = new InMemoryConfigurationPersistence();
        public IGatewayTicketService Tickets { get; private set; }
        public IGatewayManagementService Management { get; private set; }

        public static async Task<GatewayHostServer> StartAsync(int dispatchPort, int managementPort, ILogger logger)
        {
            var server = new GatewayHostServer();

            var dispatch = server.Endpoint(new HostSettings(dispatchPort, DispatchPath), logger);
            dispatch.RegisterModule<BotGatewayHostDispatchLayerServerModule>();
            dispatch.RegisterInstance(server.BotService).AsImplementedInterfaces();
            server._dispatch = dispatch.Build();
            server.Tickets = server._dispatch.Resolve<IGatewayTicketService>();
            await server._dispatch.Resolve<IHost>().BeginHostingAsync();

            var management = server.Endpoint(new HostSettings(managementPort, ManagementPath), logger);
            management.RegisterType<LZ4MessagePackDataCodec>().AsImplementedInterfaces().SingleInstance();
            management.RegisterInstance(new RequesterSettings()).AsImplementedInterfaces();
            management.RegisterType<RequestService<byte[]>>().AsImplementedInterfaces().SingleInstance().AutoActivate();
            server._management = management.Build();
            server.Management = server._management.Resolve<IGatewayManagementService>();
            server.Management.StartGatewayHost();

            return server;
        }

        /// <summary>
        /// Registers a bot with the back end and returns the installer token for it.
        /// </summary>
        public string AddBot(Guid botId, string displayName, string host)
        {
            lock (BotService) BotService.Bots.Add(new BotDTO { BotId = botId, DisplayName = displayName });
            return Tickets.GenerateGatewayTicket(host, botId, displayName);
        }

        private ContainerBuilder Endpoint(HostSettings settings, ILogger logger)
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule<GatewayModule>();
            builder.RegisterInstance(Configuration).AsImplementedInterfaces();
            builder.RegisterInstance(settings).AsImplementedInterfaces();
            builder.RegisterInstance(logger).As<ILogger>();
            builder.RegisterType<WebSocketHost_BiDirectionalPipeline>().AsImplementedInterfaces().SingleInstance();
            return builder;
        }

        public void Dispose()
        {
            _management?.Dispose();
            _dispatch?.Dispose();
        }

        private IContainer _dispatch;
        private IContainer _management;
    }

    /// <summary>
    /// One endpoint on 127.0.0.1; the cookie names are the ones the bots send.
    /// </summary>
    public class HostSettings : IWebSocketPipelineSettings
    {
        public HostSettings(int port, string path) { Port = port; Path = path; }
        public string Path { get; set; }
        public string Server { get { return $"{Scheme}://{Host}:{Port}{Path}"; } }
        public string Host { get; set; } = "127.0.0.1";
        public string Scheme { get; set; } = "ws";
        public Guid? ClientIdentity { get; set; }
        public string ClientIdKey { get; set; } = "ClientIdKey";
        public string AuthKey { get; set; } = "AuthKey";
        public int Port { get; set; }
    }
}
