using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Transactions;
using Autofac;
using BotGateway.Services;
using BotGateway.Services.IOC;
using BotGateway.Services.Logger;
using BotGatewayHostServer;
using BotService.Client.Contracts.AttendedAutomation;
using BotService.Client.Contracts.Automation;
using EVVIVO.Persistence.Contracts;
using EVVIVO.Persistence.SQLite;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace GatewayApps.Tests
{
    /// <summary>
    /// The host stand-in on two free loopback ports and the tray app's connection to it, joined as
    /// App_OnStartup joins it: the SQLite settings store and the ServicesModule container.
    /// </summary>
    public class GatewayFixture : IDisposable
    {
        public readonly GatewayHostServer Host;
        public readonly Guid BotId = Guid.NewGuid();
        public readonly AutomationDTO Automation;
        public readonly ISerializedObjectStore Settings;
        private readonly IContainer _container;

        public GatewayFixture()
        {
            LogHelper.InitLog();
            int dispatchPort = FreePort(), managementPort = FreePort();
            Host = GatewayHostServer.StartAsync(dispatchPort, managementPort, NullLogger.Instance).GetAwaiter().GetResult();
            Automation = new AutomationDTO { AutomationId = Guid.NewGuid(), Priority = 1, BotIds = new List<Guid> { BotId }, ConfiguredAssets = new List<AssetMetadataDTO>() };
            Host.BotService.Automations.Add(Automation);

            // Mono's WCF can leave an ambient transaction on a thread that made a call (the other
            // tests here do); the store's connection would enlist in it and lock its own file.
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                Settings = new JsonSQLiteSerializedObjectStore(Path.Combine(Path.GetTempPath(), "gateway-" + Guid.NewGuid().ToString("N"), "settings.db"));
            }
            Settings.TrySaveConfigurationEntry("gateway", ConnectionService.RequesterUrlKey, $"ws://127.0.0.1:{dispatchPort}{GatewayHostServer.DispatchPath}");
            Settings.TrySaveConfigurationEntry("gateway", ConnectionService.ResponderUrlKey, $"ws://127.0.0.1:{managementPort}{GatewayHostServer.ManagementPath}");

            var builder = new ContainerBuilder();
            builder.RegisterModule(new ServicesModule(LogFactory.Current));
            builder.RegisterInstance(Settings).AsImplementedInterfaces().SingleInstance();
            _container = builder.Build();

            var connectionService = _container.Resolve<ConnectionService>();
            ConnectionService.InstallerRawToken = Host.AddBot(BotId, "bot", "127.0.0.1");
            Assert.True(connectionService.BeginPersistentHostConnectionForRequester().Wait(TimeSpan.FromSeconds(30)));
            Assert.True(connectionService.BeginPersistentHostConnectionForResponder().Wait(TimeSpan.FromSeconds(30)));
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            ConnectionService.Shutdown();
            _container.Dispose();
            Host.Dispose();
        }
    }

    [CollectionDefinition("gateway")]
    public class GatewayCollection : ICollectionFixture<GatewayFixture> { }
}
