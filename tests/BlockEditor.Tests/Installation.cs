using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BlockEditor.Tests
{
    /// <summary>
    /// An attended installation in this assembly's folder, run as its own program: the install data the installer
    /// writes, a samples folder and a fresh home; then one static job method runs there.
    /// </summary>
    public static class Installation
    {
        public static int Main(string[] args)
        {
            try
            {
                File.WriteAllText(Path.Combine(Application.StartupPath, "RenneVo.InstallData.xml"),
                    "<InstallData><Configuration>Private:CreateNew</Configuration><InstallType>AttendedBot</InstallType>" +
                    "<LegacyPackageMode>false</LegacyPackageMode><AlvaDorDomain>http://127.0.0.1:1</AlvaDorDomain></InstallData>");
                Directory.CreateDirectory(Path.Combine(Application.StartupPath, "samples"));
                typeof(Installation).Assembly.GetType(args[0].Substring(0, args[0].LastIndexOf('.')))
                    .GetMethod(args[0].Substring(args[0].LastIndexOf('.') + 1)).Invoke(null, null);
                Console.WriteLine("JOB DONE");
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine((e as TargetInvocationException)?.InnerException ?? e);
                return 1;
            }
        }

        /// <summary>
        /// Runs the static job method (Type.Method) in the installation under a fresh home; fails with its output.
        /// </summary>
        public static void Run(string job)
        {
            var home = Path.Combine(Path.GetTempPath(), "blockeditor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            var start = new ProcessStartInfo("mono", "\"" + typeof(Installation).Assembly.Location + "\" " + job)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            var output = new StringBuilder();
            using (var child = new Process { StartInfo = start })
            {
                child.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                child.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                child.Start();
                child.BeginOutputReadLine();
                child.BeginErrorReadLine();
                if (!child.WaitForExit(90000)) child.Kill();
                child.WaitForExit();
                try { Directory.Delete(home, true); } catch (IOException) { }
                lock (output)
                    Assert.True(child.ExitCode == 0 && output.ToString().Contains("JOB DONE"), output.ToString());
            }
        }
    }
}
