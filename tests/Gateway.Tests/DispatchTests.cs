using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using BotGateway.Services;
using BotGateway.Services.Logger;
using BotGatewayHostServer;
using BotService.Client.Contracts.Automation;
using BotService.Client.Contracts.Bot;
using BotService.Client.Contracts.RpaJob;
using EVVIVO.Persistence.Memory;
using Microsoft.Extensions.Logging.Abstractions;
using AlvaDor.Encryption;
using BotGateway.Domain;
using DRAROLIO.Communication.Pipeline.NetCoreWebSocket;
using Newtonsoft.Json;
using Xunit;

namespace Gateway.Tests
{
    /// <summary>
    /// The host stand-in on two free loopback ports and one bot connected to it through the
    /// ConnectionService, with the bot's installer token and the two URLs in its settings.
    /// </summary>
    public class ConnectedBotFixture : IDisposable
    {
        public GatewayHostServer Host;
        public Guid BotId = Guid.NewGuid();
        public Guid AutomationId = Guid.NewGuid();
        public Guid AssetId = Guid.NewGuid();
        public string InstallerToken;
        public int DispatchPort;

        public ConnectedBotFixture()
        {
            LogHelper.InitLog();
            int dispatchPort = DispatchPort = FreePort(), managementPort = FreePort();
            Host = GatewayHostServer.StartAsync(dispatchPort, managementPort, NullLogger.Instance).GetAwaiter().GetResult();
            Host.BotService.Automations.Add(new AutomationDTO { AutomationId = AutomationId, Priority = 1, BotIds = new List<Guid> { BotId } });
            Host.BotService.Assets[AssetId] = Encoding.UTF8.GetBytes("asset content");

            var settings = new MemoryObjectStore();
            settings.TrySaveConfigurationEntry(ConnectionService.SettingsScope, ConnectionService.RequesterUrlKey, $"ws://127.0.0.1:{dispatchPort}{GatewayHostServer.DispatchPath}");
            settings.TrySaveConfigurationEntry(ConnectionService.SettingsScope, ConnectionService.ResponderUrlKey, $"ws://127.0.0.1:{managementPort}{GatewayHostServer.ManagementPath}");
            ConnectionService.InstallerRawToken = InstallerToken = Host.AddBot(BotId, "bot", "127.0.0.1");

            var connectionService = new ConnectionService(NullLogger.Instance, settings);
            connectionService.BeginPersistentHostConnectionForRequester().Wait(TimeSpan.FromSeconds(30));
            connectionService.BeginPersistentHostConnectionForResponder().Wait(TimeSpan.FromSeconds(30));
        }

        public static int FreePort()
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
            Host.Dispose();
            LogHelper.ReleaseLog();
        }
    }

    public class DispatchTests : IClassFixture<ConnectedBotFixture>
    {
        private readonly ConnectedBotFixture _f;

        public DispatchTests(ConnectedBotFixture f)
        {
            _f = f;
        }

        [Fact]
        public async Task BotCallsReachTheHostServicesAndTheirAnswersReturn()
        {
            Assert.Equal(_f.BotId, ConnectionService.BotId);
            var services = ConnectionService.BotGatewayHostClientServices.Services;

            Assert.Equal(5, await services.CreateService.AddTwoNumsAsync(2, 3));
            _f.Host.BotService.Bots.Single(b => b.BotId == _f.BotId).MaintenanceMode = true;
            Assert.True((await services.BotManagementService.GetMaintenanceModeAsync(_f.BotId)).Value);
            Assert.True((await services.BotManagementService.UpdateGatewayInfoAsync(new UpdateBotRequestDTO { BotId = _f.BotId, MachineName = "machine" })).Success);
            Assert.Equal("machine", _f.Host.BotService.Bots.Single(b => b.BotId == _f.BotId).MachineName);
            Assert.Equal(_f.BotId.ToString(), (await services.BotManagementService.GetBotRelayListenerConnectionDTOAsync(_f.BotId)).Value.RelayName);
            Assert.Equal(_f.Host.BotService.UploadConnectionString, (await services.BotManagementService.GetBotGatewayStorageAccountUploadConnectionStringAsync()).Value.UploadOnlyConnectionString);
            Assert.Equal(_f.Host.BotService.BotTableSasUrl, (await services.BotManagementService.GetBotTableSasUrlAsync()).Value.BotTableSasUrl);

            var jobs = services.RpaJobManagementService;
            Assert.True(jobs.CreateRpaJob(_f.AutomationId, "payload").Success);
            var next = jobs.GetNextRpaJob(_f.BotId);
            Assert.True(next.Success);
            Assert.Equal("payload", next.Value.Payload);
            Assert.True(jobs.CreateRpaJobRunLog(next.Value.RunId, "started", RpaJobRunLogLevel.Informational, 1).Success);
            Assert.True(jobs.UpdateRunstamp(next.Value.RunId, "stamp").Success);
            Assert.True(jobs.FinishRpaJob(next.Value.JobId, RpaJobStatus.Complete).Success);
            var job = _f.Host.BotService.Jobs.Single(j => j.JobId == next.Value.JobId);
            Assert.Equal(new object[] { RpaJobStatus.Complete, "stamp", 1 }, new object[] { job.Status, job.Runstamp, job.Logs.Count });
            Assert.False(jobs.GetNextRpaJob(_f.BotId).Success);
            Assert.Equal(_f.AutomationId, (await jobs.GetAssignedAutomationsForBotAsync(_f.BotId)).Value.Single().AutomationId);

            var asset = await jobs.DownloadAssetAsync(_f.AutomationId, _f.AssetId);
            var bytes = await services.StreamService.GetRemoteStreamBytesAsync(asset.Value.StreamToken.StreamId, 0, asset.Value.StreamToken.Length);
            Assert.Equal("asset content", Encoding.UTF8.GetString(bytes));

            var upload = await services.StreamService.CreateRemoteTempStreamAsync(new Dictionary<string, string>(), "text/plain", 4);
            Assert.True(await services.StreamService.WriteRemoteStreamAsync(upload.StreamId, 0, Encoding.UTF8.GetBytes("logs")));
            Assert.Equal("logs", Encoding.UTF8.GetString(await services.StreamService.GetRemoteStreamBytesAsync(upload.StreamId, 0, 4)));
            Assert.True(await services.StreamService.CloseRemoteStreamAsync(upload.StreamId));
        }

        [Fact]
        public async Task AHostServiceFailureReturnsToTheBotAsAnError()
        {
            // The host's bot list does not hold this id, so its maintenance lookup fails there.
            var services = ConnectionService.BotGatewayHostClientServices.Services;
            var result = await services.BotManagementService.GetMaintenanceModeAsync(Guid.NewGuid());
            Assert.False(result.Success);
            // The host holds no stream of this id, so its read throws there.
            var error = await Assert.ThrowsAnyAsync<Exception>(() => services.StreamService.GetRemoteStreamBytesAsync(Guid.NewGuid(), 0, 4));
            Assert.Contains("Could not find stream", error.Message);
        }

        [Fact]
        public async Task BotWithAForgedTicketIsRefusedAtTheUpgrade()
        {
            var ticket = JsonConvert.DeserializeObject<GatewayTicket>(Encryptor.DecryptKey(Encoding.UTF8.GetString(Convert.FromBase64String(_f.InstallerToken))));
            var forged = TicketTests.ClientToken(ticket.PublicIdentifier, ticket.PublicKey, Guid.NewGuid());
            var settings = new GatewayConnectionSettings(new Uri($"ws://127.0.0.1:{_f.DispatchPort}{GatewayHostServer.DispatchPath}"), _f.BotId, () => forged);
            using (var client = new WebSocketClient_BiDirectionalPipeline(settings, NullLogger.Instance, settings))
            {
                Assert.False(await client.ConnectToHostAsync(0, info => { }));
            }
        }

        [Fact]
        public async Task HostCallsReachTheBotServicesAndChangeWhatTheBotReads()
        {
            var management = _f.Host.Management;
            var bot = ConnectionService.BotManagementService;
            Assert.Contains(_f.BotId, management.GetActiveGatewayClientIds());

            Assert.True((await management.SetMaintenanceMode(_f.BotId, true)).Success);
            Assert.True(bot.IsMaintenanceModeOn);
            Assert.True((await management.RebootGatewayMachine(_f.BotId)).Success);
            Assert.True(bot.IsRebootRequested);
            var runId = Guid.NewGuid();
            Assert.True((await management.TryCancelRunningJob(_f.BotId, runId)).Success);
            Assert.Equal(runId, bot.RequestedRunToCancel);

            bot.CurrentRunId = runId;
            bot.ProcessingStatus = BotProcessingStatus.Processing;
            var status = await management.GetGatewayStatus(_f.BotId);
            Assert.Equal(runId, status.Value.CurrentRunId);
            Assert.Equal(BotProcessingStatus.Processing, status.Value.ProcessingStatus);

            // No recorder answers here, so the bot reports that it is not uploading.
            var video = await management.RequestVideoUploadFromBot(_f.BotId, runId);
            Assert.True(video.Success);
            Assert.False(video.Value.IsUploading);

            FileTransferManager.ReceiveFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var sent = await management.SendFileToBot(new SendStreamToBotRequest
            {
                BotId = _f.BotId,
                StreamDTO = new StreamTransferDTO { FileName = "script.js", Stream = new MemoryStream(Encoding.UTF8.GetBytes("run();")) }
            });
            Assert.True(sent.Success);
            Assert.Equal("run();", File.ReadAllText(Path.Combine(FileTransferManager.ReceiveFolder, "script.js")));
        }
    }
}
