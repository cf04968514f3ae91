using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceModel;
using RenneVo.Commander.Services;
using Xunit;

public class CommandLineTests
{
    static readonly string Bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../bin"));
    static readonly string Exe = Path.Combine(Bin, "Rennevo.CommandLine.exe");

    static int Run(string args, out string output)
    {
        var p = Process.Start(new ProcessStartInfo("mono", $"\"{Exe}\" {args}")
        {
            UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = Bin
        });
        var read = p.StandardOutput.ReadToEndAsync();
        bool exited = p.WaitForExit(30000);
        if (!exited) p.Kill();
        Assert.True(exited, "still running");
        output = read.Result;
        return p.ExitCode;
    }

    [Fact]
    public void HelpListsTheEmbeddedHelpAndEveryCommand()
    {
        Assert.Equal(0, Run("/help", out string output));
        Assert.Contains("USAGE:", output);
        Assert.Contains("Command:         ActionExecute", output);
        Assert.Contains("Parameter:   ringColor", output);
    }

    [Fact]
    public void BadArgumentsAndUnknownCommandsExitWith500()
    {
        Assert.Equal(500 % 256, Run("command=GetStatus", out _));
        Assert.Equal(500 % 256, Run("/command=Bogus", out string output));
        Assert.Contains("Invalid command:Bogus", output);
        Assert.Equal(500 % 256, Run("/command=ActionEmbed /action=x.action", out output));
        Assert.Contains("Mandatory parameters are missing for command ActionEmbed", output);
    }

    [Fact]
    public void ActionEmbedReplacesTheEmbeddedFileInTheActionFile()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cltest-" + Guid.NewGuid().ToString("N"))).FullName;
        string actionFile = Path.Combine(dir, "Test.action");
        string data = Path.Combine(dir, "data.csv");
        var action = new RenneVo.Core.Action { Code = "public class A {}", EmbeddedObjects = new[] { new RenneVo.Core.EmbeddedObject { ID = "DATA.CSV", Bytes = new byte[] { 1 } } } };
        action.SaveLocally(actionFile);
        File.WriteAllText(data, "a,b");

        Assert.Equal(0, Run($"/command=ActionEmbed \"/action={actionFile}\" /id=data.csv \"/embed={data}\"", out string output));

        var saved = RenneVo.Core.Action.LoadFromFile(actionFile);
        var embedded = Assert.Single(saved.EmbeddedObjects);
        Assert.Equal("data.csv", embedded.ID);
        Assert.Equal("a,b", System.Text.Encoding.ASCII.GetString(embedded.Bytes));
        Assert.Equal(1001 % 256, Run($"/command=ActionEmbed \"/action={data}\" /id=x \"/embed={data}\"", out output));
    }

    [Fact]
    public void ClickCueDrawsItsRingsAndEnds()
    {
        var watch = Stopwatch.StartNew();
        Assert.Equal(0, Run("/command=ClickCue /x=50 /y=50 /ringCount=3 /ringDelayMS=10", out _));
        Assert.True(watch.ElapsedMilliseconds < 20000);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    class FakeCommander : ICommanderService, IAbortService
    {
        public string Key;
        public string[] Parameters;
        public int Aborts;
        public ExecuteActionResult ExecuteAction(string actionKey, string[] parameters)
        {
            Key = actionKey;
            Parameters = parameters;
            return new ExecuteActionResult(false, 22, "unknown key");
        }
        public string Calls = "";
        public int RegisterAppspace(string url) { Calls += "register " + url + ";"; return 1000; }
        public int UpdateRegisteredAssets() { Calls += "update;"; return 0; }
        public int Restart() { Calls += "restart;"; return 0; }
        public int GetStatus() => 2000;
        public int GetStatusWithQueueKey(string queueKey) { Calls += "status " + queueKey + ";"; return 2001; }
        public int GetStatusWithAutomationKey(Guid automationKey) { Calls += "status " + automationKey + ";"; return 0; }
        public int RequestAbort() { Aborts++; return 0; }
    }

    [DllImport("libc")]
    static extern int getsid(int pid);

    /// <summary>
    /// Runs the program in its own application domain over bin/, with its configuration pointed at a Commander
    /// stand-in on free loopback ports (the address plus the session id, as the Commander hosts it).
    /// </summary>
    static int RunAgainstCommander(FakeCommander commander, params string[] args)
    {
        int port1 = FreePort(), port2 = FreePort();
        int session = getsid(0);
        var binding = new NetTcpBinding(SecurityMode.None);
        // One host per port, as the Commander runs its two services.
        var host = new ServiceHost(commander);
        host.AddServiceEndpoint(typeof(ICommanderService), binding, $"net.tcp://127.0.0.1:{port1}/CommanderService/{session}");
        host.Open();
        var abortHost = new ServiceHost(commander);
        abortHost.AddServiceEndpoint(typeof(IAbortService), binding, $"net.tcp://127.0.0.1:{port2}/AbortService/{session}");
        abortHost.Open();
        try
        {
            string config = Path.Combine(Path.GetTempPath(), "cltest-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(config, File.ReadAllText(Exe + ".config").Replace(":8741/", $":{port1}/").Replace(":8742/", $":{port2}/"));
            var domain = AppDomain.CreateDomain("CommandLine", null, new AppDomainSetup { ApplicationBase = Bin, ConfigurationFile = config });
            try { return domain.ExecuteAssembly(Exe, args); }
            finally { AppDomain.Unload(domain); }
        }
        finally
        {
            host.Abort();
            abortHost.Abort();
        }
    }

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    [Fact]
    public void ActionExecuteSendsKeyAndParametersAndReturnsCommandersCode()
    {
        var commander = new FakeCommander();
        Assert.Equal(22, RunAgainstCommander(commander, "/command=ActionExecute", "/actionKey=Invoice", "/p1=a", "/p3=c", "/timeout=10"));
        Assert.Equal("Invoice", commander.Key);
        Assert.Equal(new[] { "a", "c" }, commander.Parameters);
        Assert.Equal(122, RunAgainstCommander(commander, "/command=ActionExecute", "/actionKey=Invoice", "/timeout=soon"));
    }

    [Fact]
    public void RequestAbortReachesTheAbortService()
    {
        var commander = new FakeCommander();
        Assert.Equal(0, RunAgainstCommander(commander, "/command=RequestAbort"));
        Assert.Equal(1, commander.Aborts);
    }

    [Fact]
    public void GetStatusReportsCommanderStateOrCommFailure()
    {
        Assert.Equal(2000, RunAgainstCommander(new FakeCommander(), "/command=GetStatus"));
        Assert.Equal(2003, RunAgainstCommander(new FakeCommander(), "/command=GetStatus", "/automationKey=not-a-guid"));
    }

    [Fact]
    public void TheOtherCommanderVerbsReachTheirOperations()
    {
        var commander = new FakeCommander();
        var key = Guid.NewGuid();
        Assert.Equal(1000, RunAgainstCommander(commander, "/command=AppspaceRegister", "/appspaceURL=file://crm.appspace"));
        Assert.Equal(0, RunAgainstCommander(commander, "/command=UpdateRegisteredAssets"));
        Assert.Equal(0, RunAgainstCommander(commander, "/command=Restart"));
        Assert.Equal(2001, RunAgainstCommander(commander, "/command=GetStatus", "/queueKey=Q1"));
        Assert.Equal(0, RunAgainstCommander(commander, "/command=GetStatus", $"/automationKey={key}"));
        Assert.Equal(22, RunAgainstCommander(commander, "/command=KLExecute", $"/automationKey={key}"));
        Assert.Equal($"register file://crm.appspace;update;restart;status Q1;status {key};", commander.Calls);
        Assert.Equal(key.ToString(), commander.Key);
        Assert.Empty(commander.Parameters);
    }
}
