using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using AttendedBotApiServer;
using EVVIVO.Apps.NativeClient.Security;
using EVVIVO.Persistence.SQLite;
using Xunit;

namespace AttendedBot.Tests
{
    /// <summary>
    /// Runs bin/AlvaDor AttendedBot/AttendedBot.Client.Example.exe once against the API and portal stand-in on
    /// localhost:5565 (the address the example names); its host listens on 127.0.0.1:9002 as the code names.
    /// </summary>
    public class ExampleRun : IDisposable
    {
        public const string Portal = "http://localhost:5565/";
        public readonly string Home = Path.Combine(Path.GetTempPath(), "attendedbot-" + Guid.NewGuid().ToString("N"));
        public readonly string Data;
        public readonly ApiServer Server;
        public Process Example;
        private readonly StringBuilder _output = new StringBuilder();
        private readonly FixedPortLock _portLock = new FixedPortLock();

        public ExampleRun()
        {
            Data = Path.Combine(Home, "data");
            Directory.CreateDirectory(Path.Combine(Data, "assets"));
            Directory.CreateDirectory(Path.Combine(Data, "installer"));
            File.WriteAllText(Path.Combine(Data, "assets", "one.action"), "action one");
            File.WriteAllText(Path.Combine(Data, "assets", "two.appspace"), "appspace two");
            File.WriteAllBytes(Path.Combine(Data, "installer", "CommanderSetup.msi"), new byte[] { 1, 2, 3, 4 });
            File.WriteAllText(Path.Combine(Data, "version.txt"), "4.2.1");
            File.WriteAllText(Path.Combine(Data, "automations.json"), @"[{""AttendedAutomationId"":""11111111-1111-1111-1111-111111111111"",
                ""DisplayName"":""Invoice entry"",""ConfiguredAssets"":[
                {""AssetId"":""aaaaaaaa-0000-0000-0000-000000000001"",""FileName"":""one.action""},
                {""AssetId"":""aaaaaaaa-0000-0000-0000-000000000002"",""FileName"":""../two.appspace""}]}]");
            Server = new ApiServer(Portal, Data, "http://127.0.0.1:9002/aliastokencallback");
            Server.Start();

            Example = StartExample();

            try
            {
                // The user's browser: opens the portal once the client's local host listens.
                var waited = Stopwatch.StartNew();
                while (Get(Portal) != 200 && waited.Elapsed < TimeSpan.FromSeconds(20)) Thread.Sleep(200);
                WaitForOutput("Assets Downloaded");
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public Process StartExample()
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(bin, "Directory.Build.props"))) bin = Path.GetDirectoryName(bin);
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "bin", "AlvaDor AttendedBot", "AttendedBot.Client.Example.exe") + "\"")
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            };
            start.EnvironmentVariables["HOME"] = Home;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            var example = new Process { StartInfo = start };
            example.OutputDataReceived += (s, e) => { lock (_output) _output.AppendLine(e.Data); };
            example.ErrorDataReceived += (s, e) => { lock (_output) _output.AppendLine(e.Data); };
            example.Start();
            example.BeginOutputReadLine();
            example.BeginErrorReadLine();
            return example;
        }

        /// <summary>Presses Enter, which ends the example.</summary>
        public void StopExample()
        {
            if (Example.HasExited) return;
            Example.StandardInput.WriteLine();
            if (!Example.WaitForExit(10000)) Example.Kill();
        }

        public bool TryGetStoredToken(out string encrypted)
        {
            using (var store = new JsonSQLiteSerializedObjectStore(Path.Combine(Home, ".config", "AlvaDor", "AttendedBot", "settings.db")))
                return store.TryGetConfigurationEntry("AttendedBot", "EncryptedAppsAliasToken", out encrypted);
        }

        public string Output { get { lock (_output) return _output.ToString(); } }

        public void WaitForOutput(string text)
        {
            var waited = Stopwatch.StartNew();
            while (!Output.Contains(text) && waited.Elapsed < TimeSpan.FromSeconds(30)) Thread.Sleep(100);
            Assert.True(Output.Contains(text), Output);
        }

        public static int Get(string url)
        {
            try
            {
                using (var response = (HttpWebResponse)WebRequest.Create(url).GetResponse()) return (int)response.StatusCode;
            }
            catch (WebException e)
            {
                return e.Response is HttpWebResponse response ? (int)response.StatusCode : 0;
            }
        }

        /// <summary>What the portal page sends to the client's local host.</summary>
        public static (int Status, string Body) PostToHost(string route, string json, string referer = Portal)
        {
            var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:9002/" + route);
            request.Method = "POST";
            request.Referer = referer;
            var body = Encoding.UTF8.GetBytes(json);
            using (var stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                    return ((int)response.StatusCode, reader.ReadToEnd());
            }
            catch (WebException e) when (e.Response is HttpWebResponse response)
            {
                return ((int)response.StatusCode, "");
            }
        }

        public void Dispose()
        {
            try
            {
                StopExample();
            }
            finally
            {
                Server.Dispose();
                _portLock.Dispose();
                try { Directory.Delete(Home, true); } catch (IOException) { }
            }
        }
    }

    [CollectionDefinition(Name)]
    public class FixedPorts
    {
        // The example names localhost:5565 and its host binds 127.0.0.1:9002: one run at a time.
        public const string Name = "AttendedBot fixed ports";
    }

    [Collection(FixedPorts.Name)]
    public class ExampleRunTests : IClassFixture<ExampleRun>
    {
        private readonly ExampleRun _run;

        public ExampleRunTests(ExampleRun run)
        {
            _run = run;
        }

        [Fact]
        public void Login_TheTokenThePortalDeliversIsStoredEncryptedAndCarriedByTheCalls()
        {
            Assert.True(_run.TryGetStoredToken(out var encrypted));
            var stored = Encoding.UTF8.GetString(Encryption.Decrypt(Convert.FromBase64String(encrypted)));

            var issued = Assert.Single(_run.Server.IssuedTokens).Key;
            Assert.Contains("\"AliasToken\":\"" + issued + "\"", stored);
            // The stand-in answers 401 to any call without that token: the run got every answer it needed.
            Assert.Contains("4.2.1", _run.Output);
        }

        [Fact]
        public void Automations_AreListedAndOneRunsByNameWithItsPairs()
        {
            var list = ExampleRun.PostToHost("getavailableautomations", "");
            Assert.Equal(200, list.Status);
            Assert.Equal(@"[{""Caption"":""Caption1"",""AutomationKey"":""key1""},{""Caption"":""Caption2"",""AutomationKey"":""key2""}]", list.Body);

            var run = ExampleRun.PostToHost("runautomation", @"{""AutomationKey"":""key2"",""NameValuePairs"":[{""Name"":""Customer"",""Value"":""Acme""}]}");
            Assert.Equal((200, "true"), run);
            _run.WaitForOutput("Name is: Customer, Value is: Acme");

            Assert.Equal(500, ExampleRun.PostToHost("runautomation", @"{""AutomationKey"":""key2""}").Status);
        }

        [Fact]
        public void Assets_AndTheInstallerAreDownloadedIntoTheDesktopAssetsFolder()
        {
            var assets = Path.Combine(_run.Home, "Desktop", "assets");
            Assert.Equal("action one", File.ReadAllText(Path.Combine(assets, "one.action")));
            Assert.Equal("appspace two", File.ReadAllText(Path.Combine(assets, "two.appspace")));
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(Path.Combine(assets, "CommanderSetup.msi")));
        }

        [Fact]
        public void Host_RefusesARequestWithAnotherReferer()
        {
            Assert.Equal(401, ExampleRun.PostToHost("getavailableautomations", "", "http://portal.example/").Status);
            Assert.Equal(401, ExampleRun.PostToHost("getavailableautomations", "", "http://localhost:5565/other").Status);
        }
    }

    [Collection(FixedPorts.Name)]
    public class RefusedTokenTests : IClassFixture<ExampleRun>
    {
        private readonly ExampleRun _run;

        public RefusedTokenTests(ExampleRun run)
        {
            _run = run;
        }

        [Fact]
        public void ATokenTheApiRefuses_IsDroppedFromTheStore()
        {
            _run.StopExample();
            _run.Server.IssuedTokens.Clear();

            _run.Example = _run.StartExample();

            Assert.True(_run.Example.WaitForExit(30000));
            Assert.Contains("Failed to get Assigned Automations for User", _run.Output);
            Assert.False(_run.TryGetStoredToken(out _));
        }
    }
}
