// Stand-in for the attended-bot REST API and its web portal, servers this machine lacks. It serves the
// API's GET calls from a data folder (automations.json, assets/, installer/, version.txt) and plays the
// portal: a GET of its root page logs the user in and posts the new token to the client's local host.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AttendedBotApiServer
{
    public class ApiServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _prefix;
        private readonly string _dataFolder;
        private readonly string _hostCallbackUrl;

        public ConcurrentDictionary<string, DateTime> IssuedTokens { get; } = new ConcurrentDictionary<string, DateTime>();

        public ApiServer(string prefix, string dataFolder, string hostCallbackUrl)
        {
            _prefix = prefix;
            _dataFolder = dataFolder;
            _hostCallbackUrl = hostCallbackUrl;
            _listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch { return; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            var req = context.Request;
            var res = context.Response;
            try
            {
                var path = req.Url.AbsolutePath.ToLowerInvariant();
                Console.WriteLine("{0} {1} token={2}", req.HttpMethod, req.Url.PathAndQuery, req.Headers["TempIdentityToken"]);
                if (path == "/")
                {
                    Login(res);
                    return;
                }

                var token = req.Headers["TempIdentityToken"];
                if (token == null || !IssuedTokens.TryGetValue(token, out var expiration) || expiration < DateTime.UtcNow)
                {
                    Write(res, 401, "text/plain", Encoding.UTF8.GetBytes("Unauthorized"));
                    return;
                }

                switch (path)
                {
                    case "/api/automationautomations/getassignedautomationsforuser":
                        var automations = ReadAutomations();
                        foreach (var asset in automations.SelectMany(a => a["ConfiguredAssets"]))
                        {
                            using (var md5 = MD5.Create())
                                asset["AssetHash"] = Convert.ToBase64String(md5.ComputeHash(File.ReadAllBytes(AssetPath(asset))));
                        }
                        WriteJson(res, automations);
                        return;
                    case "/api/automationautomations/downloadattendedautomationasset":
                        var found = ReadAutomations()
                            .Where(a => string.Equals((string)a["AttendedAutomationId"], req.QueryString["automationId"], StringComparison.OrdinalIgnoreCase))
                            .SelectMany(a => a["ConfiguredAssets"])
                            .FirstOrDefault(a => string.Equals((string)a["AssetId"], req.QueryString["assetId"], StringComparison.OrdinalIgnoreCase));
                        if (found == null)
                        {
                            Write(res, 404, "text/plain", Encoding.UTF8.GetBytes("Asset not found"));
                            return;
                        }
                        Write(res, 200, "application/octet-stream", File.ReadAllBytes(AssetPath(found)));
                        return;
                    case "/api/automationbots/currentbotclientversion":
                        WriteJson(res, File.ReadAllText(Path.Combine(_dataFolder, "version.txt")).Trim());
                        return;
                    case "/api/automationbots/downloadbotclientfornativeclient":
                        var installer = Directory.GetFiles(Path.Combine(_dataFolder, "installer")).Single();
                        res.AddHeader("Content-Disposition", "attachment; filename=\"" + Path.GetFileName(installer) + "\"");
                        Write(res, 200, "application/octet-stream", File.ReadAllBytes(installer));
                        return;
                    case "/api/automationautomations/updateuserautomationconsumption":
                        Console.WriteLine("Consumption: version={0} fingerprint={1} runs={2}", req.QueryString["commanderVersion"],
                            req.QueryString["userFingerprint"], req.QueryString["actionRunCount"]);
                        WriteJson(res, true);
                        return;
                }
                Write(res, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Write(res, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message));
            }
        }

        // The portal's login: issues a token and posts it to the client's local host, as the portal page does.
        private void Login(HttpListenerResponse res)
        {
            var token = Guid.NewGuid().ToString("N");
            var expiration = DateTime.UtcNow.AddHours(1);
            IssuedTokens[token] = expiration;
            var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { AliasToken = token, Expiration = expiration.ToString("o") }));

            var callback = (HttpWebRequest)WebRequest.Create(_hostCallbackUrl);
            callback.Method = "POST";
            callback.Referer = _prefix;
            callback.ContentType = "application/json";
            int status;
            try
            {
                using (var stream = callback.GetRequestStream()) stream.Write(body, 0, body.Length);
                using (var answer = (HttpWebResponse)callback.GetResponse()) status = (int)answer.StatusCode;
            }
            catch (WebException e)
            {
                status = e.Response is HttpWebResponse answer ? (int)answer.StatusCode : 0;
            }

            if (status != 200) IssuedTokens.TryRemove(token, out _);
            Write(res, status == 200 ? 200 : 502, "text/html",
                Encoding.UTF8.GetBytes(status == 200 ? "<html><body>Logged in</body></html>" : "<html><body>The local host answered " + status + "</body></html>"));
        }

        private JArray ReadAutomations()
        {
            return JArray.Parse(File.ReadAllText(Path.Combine(_dataFolder, "automations.json")));
        }

        private string AssetPath(JToken asset)
        {
            return Path.Combine(_dataFolder, "assets", Path.GetFileName((string)asset["FileName"]));
        }

        private static void WriteJson(HttpListenerResponse res, object data)
        {
            var envelope = new JObject { ["Success"] = true, ["ResponseMessage"] = null, ["Data"] = JToken.FromObject(data) };
            Write(res, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(envelope.ToString(Formatting.None)));
        }

        private static void Write(HttpListenerResponse res, int status, string contentType, byte[] body)
        {
            res.StatusCode = status;
            res.ContentType = contentType;
            res.ContentLength64 = body.Length;
            res.OutputStream.Write(body, 0, body.Length);
            res.Close();
        }
    }
}
