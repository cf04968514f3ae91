using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AttendedBotApiServer;
using RenneVo.Core;
using Xunit;

namespace AssetProviderAlvaDor.Tests
{
    /// <summary>
    /// The attended install's start: AlvaDorAppsClientManager signs in through the attended-bot client against the
    /// API stand-in and brings the provider's runtime asset folder in line with the user's automations.
    /// </summary>
    public class SyncTests
    {
        [Fact]
        public void Sync()
        {
            var data = Path.Combine(Path.GetTempPath(), "alvador-api-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(data, "assets"));
            File.WriteAllText(Path.Combine(data, "assets", "One.action"), "action one");
            File.WriteAllText(Path.Combine(data, "assets", "two.appspace"), "appspace two");
            File.WriteAllText(Path.Combine(data, "automations.json"), @"[{""AttendedAutomationId"":""11111111-1111-1111-1111-111111111111"",
                ""DisplayName"":""Invoice entry"",""ConfiguredAssets"":[
                {""AssetId"":""aaaaaaaa-0000-0000-0000-000000000001"",""FileName"":""One.action""},
                {""AssetId"":""aaaaaaaa-0000-0000-0000-000000000002"",""FileName"":""two.appspace""}]}]");

            RunWithPortal(data, typeof(SyncTests), nameof(Sync_DownloadsTheAssignedAssetsAndDropsOthers));
        }

        /// <summary>
        /// Runs the method in the installation's child, with the API stand-in serving data and the user's browser logging
        /// in at its portal; then (the client's port still held) runs after, and removes data.
        /// </summary>
        internal static void RunWithPortal(string data, Type type, string method, System.Action after = null)
        {
            // The client and its libraries sit in the install folder's "AlvaDor AttendedBot" subfolder.
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(bin, "Directory.Build.props"))) bin = Path.GetDirectoryName(bin);
            new Microsoft.VisualBasic.Devices.Computer().FileSystem.CopyDirectory(Path.Combine(bin, "bin", "AlvaDor AttendedBot"),
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlvaDor AttendedBot"), true);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var portal = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
            // The client's local host listens on 127.0.0.1:9002, the port its code names.
            using (new FixedPortLock())
            using (var server = new ApiServer(portal, data, "http://127.0.0.1:9002/aliastokencallback"))
            {
                server.Start();
                var done = false;
                // The user's browser: the portal logs in once the client's local host listens.
                var browser = new Thread(() =>
                {
                    while (!done && Get(portal) != 200) Thread.Sleep(200);
                });
                browser.Start();
                try
                {
                    Installation.Run(type, method, portal.TrimEnd('/'));
                    after?.Invoke();
                }
                finally
                {
                    done = true;
                    browser.Join(5000);
                    Directory.Delete(data, true);
                }
            }
        }

        internal static int Get(string url)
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

        internal static void Sync_DownloadsTheAssignedAssetsAndDropsOthers()
        {
            Directory.CreateDirectory(Installation.RuntimeFolder);
            File.WriteAllText(Path.Combine(Installation.RuntimeFolder, "old.action"), "no longer assigned");

            AlvaDorAppsClientManager.Init();
            try
            {
                Assert.Equal("action one", File.ReadAllText(Path.Combine(Installation.RuntimeFolder, "one.action")));
                Assert.Equal("appspace two", File.ReadAllText(Path.Combine(Installation.RuntimeFolder, "two.appspace")));
                Assert.False(File.Exists(Path.Combine(Installation.RuntimeFolder, "old.action")));
                Assert.Equal(new[] { "klassetfolder://one.action" }, AssetManager.Current.Provider.GetActionListToRegister());
                Assert.Equal(new[] { "klassetfolder://two.appspace" }, AssetManager.Current.Provider.GetAppspaceListToRegister());
                Assert.False(AlvaDorAppsClientManager.Current.IsAssetsChanged().IsAssetsChanged);
            }
            finally
            {
                AlvaDorAppsClientManager.Close();
            }
        }
    }
}
