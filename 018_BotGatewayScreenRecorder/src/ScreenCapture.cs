using System;
using System.Diagnostics;
using System.IO;
using BotGateway.Services.Logger;

namespace BotGateway.ScreenRecorder
{
    /// <summary>
    /// Records the desktop into an mp4 file with ffmpeg: gdigrab on Windows, x11grab on the X
    /// display elsewhere. ffmpeg.exe beside the program is used when present, else the one on PATH.
    /// </summary>
    public class ScreenCapture
    {
        private Process _process;

        public bool IsRecording
        {
            get { return _process != null && !_process.HasExited; }
        }

        public void Start(string filePath)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            var input = Environment.OSVersion.Platform == PlatformID.Win32NT
                ? "-f gdigrab -framerate 5 -i desktop"
                : "-f x11grab -framerate 5 -i " + Environment.GetEnvironmentVariable("DISPLAY");
            var localFfmpeg = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ffmpeg.exe");
            var startInfo = new ProcessStartInfo(File.Exists(localFfmpeg) ? localFfmpeg : "ffmpeg",
                $"-y -loglevel error {input} -vf \"pad=ceil(iw/2)*2:ceil(ih/2)*2\" -c:v libx264 -preset ultrafast -pix_fmt yuv420p \"{filePath}\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardError = true
            };
            _process = Process.Start(startInfo);
            _process.ErrorDataReceived += (s, e) =>
            {
                if (!string.IsNullOrEmpty(e.Data)) LogFactory.Current.TraceError("Screen capture: " + e.Data);
            };
            _process.BeginErrorReadLine();
        }

        /// <summary>
        /// Asks ffmpeg to finish the file ("q" on its input); kills it if it has not ended in 10 s.
        /// </summary>
        public void Stop()
        {
            if (_process == null)
            {
                return;
            }
            try
            {
                if (!_process.HasExited)
                {
                    _process.StandardInput.Write("q");
                    _process.StandardInput.Flush();
                    if (!_process.WaitForExit(10000))
                    {
                        _process.Kill();
                    }
                }
            }
            finally
            {
                _process.Dispose();
                _process = null;
            }
        }
    }
}
