using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using RenneVo.BlockEditor;
using RenneVo.BlockEditor.Interop;
using Xunit;

namespace BlockEditor.Tests
{
    /// <summary>
    /// An attended installation in this assembly's folder, run as its own program: the install data the installer
    /// writes, a samples folder, the block toolbox in BlockToolbox\, the native stand-ins and a fresh home; then one
    /// static job method runs there.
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
                var root = new DirectoryInfo(Application.StartupPath);
                while (!File.Exists(Path.Combine(root.FullName, "Enterprise.sln")))
                    root = root.Parent;
                var toolbox = Directory.CreateDirectory(Path.Combine(Application.StartupPath, "BlockToolbox")).FullName;
                foreach (var file in Directory.GetFiles(Path.Combine(root.FullName, "bin", "BlockToolbox"), "*.dll"))
                    File.Copy(file, Path.Combine(toolbox, Path.GetFileName(file)), true);
                // The native stand-ins the installed suite has beside its programs (libuser32.so, ...).
                foreach (var file in Directory.GetFiles(Path.Combine(root.FullName, "bin"), "lib*.so"))
                    File.Copy(file, Path.Combine(Application.StartupPath, Path.GetFileName(file)), true);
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

        /// <summary>
        /// The editor's window as Main runs it; the job runs once it is shown, then the window closes.
        /// </summary>
        public static void Editor(Func<BlockEditorForm, Task> job)
        {
            Exception error = null;
            using (var form = new BlockEditorForm())
            {
                form.Shown += async (s, e) =>
                {
                    try { await job(form); }
                    catch (Exception ex) { error = ex; }
                    form.Close();
                };
                Application.Run(form);
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Posts a message as the page does ({Method, Data}, Data a plain string or a second JSON document) and waits
        /// until the form has done it. A message box the form shows meanwhile fails the job with its caption.
        /// </summary>
        public static Task Send(BlockEditorForm form, string method, object data, Func<bool> done)
        {
            WebviewInterop.HandleMessageFromWebview(JsonConvert.SerializeObject(new { Method = method, Data = data as string ?? JsonConvert.SerializeObject(data) }));
            return Until(method, done);
        }

        public static async Task Until(string what, Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    box.Close();
                    throw new Exception(what + ": message box \"" + box.Text + "\"");
                }
                Assert.True(DateTime.Now < until, what + " did not finish; open: " +
                    string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " \"" + f.Text + "\"")));
                await Task.Delay(50);
            }
        }

        public static bool Answered;

        /// <summary>
        /// Answers the next dialog of this type: fills it in, then clicks the button.
        /// </summary>
        public static void OnDialog<T>(Action<T> fill, string button) where T : Form
        {
            Answered = false;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                Application.Idle -= idle;
                fill(form);
                FindButton(form, button).PerformClick();
                Answered = true;
            };
            Application.Idle += idle;
        }

        static Button FindButton(Control parent, string text) =>
            parent.Controls.OfType<Button>().FirstOrDefault(b => b.Text == text)
            ?? parent.Controls.Cast<Control>().Select(c => FindButton(c, text)).FirstOrDefault(b => b != null);
    }
}
