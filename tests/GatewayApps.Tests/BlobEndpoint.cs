using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace GatewayApps.Tests
{
    /// <summary>
    /// Loopback blob container for the tests: keeps the blocks it is sent and commits a blob from a
    /// block list, as the blob service does for the calls the recorder's uploader makes.
    /// </summary>
    public sealed class BlobEndpoint : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, byte[]> _blocks = new ConcurrentDictionary<string, byte[]>();
        public readonly ConcurrentDictionary<string, byte[]> Blobs = new ConcurrentDictionary<string, byte[]>();
        public readonly ConcurrentDictionary<string, string> ContentTypes = new ConcurrentDictionary<string, string>();
        public string ContainerSasUri { get; }

        public BlobEndpoint()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            _listener.BeginGetContext(OnRequest, null);
            ContainerSasUri = $"http://127.0.0.1:{port}/devstoreaccount1/recordings?sv=2018-03-28&sr=c&sp=rwl&sig=test";
        }

        private void OnRequest(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try { ctx = _listener.EndGetContext(ar); } catch { return; }
            _listener.BeginGetContext(OnRequest, null);

            var req = ctx.Request;
            var blob = req.Url.AbsolutePath.Split('/').Last();
            var comp = req.QueryString["comp"];
            byte[] body;
            using (var ms = new MemoryStream()) { req.InputStream.CopyTo(ms); body = ms.ToArray(); }
            var res = ctx.Response;
            res.Headers["ETag"] = "\"0x1\"";
            res.Headers["Last-Modified"] = DateTime.UtcNow.ToString("R");
            res.Headers["x-ms-version"] = "2018-03-28";
            if (req.HttpMethod == "PUT" && comp == "block")
            {
                _blocks[blob + "/" + req.QueryString["blockid"]] = body;
                res.StatusCode = 201;
            }
            else if (req.HttpMethod == "PUT" && comp == "blocklist")
            {
                var ids = Regex.Matches(System.Text.Encoding.UTF8.GetString(body), "<Latest>(.*?)</Latest>").Cast<Match>().Select(m => m.Groups[1].Value);
                Blobs[blob] = ids.SelectMany(id => _blocks[blob + "/" + id]).ToArray();
                res.StatusCode = 201;
            }
            else if (req.HttpMethod == "PUT" && comp == "properties")
            {
                ContentTypes[blob] = req.Headers["x-ms-blob-content-type"];
                res.StatusCode = 200;
            }
            else
            {
                res.StatusCode = 404;
            }
            res.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
