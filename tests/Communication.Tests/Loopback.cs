using Autofac;
using BotService.Client.Contracts.IOC;
using DRAROLIO.Communication.Contracts.Authentication;
using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Exchange;
using DRAROLIO.Communication.Exchange.MessagePack;
using DRAROLIO.Communication.Pipeline.NetCoreWebSocket;
using Microsoft.Extensions.Logging.Abstractions;
using System;
using System.Net;
using System.Net.Sockets;

namespace Communication.Tests
{
    public class PipelineSettings : IWebSocketPipelineSettings
    {
        public string Path { get; set; } = "/_wsgateway_1/";
        public string Server => $"{Scheme}://{Host}:{Port}";
        public string Host { get; set; } = "127.0.0.1";
        public string Scheme { get; set; } = "ws";
        public Guid? ClientIdentity { get; set; }
        public string ClientIdKey { get; set; } = "ClientId";
        public string AuthKey { get; set; } = "Auth";
        public int Port { get; set; }
    }

    public class SharedSecret : IHostAuthenticator, IClientAuthenticationValueGetter, IRequesterSettings
    {
        private readonly string _value;
        public SharedSecret(string value) { _value = value; }
        public bool ValidateValue(string token) => token == _value;
        public string GetAuthorizationCode() => _value;
        public int WaitForResponseTimeoutMS => 5000;
        public long LogIfRequestTakesLongerThanS => 30;
    }

    /// <summary>
    /// A websocket host answering TestRequests through ResponseService and the router, on a free
    /// loopback port, and clients for it; both sides wired with Autofac as the gateway modules do.
    /// </summary>
    public sealed class Loopback : IDisposable
    {
        public readonly PipelineSettings Settings = new PipelineSettings { Port = FreePort() };
        public readonly IBidirectionalPipelineHost<byte[]> Host;
        private readonly IContainer _host;

        public Loopback(Action<IBidirectionalPipelineHost<byte[]>> beforeHosting = null)
        {
            var builder = Common(Settings, "secret");
            builder.RegisterType<WebSocketHost_BiDirectionalPipeline>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterInstance(new TestHandler(TestOp.Add)).AsImplementedInterfaces();
            builder.RegisterInstance(new TestHandler(TestOp.Silent)).AsImplementedInterfaces();
            builder.RegisterType<RequestRouterService<TestOp>>().SingleInstance().AsImplementedInterfaces();
            builder.RegisterType<ResponseService<byte[]>>().SingleInstance().AsImplementedInterfaces().AutoActivate();
            _host = builder.Build();
            Host = _host.Resolve<IBidirectionalPipelineHost<byte[]>>();
            Host.SetClientsChangedHandler(ids => { });
            beforeHosting?.Invoke(Host);
            Host.BeginHostingAsync().Wait();
        }

        /// <summary>
        /// A client container; dispose it to drop the client.
        /// </summary>
        public (IContainer, IBidirectionalPipelineClient<byte[]>, IRequestService) Client(Guid botId, string secret = "secret")
        {
            var builder = Common(new PipelineSettings { Port = Settings.Port, ClientIdentity = botId }, secret);
            builder.RegisterType<WebSocketClient_BiDirectionalPipeline>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<RequestService<byte[]>>().AsImplementedInterfaces().SingleInstance().AutoActivate();
            var container = builder.Build();
            return (container, container.Resolve<IBidirectionalPipelineClient<byte[]>>(), container.Resolve<IRequestService>());
        }

        private static ContainerBuilder Common(PipelineSettings settings, string secret)
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new LoggingDependencyRegistrationModule(NullLoggerFactory.Instance));
            builder.RegisterInstance(settings).AsImplementedInterfaces();
            builder.RegisterInstance(new SharedSecret(secret)).AsImplementedInterfaces();
            builder.RegisterType<LZ4MessagePackDataCodec>().AsImplementedInterfaces().SingleInstance();
            return builder;
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose() => _host.Dispose();
    }
}
