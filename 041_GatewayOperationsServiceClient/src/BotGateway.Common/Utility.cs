using System;
using System.Diagnostics;
using System.Threading;

namespace BotGateway.Common
{
    /// <summary>
    /// Process helpers shared by the gateway tray app, its recorder and the gateway-operations client.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Returns the session ID of the current process; pipe and service names end in it.
        /// </summary>
        public static int GetSessionID()
        {
            return Process.GetCurrentProcess().SessionId;
        }

        public static bool IsProcessIsRunning(string processName)
        {
            return Process.GetProcessesByName(processName).Length > 0;
        }

        public static bool StartProcess(string fileName, string args, bool isCommandLine = false)
        {
            var processStartInfo = new ProcessStartInfo(fileName);

            if (isCommandLine)
            {
                processStartInfo.UseShellExecute = false;
                processStartInfo.CreateNoWindow = true;
                processStartInfo.RedirectStandardError = true;
                processStartInfo.RedirectStandardOutput = true;
            }

            processStartInfo.Arguments = args;

            var p = Process.Start(processStartInfo);
            if (isCommandLine)
            {
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
                return p.WaitForExit(60 * 1000);
            }

            return p.WaitForInputIdle();
        }

        /// <summary>
        /// Asks the Commander command line for its status with the automation key until it answers 0
        /// (ready), for up to two minutes.
        /// </summary>
        public static bool WaitForCommanderReady(string commanderPath, string automationId)
        {
            var deadline = DateTime.Now + TimeSpan.FromMinutes(2);
            while (DateTime.Now < deadline)
            {
                if (RunCommandLine(commanderPath, $"/command=GetStatus /automationKey={automationId}", 60 * 1000) == 0)
                {
                    return true;
                }
                Thread.Sleep(5000);
            }
            return false;
        }

        /// <summary>
        /// Tells the Commander to register the assets from its asset source again.
        /// </summary>
        public static bool UpdateCommanderAssets(string commanderPath)
        {
            return RunCommandLine(commanderPath, "/command=UpdateRegisteredAssets", 3 * 60 * 1000) == 0;
        }

        private static int RunCommandLine(string fileName, string args, int timeoutMs)
        {
            try
            {
                var p = Process.Start(new ProcessStartInfo(fileName, args)
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true
                });
                p.StandardOutput.ReadToEndAsync();
                p.StandardError.ReadToEndAsync();
                return p.WaitForExit(timeoutMs) ? p.ExitCode : -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
