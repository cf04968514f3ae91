using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using RenneVo.Core.DEBService;
using Server = RenneVo.DEB.DesktopServices;
using Xunit;

namespace Core.Tests
{
    public class DEBServiceClientTests
    {
        /// <summary>
        /// The cloud job context's client (042) talks to the DEB simulator's service (002); here over net.tcp on a
        /// free loopback port, as named pipes do not open on Mono.
        /// </summary>
        [Fact]
        public void TheClientReadsTheSimulatedJobAndReportsLogAndOutcomeToIt()
        {
            var shown = new ManualResetEventSlim();
            var ui = new Thread(() =>
            {
                Server.DEBSimulatorForm.Current = new Server.DEBSimulatorForm();
                Server.DEBSimulatorForm.Current.Shown += (s, e) => shown.Set();
                Application.Run(Server.DEBSimulatorForm.Current);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.Wait(TimeSpan.FromSeconds(20)), "the simulator window did not open");
            var form = Server.DEBSimulatorForm.Current;

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var address = "net.tcp://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/DEBService";
            listener.Stop();

            var host = new ServiceHost(typeof(Server.DEBService));
            host.AddServiceEndpoint(typeof(Server.IDEBService), new NetTcpBinding(SecurityMode.None), address);
            host.Open();
            var client = new DEBServiceClient(new NetTcpBinding(SecurityMode.None), new EndpointAddress(address));
            try
            {
                client.Ping();
                client.StartSimulation("J-9", "CSVRow", "a,\"b,c\"", "QUEUE", "B-1");
                JobInfo job = client.GetJobInfo();
                Assert.Equal(new[] { "J-9", "CSVRow", "a,\"b,c\"", "QUEUE", "B-1" },
                    new[] { job.JobNumber, job.JobType, job.PayloadText, job.QueueKey, job.BatchStamp });

                client.AddToLogWithLevel("payload read", false, LogLevel.Debug);
                client.OnActionEnd(true, new ActionResultOptions { Rerun = true, Delay = TimeSpan.FromSeconds(5), BotOptions = BotOptions.Reboot });

                var log = (string[])form.Invoke((Func<string[]>)(() =>
                    ((ListBox)form.Controls.Find("lstLog", true)[0]).Items.Cast<object>().Select(o => o.ToString()).ToArray()));
                Assert.Contains(log, l => l.EndsWith(" [Debug] payload read"));
                Assert.Contains(log, l => l.EndsWith("Action ended: success, rerun True, delay 00:00:05, options Reboot"));
            }
            finally
            {
                client.Abort();
                host.Abort();
                form.Invoke(new MethodInvoker(form.Close));
                ui.Join(5000);
            }
        }
    }
}
