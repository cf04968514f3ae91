using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class FolderWatcherTests
{
    /// <summary>
    /// Started as the Commander starts it: the watcher's arguments and, last, the handle of a window of the starting
    /// process (its kill switch), here a shown form of the test's own.
    /// </summary>
    [Fact]
    public void WatcherWithTheStartersWindowMovesMatchingFilesToPendingFolder()
    {
        string root = Path.Combine(Path.GetTempPath(), "fwtest-" + Guid.NewGuid().ToString("N"));
        string watch = Directory.CreateDirectory(Path.Combine(root, "watch")).FullName;
        string pending = Directory.CreateDirectory(Path.Combine(root, "pending")).FullName;
        File.WriteAllText(Path.Combine(watch, "invoice.csv"), "a,b");
        File.WriteAllText(Path.Combine(watch, "notes.txt"), "x");

        using (var form = new Form { Text = "Starter" })
        {
            form.Show();
            Application.DoEvents();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RenneVo.FolderWatcher.exe");
            var process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" Invoices http://localhost/import *.csv \"{watch}\" \"{pending}\" P {Guid.NewGuid()} {form.Handle}") { UseShellExecute = false, RedirectStandardError = true });
            try
            {
                string moved = Path.Combine(pending, "invoice.csv");
                for (int i = 0; i < 60 && !File.Exists(moved); i++) Thread.Sleep(250);

                Assert.True(File.Exists(moved), process.HasExited ? process.StandardError.ReadToEnd() : "still running");
                Assert.False(File.Exists(Path.Combine(watch, "invoice.csv")));
                Assert.True(File.Exists(Path.Combine(watch, "notes.txt")));
                Assert.True(File.Exists(Path.Combine(watch, "BOTLOCK")));
            }
            finally
            {
                if (!process.HasExited) process.Kill();
            }
        }
    }
}
