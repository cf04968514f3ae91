using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using RenneVo.Commander;
using RenneVo.Core;
using Xunit;

namespace AssetProviderAlvaDor.Tests
{
    /// <summary>
    /// The Commander started as its program starts, in the attended installation; once ready, its log viewer shown and
    /// one sleep and revive (as after an action's run), then Exit as its tray menu does it, the main window never opened:
    /// the process ends and leaves the client's local host to the next Commander.
    /// </summary>
    public class CommanderExitTests
    {
        [Fact]
        public void Exit()
        {
            var data = Path.Combine(Path.GetTempPath(), "alvador-api-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "automations.json"), "[]");

            RunCommander(data, typeof(CommanderExitTests), nameof(Exit_EndsTheCommander), () =>
            {
                // The next Commander's local host can listen.
                var next = new TcpListener(IPAddress.Loopback, 9002);
                next.Start();
                next.Stop();
            });
        }

        /// <summary>
        /// SyncTests.RunWithPortal with the native stand-ins and the UI Automation stand-ins beside the programs, as in bin/.
        /// </summary>
        internal static void RunCommander(string data, Type type, string method, System.Action after = null)
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Directory.Build.props"))) root = Path.GetDirectoryName(root);
            var bin = Path.Combine(root, "bin");
            foreach (var file in Directory.GetFiles(bin, "lib*.so").Concat(Directory.GetFiles(bin, "UIAutomation*.dll")))
                File.Copy(file, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(file)), true);

            SyncTests.RunWithPortal(data, type, method, after);
        }

        internal static void Exit_EndsTheCommander()
        {
            var exited = false;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Ready: the scanner runs and its first scan has completed the start.
                if (!RegWin.Scanner.IsScanning() || (bool)typeof(CommanderForm).GetField("_initRequiresCompletion",
                    BindingFlags.NonPublic | BindingFlags.Instance).GetValue(CommanderForm.Current)) return;
                timer.Stop();
                ScanLogViewerForm.ShowLog();
                // As an action's run or an editor does, the Commander sleeps (its scanner stops) and revives first.
                var sleep = CommanderServiceManager.Current.SleepManager;
                sleep.Sleep((a, b) => sleep.Revive((c, d) =>
                {
                    exited = true;
                    CommanderForm.Current.FileExit();
                }));
            };
            timer.Start();
            typeof(CommanderForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            Assert.True(exited);
        }
    }
}
