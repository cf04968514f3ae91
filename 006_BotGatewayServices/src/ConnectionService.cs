using System;
using System.Text;
using System.Threading.Tasks;
using AlvaDor.Encryption;
using Autofac;
using BotGateway.Client.Dispatch.Contracts;
using BotGateway.Client.Dispatch.Server.IOC;
using BotGateway.Domain;
using BotGateway.Host.Dispatch.Contracts.ClientFactory;
using BotGateway.Services.BotViewer;
using BotGateway.Services.Handlers;
using BotService.Client.Contracts.IOC;
using DRAROLIO.Communication.Authentication;
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Pipeline.NetCoreWebSocket;
using EVVIVO.Persistence.Contracts;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace BotGateway.Services
{
    /// <summary>
    /// The bot's two connections to the gateway host, made from the installer's gateway ticket: the
    /// requester, through which the bot calls the host, and the responder, through which the host's
    /// requests reach this bot's management services.
    /// </summary>
    public class ConnectionService
    {
        public const string SettingsScope = "gateway";
        public const string TicketKey = "GatewayTicket";
        /// <summary>Optional settings that replace the URLs made from the ticket's host.</summary>
        public const string RequesterUrlKey = "RequesterUrl";
        public const string ResponderUrlKey = "ResponderUrl";

        /// <summary>The installer's raw token; it is saved in the settings on the next connection.</summary>
        public static string InstallerRawToken { get; set; }
        public static Guid BotId { get; private set; }
        public static BotGatewayHostClientServices BotGatewayHostClientServices { get; private set; }
        public static IBotManagementService BotManagementService { get; private set; }
        public static bool IsResponderConnected { get; private set; }

        public ConnectionService(ILogger logger, ISerializedObjectStore settings)
        {
            _logger = logger;
            _settings = settings;
            _loggerFactory = new SingleLoggerFactory(logger);
        }

        public Task BeginPersistentHostConnectionForRequester()
        {
            return Task.Run(() =>
            {
                var ticket = LoadTicket();
                var settings = new GatewayConnectionSettings(GetUrl(RequesterUrlKey, ticket, 1), BotId, () => GetAuthorizationCode(ticket));
                _requesterFactory = new BotGatewayHostClientFactory();
                BotGatewayHostClientServices = _requesterFactory.GetClient(_loggerFactory, new RequesterSettings(), settings, typeof(WebSocketClient_BiDirectionalPipeline));
            });
        }

        public async Task BeginPersistentHostConnectionForResponder()
        {
            _isShutdown = false;
            var ticket = LoadTicket();
            var settings = new GatewayConnectionSettings(GetUrl(ResponderUrlKey, ticket, 2), BotId, () => GetAuthorizationCode(ticket));

            var builder = new ContainerBuilder();
            builder.RegisterInstance(settings).AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<WebSocketClient_BiDirectionalPipeline>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterModule<BotGatewayClientDispatchLayerServerModule>();
            builder.RegisterType<HandleGatewayManagementRequest>().AsImplementedInterfaces().SingleInstance();
            // Both are process-wide singletons with private constructors.
            builder.Register(c => VncManager.Instance).AsSelf();
            builder.Register(c => ScreenRecordingServiceClient.Instance).AsSelf();
            builder.RegisterType<FileTransferManager>().AsSelf().SingleInstance();
            builder.RegisterModule(new LoggingDependencyRegistrationModule(_loggerFactory));
            _responderContainer = builder.Build();

            // The same instance the host's requests change is the one the work loop reads.
            BotManagementService = _responderContainer.Resolve<IBotManagementService>();
            var client = _responderContainer.Resolve<IClient>();
            IsResponderConnected = await client.ConnectToHostAsync(int.MaxValue, info => Reconnect(client, info));
        }

        public static void Shutdown()
        {
            _isShutdown = true;
            _requesterFactory?.Dispose();
            _responderContainer?.Dispose();
            IsResponderConnected = false;
        }

        private void Reconnect(IClient client, DisconnectEventInfo info)
        {
            IsResponderConnected = false;
            _logger.LogError("Responder connection to host lost: " + info?.Reason);
            if (_isShutdown)
                return;
            Task.Run(async () => IsResponderConnected = await client.ConnectToHostAsync(int.MaxValue, i => Reconnect(client, i)));
        }

        /// <summary>
        /// Reads the gateway ticket from the installer token, or from the settings when there is none,
        /// and sets BotId from it.
        /// </summary>
        private GatewayTicket LoadTicket()
        {
            if (!string.IsNullOrEmpty(InstallerRawToken))
            {
                _settings.TrySaveConfigurationEntry(SettingsScope, TicketKey, InstallerRawToken);
                InstallerRawToken = "";
            }
            if (!_settings.TryGetConfigurationEntry(SettingsScope, TicketKey, out string rawToken) || string.IsNullOrEmpty(rawToken))
                throw new Exception("No gateway ticket: the bot was not installed with one.");

            var ticket = JsonConvert.DeserializeObject<GatewayTicket>(Encryptor.DecryptKey(Encoding.UTF8.GetString(Convert.FromBase64String(rawToken))));
            BotId = ticket.PublicIdentifier;
            return ticket;
        }

        private Uri GetUrl(string key, GatewayTicket ticket, int endpoint)
        {
            if (_settings.TryGetConfigurationEntry(SettingsScope, key, out string url) && !string.IsNullOrEmpty(url))
                return new Uri(url);
            return new Uri(new GatewayURLService().GetGatewayHostURL(ticket.Host).ToString().Replace("_wsgateway_1", "_wsgateway_" + endpoint));
        }

        /// <summary>
        /// The client's half of the ticket check: the client secret, stamped with the time and
        /// encrypted with the ticket's public key, under the bot's public identifier.
        /// </summary>
        private static string GetAuthorizationCode(GatewayTicket ticket)
        {
            var tokenSystem = new TimestampedEncryptedTokenSystem(new RSAAsymetricCryptography());
            var clientSentTicket = new ClientSentTicket
            {
                PublicIdentifier = ticket.PublicIdentifier,
                EncryptedClientData = tokenSystem.GenerateTokenWrapper(ticket.PublicKey, new ClientData { ClientSecret = ticket.ClientSecret })
            };
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(clientSentTicket)));
        }

        /// <summary>
        /// Hands the tray app's logger to every component that asks the factory for one.
        /// </summary>
        private class SingleLoggerFactory : ILoggerFactory
        {
            public SingleLoggerFactory(ILogger logger) { _logger = logger; }
            public ILogger CreateLogger(string categoryName) { return _logger; }
            public void AddProvider(ILoggerProvider provider) { }
            public void Dispose() { }
            private readonly ILogger _logger;
        }

        private static bool _isShutdown;
        private static BotGatewayHostClientFactory _requesterFactory;
        private static IContainer _responderContainer;
        private readonly ILogger _logger;
        private readonly ILoggerFactory _loggerFactory;
        private readonly ISerializedObjectStore _settings;
    }
}
