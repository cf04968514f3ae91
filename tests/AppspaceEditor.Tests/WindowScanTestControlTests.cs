using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RenneVo.AppspaceEditor;
using RenneVo.Core;
using Xunit;

public class WindowScanTestControlTests
{
    [Fact]
    public void TestShowsTheFoundWindowAndTheBrokenLinksInTheirColours()
    {
        var appspace = new Appspace { ID = "Crm", Namespace = "Tests" };
        var regWin = new RegWin { ID = "Main", TitleBarText = "My CRM" };
        appspace.RegWins.Add(regWin);
        // The target is the sample program in bin/Samples, started as the README does: the scan passes over this process.
        var dir = Path.GetDirectoryName(typeof(WindowScanTestControlTests).Assembly.Location);
        while (!File.Exists(Path.Combine(dir, "Enterprise.sln")))
            dir = Path.GetDirectoryName(dir.TrimEnd('/'));
        var home = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "scantest-" + Guid.NewGuid().ToString("N"))).FullName;
        var start = new ProcessStartInfo("mono", "bin/Samples/RenneVo.MyCRM.exe") { WorkingDirectory = dir, UseShellExecute = false };
        start.EnvironmentVariables["HOME"] = home;
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (var target = Process.Start(start))
        using (var form = new Form())
        using (var timer = new Timer { Interval = 100 })
        try
        {
            // Its own window (other test runs may show and close theirs meanwhile).
            for (int i = 0; i < 75 && !new Win32WindowScan().ScanForTopLevelVisibleWindows().Cast<Win32Window>().Any(w => w.Text == "My CRM" && w.ProcessId == target.Id); i++)
                System.Threading.Thread.Sleep(200);
            var control = new WindowScanTestControl { RegWin = regWin };
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            var combo = (ComboBox)Field(control, "uiComboBoxTestScenario");
            var label = (Label)Field(control, "lblTestOutput");
            string box = null;
            // Closes the broken-link box as the user does.
            timer.Tick += delegate
            {
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (shown == null)
                    return;
                box = shown.Text;
                shown.Close();
            };
            timer.Start();

            combo.SelectedIndex = 0;
            ((Button)Field(control, "btnTest")).PerformClick();
            Assert.StartsWith("Window found  *", label.Text);
            Assert.Equal(Color.Green, label.ForeColor);

            combo.SelectedIndex = 2;
            ((Button)Field(control, "btnTest")).PerformClick();
            Assert.Null(box);
            Assert.Equal(Color.Green, label.ForeColor);

            regWin.Snippets.Add(new Snippet { ID = "Phone", Path = "(Root)//Text[Name='No such field']" });
            ((Button)Field(control, "btnTest")).PerformClick();
            Assert.Equal("Broken Link Detail", box);
            Assert.StartsWith("Snippet->Phone: ", label.Text);
            Assert.Equal(Color.Red, label.ForeColor);
        }
        finally
        {
            target.Kill();
            Directory.Delete(home, true);
        }
    }

    static object Field(object owner, string name) =>
        owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
}
