using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using RenneVo.Core;
using Xunit;

namespace AssetProviderAlvaDor.Tests
{
    /// <summary>
    /// An AlvaDor attended installation in this assembly's folder, run as its own program: the install data the
    /// installer writes, a samples folder, and a fresh home for the user's folders. The provider is loaded the way
    /// the programs load it (AssetManager.Init, CommanderOptions.Init, AssetManager.Ready), then one job runs.
    /// </summary>
    public static class Installation
    {
        public static int Main(string[] args)
        {
            try
            {
                File.WriteAllText(Path.Combine(Application.StartupPath, "RenneVo.InstallData.xml"),
                    "<InstallData><Configuration>Private:CreateNew</Configuration><InstallType>AttendedBot</InstallType>" +
                    "<LegacyPackageMode>false</LegacyPackageMode><AlvaDorDomain>" + args[2] + "</AlvaDorDomain></InstallData>");
                Directory.CreateDirectory(Path.Combine(Application.StartupPath, "samples"));
                File.WriteAllText(Path.Combine(Application.StartupPath, "samples", "Sample.action"), "<Action />");

                AssetManager.Init(false);
                CommanderOptions.Init();
                AssetManager.Ready();

                typeof(Installation).Assembly.GetType(args[0]).GetMethod(args[1], BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                Console.WriteLine("JOB DONE");
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine((e as TargetInvocationException)?.InnerException ?? e);
                return 1;
            }
        }

        public static string DevFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "AlvaDor Development Assets");

        public static string RuntimeFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"AlvaDor\Commander\Assets");

        /// <summary>
        /// Runs the static job method in the installation under a fresh home; fails with its output.
        /// </summary>
        public static string Run(Type type, string job, string domain = "http://127.0.0.1:1")
        {
            var home = Path.Combine(Path.GetTempPath(), "alvador-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            var start = new ProcessStartInfo("mono", "\"" + typeof(Installation).Assembly.Location + "\" " + type.FullName + " " + job + " " + domain)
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
                if (!child.WaitForExit(30000)) child.Kill();
                child.WaitForExit();
                try { Directory.Delete(home, true); } catch (IOException) { }
                lock (output)
                {
                    Assert.True(child.ExitCode == 0 && output.ToString().Contains("JOB DONE"), output.ToString());
                    return output.ToString();
                }
            }
        }
    }
}
