using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using RenneVo.Common;
using RenneVo.Common.Logger;
using RenneVo.DMS.ServiceClient.TextScraperService;
using Xunit;
using ServerContract = RenneVo.DMS.Service.Plugins.TextScraper.ITextScraperService;
using TextScraperService = RenneVo.DMS.Service.Plugins.TextScraper.TextScraperService;

namespace DMS.Tests
{
    /// <summary>
    /// The text-scrape service and its client proxy joined by WCF. The suite's named-pipe session
    /// does not open under Mono, so these tests carry the same duplex contract over loopback TCP.
    /// </summary>
    public class LogCallbackTests : IDisposable
    {
        private readonly ServiceHost _host;
        private readonly TextScraperServiceClient _client;
        private readonly LogCallback _callback = new LogCallback();

        private class LogCallback : ITextScraperServiceCallback
        {
            public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();

            public void OnSendLog(MessageType type, string message)
            {
                Lines.Add(message);
            }
        }

        public LogCallbackTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string address = "net.tcp://127.0.0.1:" + port + "/RenneVo.DMS.TextScrapeService0/0";
            _host = new ServiceHost(new TextScraperService());
            _host.AddServiceEndpoint(typeof(ServerContract), new NetTcpBinding(SecurityMode.None), address);
            _host.Open();
            _client = new TextScraperServiceClient(new InstanceContext(_callback), new NetTcpBinding(SecurityMode.None), new EndpointAddress(address));
            _client.Open();
        }

        public void Dispose()
        {
            _client.Abort();
            _host.Abort();
        }

        private bool Receives(string text, int milliseconds)
        {
            string line;
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (_callback.Lines.TryTake(out line, Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds)))
            {
                if (line.Contains(text))
                    return true;
            }
            return false;
        }

        [Fact]
        public void SubscribedClientReceivesServiceLogLinesUntilUnsubscribed()
        {
            var id = Guid.NewGuid();
            _client.Subscribe(id);
            _client.Ping();
            Assert.True(Receives("Client pings", 5000));

            _client.UnSubscribe(id);
            _client.Ping();
            Assert.False(Receives("Client pings", 1000));
        }

    }
}
