using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using BotGateway.Services;
using BotGateway.WPF.Service;
using BotService.Client.Contracts.RpaJob;
using Xunit;
using OperationsService = BotGateway.WPF.Service.GatewayOperationsService;
using Ops = GatewayOperationsService.Client.GatewayOpsService;

namespace GatewayApps.Tests
{
    [Collection("gateway")]
    public class GatewayOperationsTests
    {
        private readonly GatewayFixture _f;

        public GatewayOperationsTests(GatewayFixture f)
        {
            _f = f;
        }

        /// <summary>
        /// The work loop's steps: the job polled from the host becomes the current run, the
        /// Commander reads it and ends it, and the end reaches the host.
        /// </summary>
        private OperationsService StartNextJob(string payload, out GetNextRpaJobResponse job)
        {
            Assert.True(_f.Host.BotService.CreateRpaJob(null, _f.Automation.AutomationId, 1, payload, null, null, null, null).Result.Success);
            var services = ConnectionService.BotGatewayHostClientServices;
            var response = services.Services.RpaJobManagementService.GetNextRpaJob(ConnectionService.BotId);
            Assert.True(response.Success);
            job = response.Value;
            var operations = new OperationsService(services);
            operations.SetCurrentJobRun(job);
            operations.SetCurrentJobRunStartTime(DateTime.Now);
            return operations;
        }

        [Fact]
        public void PolledJobRunsAndItsEndIsReportedToTheHost()
        {
            Assert.Equal(_f.BotId, ConnectionService.BotId);
            Assert.True(_f.Settings.TryGetConfigurationEntry("gateway", ConnectionService.TicketKey, out string ticket) && ticket.Length > 0);

            var operations = StartNextJob("payload 1", out var job);
            var info = operations.GetJobRunInfo();
            Assert.Equal(new object[] { job.RunId, job.JobId, "payload 1", _f.Automation.AutomationId }, new object[] { info.RunId, info.JobId, info.RawPayload, info.AutomationId });

            Assert.True(operations.OnActionEnd(true, new ActionResultOptions()));

            Assert.True(operations.CurrentJobRun.IsProcessingCompleted && operations.CurrentJobRun.IsSuccess);
            Assert.False(operations.OnEndRebootRequested);
            Assert.Equal(RpaJobStatus.Complete, _f.Host.BotService.Jobs.Single(j => j.JobId == job.JobId).Status);
        }

        /// <summary>
        /// The Commander's calls come through 041's client. The program's binding is a named pipe,
        /// which Mono's WCF cannot open as a client; the same service instance and contract are
        /// hosted here on net.tcp instead.
        /// </summary>
        [Fact]
        public void CommanderCallsReachTheHostThroughTheService()
        {
            var operations = StartNextJob("payload 2", out var job);
            var hostJob = _f.Host.BotService.Jobs.Single(j => j.JobId == job.JobId);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var address = $"net.tcp://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/GatewayOperationsService/0";
            probe.Stop();
            var host = new ServiceHost(operations, new Uri(address));
            host.AddServiceEndpoint(typeof(IGatewayOperationsService), new NetTcpBinding(SecurityMode.None), address);
            host.Open();
            var client = new Ops.GatewayOperationsServiceClient(new NetTcpBinding(SecurityMode.None), new EndpointAddress(address));
            try
            {
                Assert.Equal(job.RunId, client.GetJobRunInfo().RunId);
                client.OnActionStart(120);
                Assert.InRange(operations.CurrentJobRun.CommanderTimeoutTime, DateTime.Now.AddSeconds(170), DateTime.Now.AddSeconds(180));
                operations.LastPing = DateTime.MinValue;
                client.Ping();
                Assert.True(operations.LastPing > DateTime.Now.AddSeconds(-5));

                Assert.True(client.AddToLogWithLevel("step done", Ops.RpaJobRunLogLevel.Informational));
                Assert.Contains("Informational: step done", hostJob.Logs);
                Assert.True(client.UpdateRunstamp("stamp-7"));
                Assert.Equal("stamp-7", hostJob.Runstamp);
                Assert.True(client.CreateRpaJob("child payload", _f.Automation.AutomationId));
                Assert.Contains(_f.Host.BotService.Jobs, j => j.Payload == "child payload" && j.Status == RpaJobStatus.Queued);

                Assert.True(client.OnActionEnd(false, new Ops.ActionResultOptions { BotOptions = Ops.BotOptions.Reboot | Ops.BotOptions.MaintenanceMode }));
                Assert.Equal(RpaJobStatus.Error, hostJob.Status);
                Assert.False(operations.CurrentJobRun.IsSuccess);
                Assert.True(operations.OnEndRebootRequested && operations.OnEndThisBotMaintenanceMode && !operations.OnEndAllBotsMaintenanceMode);
            }
            finally
            {
                client.Abort();
                host.Abort();
            }
        }
    }
}
