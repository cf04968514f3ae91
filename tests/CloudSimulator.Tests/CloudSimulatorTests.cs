using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using RenneVo.DEB.DesktopServices;
using Xunit;

/// <summary>
/// The simulator window on its own UI thread, as Program runs it; the tests call DEBService from other threads, as WCF does.
/// </summary>
public class SimulatorWindow : IDisposable
{
    public readonly DEBSimulatorForm Form;
    readonly Thread _ui;

    public SimulatorWindow()
    {
        var shown = new ManualResetEventSlim();
        Exception failure = null;
        _ui = new Thread(() =>
        {
            try
            {
                var form = new DEBSimulatorForm();
                DEBSimulatorForm.Current = form;
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            }
            catch (Exception ex) { failure = ex; shown.Set(); }
        });
        _ui.SetApartmentState(ApartmentState.STA);
        _ui.IsBackground = true;
        _ui.Start();
        Assert.True(shown.Wait(TimeSpan.FromSeconds(20)) && failure == null, "simulator window did not open: " + failure);
        Form = DEBSimulatorForm.Current;
    }

    public T OnUi<T>(Func<T> f) => (T)Form.Invoke(f);

    public string[] Items(string listName) =>
        OnUi(() => ((ListBox)Form.Controls.Find(listName, true)[0]).Items.Cast<object>().Select(o => o.ToString()).ToArray());

    public void Dispose()
    {
        Form.Invoke(new MethodInvoker(Form.Close));
        _ui.Join(5000);
    }
}

public class CloudSimulatorTests : IClassFixture<SimulatorWindow>
{
    readonly SimulatorWindow _window;
    readonly DEBService _service = new DEBService();

    public CloudSimulatorTests(SimulatorWindow window) { _window = window; }

    [Fact]
    public void StartedSimulationIsReturnedAsJobInfo()
    {
        _service.StartSimulation("J-17", "CSVRows", "a,b\nc,d", "QUEUE1", "B-2026");

        JobInfo job = _service.GetJobInfo();

        Assert.Equal(new[] { "J-17", "CSVRows", "a,b\nc,d", "QUEUE1", "B-2026" },
            new[] { job.JobNumber, job.JobType, job.PayloadText, job.QueueKey, job.BatchStamp });
    }

    [Fact]
    public void LogEntriesAndStepsReachTheWindow()
    {
        _service.AddToLog("reading payload", true);
        _service.AddToLogWithLevel("payload empty", false, LogLevel.Critical);
        _service.AddStep("Step 2 of 5", "PDF-7");

        string[] log = _window.Items("lstLog");
        Assert.Contains(log, l => l.EndsWith(" reading payload [screenshot]"));
        Assert.Contains(log, l => l.EndsWith(" [Critical] payload empty"));
        Assert.Contains("Step 2 of 5 (PDF-7)", _window.Items("lstSteps"));
    }

    [Fact]
    public async Task PromptIsAnsweredInTheWindowAndOverlapsAreRefused()
    {
        Assert.Equal(-1000, _service.PromptForYesNo("BADSKILL", "Continue?"));

        Assert.Equal(0, _service.PromptForYesNo("approver", "Continue?"));
        var ex = Assert.Throws<Exception>(() => _service.PromptForText("approver", "Name?"));
        Assert.Contains("Overlapping", ex.Message);

        // The user presses "No" in the prompt dialog while the bot waits for the answer.
        Task answer = Task.Run(() =>
        {
            for (int i = 0; i < 100; i++)
            {
                bool clicked = _window.OnUi(() =>
                {
                    var dialog = Application.OpenForms.OfType<PromptDialog>().FirstOrDefault();
                    Button no = dialog?.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "No");
                    no?.PerformClick();
                    return no != null;
                });
                if (clicked) return;
                Thread.Sleep(100);
            }
        });
        PromptRes res = _service.WaitForPromptResp();
        await answer;

        Assert.Equal(0, res.ResultCode);
        Assert.Equal("No", res.Value);
        Assert.False(_service.PromptInProgress);
        Assert.Null(_window.Form.CurrentPromptRes);
    }

    [Fact]
    public void ProgramStartsAndItsHostListensOnTheSessionPipe()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "Enterprise.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
        string exe = Path.Combine(root, "bin", "RenneVo.Cloud.Simulator.exe");
        var psi = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
        psi.EnvironmentVariables["MONO_IOMAP"] = "all";
        Process process = Process.Start(psi);
        try
        {
            // The host's address ends in the session id; on Linux the child shares this process's session (field 6 of /proc/<pid>/stat).
            string stat = File.ReadAllText("/proc/" + process.Id + "/stat");
            string session = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[3];
            bool connected = false;
            for (int i = 0; i < 60 && !connected && !process.HasExited; i++)
            {
                using (var pipe = new NamedPipeClientStream(".", "DEBService\\" + session))
                {
                    try { pipe.Connect(250); connected = true; }
                    catch (Exception) { Thread.Sleep(250); }
                }
            }
            Assert.True(connected, process.HasExited ? "simulator exited with " + process.ExitCode : "no pipe DEBService\\" + session);
        }
        finally
        {
            if (!process.HasExited) process.Kill();
        }
    }
}
