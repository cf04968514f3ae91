using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using RenneVo.DMS.ServiceClient.TextScraperClient;
using Xunit;

namespace DMS.Tests
{
    [Collection("Host programs")]
    public class ServiceHostTests
    {
        private static readonly string TestFolder = Path.GetDirectoryName(typeof(ServiceHostTests).Assembly.Location);
        private static readonly string HostPath = Path.GetFullPath(Path.Combine(TestFolder, "../../../../../bin/RenneVo.DMS.ServiceHost.exe"));

        /// <summary>
        /// Ids of the running host programs started from this test's folder.
        /// </summary>
        private static int[] HostProcesses(string hostPath)
        {
            return Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(n => n.All(char.IsDigit)).Where(n =>
            {
                try { return File.ReadAllText("/proc/" + n + "/cmdline").Replace('\\', '/').Contains(hostPath); }
                catch (IOException) { return false; }
            }).Select(int.Parse).ToArray();
        }

        private static bool IsListening(string pipeName)
        {
            using (var pipe = new NamedPipeClientStream(".", pipeName))
            {
                try
                {
                    pipe.Connect(1000);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        [Fact]
        public void HostProgramOpensItsThreeServiceHostsAndStays()
        {
            var host = Process.Start(new ProcessStartInfo("mono", "\"" + HostPath + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            try
            {
                string[] pipes = { "RenneVo.DMS.OCRService0\\0", "RenneVo.DMS.TextScrapeService0\\0", "RenneVo.DMS.AccessibilityService0\\0" };
                for (int i = 0; i < 40 && !pipes.All(IsListening); i++)
                    Thread.Sleep(250);
                Assert.True(pipes.All(IsListening), "the three service hosts listen");
                Thread.Sleep(1000);
                Assert.False(host.HasExited, host.HasExited ? host.StandardOutput.ReadToEnd() + host.StandardError.ReadToEnd() : "");
            }
            finally
            {
                if (!host.HasExited)
                    host.Kill();
            }
        }

        [Fact]
        public void HostWhoseConfigurationDefinesAMetadataBehaviorOpensItsServices()
        {
            string hostPath = Path.Combine(TestFolder, "RenneVo.DMS.ServiceHost.exe");
            string config = hostPath + ".config", shipped = File.ReadAllText(config);
            File.WriteAllText(config, shipped.Replace("</configuration>", "<system.serviceModel>" +
                "<services><service name=\"RenneVo.DMS.Service.Plugins.OCR.OCRService\" behaviorConfiguration=\"meta\" /></services>" +
                "<behaviors><serviceBehaviors><behavior name=\"meta\"><serviceMetadata /></behavior></serviceBehaviors></behaviors>" +
                "</system.serviceModel></configuration>"));
            try
            {
                Process.Start(new ProcessStartInfo("mono", "\"" + hostPath + "\"") { UseShellExecute = false });
                Assert.True(SpinWait.SpinUntil(() => IsListening("RenneVo.DMS.OCRService0\\0"), 10000), "the OCR service host listens");
            }
            finally
            {
                File.WriteAllText(config, shipped);
                KillHostsStartedFromTests();
            }
        }

        [Fact]
        public void ClientStartsTheHostAndReportsFailureWhenItCannotConnect()
        {
            string hostPath = Path.Combine(TestFolder, "RenneVo.DMS.ServiceHost.exe");
            try
            {
                var result = TextScraperClient.Instance.ScrapeText(new Rectangle(0, 0, 200, 50));
                Assert.False(result.Success);
                // A process just started shows its program's command line once it has loaded it.
                Assert.True(SpinWait.SpinUntil(() => HostProcesses(hostPath).Length > 0, 5000));
            }
            finally
            {
                TextScraperClient.UnInit();
                KillHostsStartedFromTests();
            }
        }

        /// <summary>
        /// Ends the host programs that the client classes started from this test's folder.
        /// </summary>
        internal static void KillHostsStartedFromTests()
        {
            foreach (int id in HostProcesses(Path.Combine(TestFolder, "RenneVo.DMS.ServiceHost.exe")))
            {
                try
                {
                    Process.GetProcessById(id).Kill();
                }
                catch (ArgumentException)
                {
                }
            }
        }
    }
}
