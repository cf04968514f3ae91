using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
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

    [Fact]
    public void TheCommandLinesEndpointsMeetTheCommandersHosts()
    {
        InProgram commander = InProgram.Open("RenneVo.Commander.exe"), commandLine = InProgram.Open("Rennevo.CommandLine.exe");
        string host = commander.Host("RenneVo.Commander.exe", "RenneVo.Commander.Services.CommanderServiceHost", "_actionhost");
        string abortHost = commander.Host("RenneVo.Commander.exe", "RenneVo.Commander.Services.AbortServiceHost", "_actionhost");

        Assert.StartsWith("NetNamedPipeBinding net.pipe://localhost/CommanderService/" + getsid(0) + " ICommanderService http://tempuri.org/ ", host);
        Assert.Equal(host, commandLine.Client("Rennevo.CommandLine.exe", "RenneVo.CommandLine.GetStatus", "GetServiceClient"));
        Assert.StartsWith("NetNamedPipeBinding net.pipe://localhost/AbortService/" + getsid(0) + " IAbortService http://tempuri.org/ ", abortHost);
        Assert.Equal(abortHost, commandLine.Client("Rennevo.CommandLine.exe", "RenneVo.CommandLine.GetStatus", "GetAbortServiceClient"));
    }

    [DllImport("libc")]
    static extern int getsid(int pid);

    /// <summary>
    /// Mono opens no named-pipe client, so the Commander verbs stop at the shipped endpoint here: each reports the
    /// failure with its own code, and the checks made before the call still answer.
    /// </summary>
    [Fact]
    public void CommanderVerbsThatCannotReachTheCommanderReportIt()
    {
        Assert.Equal(1000 % 256, Run("/command=GetStatus", out string output));
        Assert.Contains("Status Comm Failure", output);
        Assert.Equal(500 % 256, Run("/command=RequestAbort", out output));
        Assert.Contains("Error: ", output);
        Assert.Equal(122, Run("/command=ActionExecute /actionKey=Invoice /timeout=soon", out _));
    }
}
