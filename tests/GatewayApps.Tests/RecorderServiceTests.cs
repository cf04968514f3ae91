using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using BotGateway.ScreenRecorder;
using BotGateway.ScreenRecorder.Service;
using BotGateway.Services.Logger;
using Xunit;
using Client = BotGateway.Services.ScreenRecorderService;

namespace GatewayApps.Tests
{
    public class RecorderServiceTests
    {
        static RecorderServiceTests()
        {
            LogHelper.InitLog();
        }

        private static RecorderInformation Info(string folder, string sas)
        {
            return new RecorderInformation
            {
                RecordingFileLocation = folder,
                RecordingUploadOption = "Normal",
                RecordingStorageQuota = 1,
                AzureStorageConnectionstring = sas,
                EnableScreenRecording = true
            };
        }

        private static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "recorder-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static void WaitFor(Func<bool> condition)
        {
            var sw = Stopwatch.StartNew();
            while (!condition() && sw.Elapsed < TimeSpan.FromSeconds(30)) Thread.Sleep(100);
        }

        /// <summary>
        /// The gateway's calls come through 006's recorder client. The program's binding is a named
        /// pipe, which Mono's WCF cannot open as a client; the service is hosted here on net.tcp.
        /// </summary>
        [Fact]
        public void RecordingOfARunIsUploadedToTheBlobContainer()
        {
            using (var blobs = new BlobEndpoint())
            {
                var folder = NewFolder();
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var address = $"net.tcp://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/RecorderService/0";
                probe.Stop();
                var host = new ServiceHost(typeof(RecorderService), new Uri(address));
                host.AddServiceEndpoint(typeof(IRecorderService), new NetTcpBinding(SecurityMode.None), address);
                host.Open();
                var client = new Client.RecorderServiceClient(new NetTcpBinding(SecurityMode.None), new EndpointAddress(address));
                try
                {
                    var runId = Guid.NewGuid().ToString();
                    Assert.True(client.Initialize(new Client.RecorderInformation
                    {
                        RecordingFileLocation = folder,
                        RecordingUploadOption = "Normal",
                        RecordingStorageQuota = 1,
                        AzureStorageConnectionstring = blobs.ContainerSasUri,
                        EnableScreenRecording = true
                    }));
                    Assert.True(client.StartRecording(runId));
                    Thread.Sleep(2000);
                    Assert.True(client.StopRecording(true, false));

                    var file = Path.Combine(folder, runId + ".mp4");
                    Assert.True(new FileInfo(file).Length > 0);
                    WaitFor(() => client.GetUploadInfo(runId) == 100);
                    Assert.Equal(File.ReadAllBytes(file), blobs.Blobs[runId + ".mp4"]);
                    Assert.Equal("video/mp4", blobs.ContentTypes[runId + ".mp4"]);
                    Assert.False(RecordingFileManager.Instance.ContainsFile(Path.Combine(folder, RecorderService.UploadCacheFileName), runId));
                }
                finally
                {
                    client.Abort();
                    host.Abort();
                }
            }
        }

        [Fact]
        public void RecordingStoppedForARebootIsUploadedAtTheNextStart()
        {
            using (var blobs = new BlobEndpoint())
            {
                var folder = NewFolder();
                var runId = Guid.NewGuid().ToString();
                var before = new RecorderService();
                Assert.True(before.Initialize(Info(folder, blobs.ContainerSasUri)));
                Assert.True(before.StartRecording(runId));
                Thread.Sleep(1000);
                Assert.True(before.StopRecording(false, true));
                Thread.Sleep(500);
                Assert.False(blobs.Blobs.ContainsKey(runId + ".mp4"));
                Assert.Equal(0, before.GetUploadInfo(runId));

                var after = new RecorderService();
                Assert.True(after.Initialize(Info(folder, blobs.ContainerSasUri)));
                WaitFor(() => blobs.Blobs.ContainsKey(runId + ".mp4"));
                Assert.Equal(File.ReadAllBytes(Path.Combine(folder, runId + ".mp4")), blobs.Blobs[runId + ".mp4"]);
            }
        }

        [Fact]
        public void OldestRecordingsAreDeletedBeyondTheQuota()
        {
            var folder = NewFolder();
            var old = Path.Combine(folder, "old.mp4");
            File.WriteAllBytes(old, new byte[600 * 1024]);
            File.SetLastWriteTimeUtc(old, DateTime.UtcNow.AddHours(-1));
            var recent = Path.Combine(folder, "recent.mp4");
            File.WriteAllBytes(recent, new byte[600 * 1024]);
            var info = Info(folder, null);
            info.RecordingStorageQuota = 0.001m;
            var service = new RecorderService();
            service.Initialize(info);

            Assert.True(service.StartRecording("next"));
            Assert.True(service.StopRecording(true, false));

            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));
        }
    }
}
