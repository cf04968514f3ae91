using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using RenneVo.Common;
using BotGateway.Services;
using BotGateway.Services.BotViewer;
using BotGateway.Services.Logger;
using GatewayOperationsService.Client;
using GatewayOperationsService.Client.GatewayOpsService;
using Microsoft.Extensions.Logging;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gateway.Tests
{
    public class ServicesTests
    {
        [Fact]
        public void LogLinesOfTheSubscribedTypesReachTheFileSink()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            LogHelper.SetLogFolder(folder);
            LogHelper.InitLog();
            LogHelper.SubcribeLog(LogType.FileLogger, MessageType.Error | MessageType.Warning | MessageType.Info | MessageType.Verbose);
            LogFactory.Current.LogWarning("disk almost full");
            LogFactory.Current.TraceError("run failed");
            LogFactory.Current.LogDebug("not subscribed");
            Thread.Sleep(500);
            LogHelper.ReleaseLog();
            LogHelper.SetLogFolder(null);

            var text = File.ReadAllText(Directory.GetFiles(folder).Single());
            Assert.Contains("Info: disk almost full", text);
            Assert.Contains("Error: run failed", text);
            Assert.DoesNotContain("not subscribed", text);
        }

        [Fact]
        public void VncManagerTalksToTheProxyOverNamedPipes()
        {
            LogHelper.InitLog();
            string listenCommand = null;
            var proxy = new PipeServer();
            proxy.PipeMessage += message =>
            {
                if (message == "vncpasswordrequest")
                {
                    new PipeClient().Send("vncpasswordresponse;s3cret", "RenneVo.DEB.Bot", 1000);
                }
                else
                {
                    listenCommand = message;
                    new PipeClient().Send("listenerconnected;1", "RenneVo.DEB.Bot", 1000);
                }
            };
            proxy.Listen("RenneVo.DEB.VNCProxyServer");

            Assert.Equal("s3cret", VncManager.Instance.GetVncServerLoginPassword());

            VncManager.Instance.Initialize("relay-ns", "relay", "key");
            var watch = Stopwatch.StartNew();
            VncManager.Instance.Start();
            Assert.Equal("relay-ns;relay;listenPolicy;key;klgateway", listenCommand);
            // The wait ends on the proxy's answer, before its 6 s limit.
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(5));
            LogHelper.ReleaseLog();
        }

        [Fact]
        public void RecorderClientStartsTheRecorderAndReportsFailureWhenItCannotReachIt()
        {
            LogHelper.InitLog();
            // A recorder that only leaves a mark that it was started and never opens its service.
            var folder = Path.GetDirectoryName(typeof(ScreenRecordingServiceClient).Assembly.Location);
            var recorder = Path.Combine(folder, "BotGateway.ScreenRecorder.exe");
            var mark = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            File.WriteAllText(recorder, $"#!/bin/sh\ntouch '{mark}'\n");
            Process.Start("chmod", $"+x \"{recorder}\"").WaitForExit();
            try
            {
                var recording = true;
                try
                {
                    recording = ScreenRecordingServiceClient.Instance.StartRecording(Guid.NewGuid().ToString());
                }
                catch (InvalidOperationException)
                {
                    // Mono's net.pipe client cannot make its channel; Windows reports false instead.
                    recording = false;
                }
                Assert.False(recording);
                Assert.True(File.Exists(mark));
            }
            finally
            {
                File.Delete(recorder);
                ScreenRecordingServiceClient.UnInit();
                LogHelper.ReleaseLog();
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task ABotInstalledWithoutATicketDoesNotConnect()
        {
            var connectionService = new ConnectionService(Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance, new EVVIVO.Persistence.Memory.MemoryObjectStore());
            var error = await Assert.ThrowsAsync<Exception>(() => connectionService.BeginPersistentHostConnectionForRequester());
            Assert.Contains("No gateway ticket", error.Message);
        }

        [Fact]
        public void GatewayOperationsCallsFailWhenNoServiceAnswers()
        {
            var consumer = GatewayOperationsServiceClientConsumer.Instance;
            Assert.ThrowsAny<Exception>(() => consumer.Init());
            Assert.ThrowsAny<Exception>(() => consumer.AddToLog("step done", RpaJobRunLogLevel.Informational));
        }
    }
}
