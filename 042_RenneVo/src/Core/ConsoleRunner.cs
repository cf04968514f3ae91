/*
 * Runs an executable with no window from the application folder and returns its standard output
 * followed by its error output. If it overruns the timeout it is killed and "Timeout" is returned.
 * Both streams are read asynchronously before waiting, so neither can fill up and stall the child.
 */
using System.Windows.Forms;

namespace RenneVo.Core
{
    public static class ConsoleRunner
    {
        public static string Run(string exePath, string args, int timeoutMS)
        {
            var process = new System.Diagnostics.Process();
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.FileName = exePath;
            process.StartInfo.Arguments = args;
            process.StartInfo.WorkingDirectory = Application.StartupPath;
            process.Start();

            string output = "";
            // With timeoutMS zero or negative, the process is started but never awaited or read,
            // and an empty string is returned.
            if (timeoutMS > 0)
            {
                var outputTask = process.StandardOutput.ReadToEndAsync();
                var errorTask = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(timeoutMS))
                {
                    process.Kill();
                    return "Timeout";
                }
                else
                {
                    output = outputTask.Result;
                    output += errorTask.Result;
                }
            }
            return output;
        }
    }
}
