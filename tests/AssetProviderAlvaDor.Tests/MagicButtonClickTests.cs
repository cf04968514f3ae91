using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RenneVo.Core;
using Xunit;

namespace AssetProviderAlvaDor.Tests
{
    /// <summary>
    /// A magic button click that runs no action (the attended asset check failed or downloaded new assets), in an
    /// attended installation with the Commander's services started on a window of its own.
    /// </summary>
    public class MagicButtonClickTests
    {
        class Commander : Form, ISleepTarget
        {
            public readonly List<string> Calls = new List<string>();
            public Form Form => this;
            public void HideTarget() => Calls.Add("hide");
            public void ShowTarget() => Calls.Add("show");
            public Icon TrayIcon { get; set; }
        }

        [Fact] public void NoAction() => Installation.Run(typeof(MagicButtonClickTests), nameof(NoAction_TheCommanderSleepsAndRevivesAndTheClickEnds));

        internal static void NoAction_TheCommanderSleepsAndRevivesAndTheClickEnds()
        {
            using (var commander = new Commander())
            {
                Assert.NotEqual(System.IntPtr.Zero, commander.Handle);   // the Commander's window exists before its services start
                CommanderServiceManager.Init(commander, new NotifyIcon());
                SleepingStateManager sleep = CommanderServiceManager.Current.SleepManager;

                new ActionAlert(null, null, (RegWin)null).ExecuteWithNoAction();
                Assert.True(sleep.IsSleeping);
                var watch = Stopwatch.StartNew();
                while ((sleep.IsSleeping || commander.Calls.Count < 2) && watch.ElapsedMilliseconds < 10000)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }

                Assert.Equal(new[] { "hide", "show" }, commander.Calls);
                Assert.False(sleep.IsSleeping);
            }
        }
    }
}
