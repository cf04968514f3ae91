// Stand-in for the BitFactory.Logging library (third party, served by no registry): only the FileLogger members that
// RenneVo.Logging calls. Each call appends one line (local time, severity, optional [category], message) to the file.
using System;
using System.IO;

namespace BitFactory.Logging
{
    public class FileLogger
    {
        private readonly string _fileName;
        private readonly object _sync = new object();

        public FileLogger(string fileName)
        {
            _fileName = fileName;
        }

        public void LogInfo(string category, string message) { Write("Info", category, message); }

        public void LogInfo(string message) { Write("Info", null, message); }

        public void LogDebug(string message) { Write("Debug", null, message); }

        public void LogError(string message) { Write("Error", null, message); }

        public void LogStatus(string message) { Write("Status", null, message); }

        private void Write(string severity, string category, string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + severity +
                (category == null ? "" : " [" + category + "]") + " " + message + Environment.NewLine;
            lock (_sync)
            {
                File.AppendAllText(_fileName, line);
            }
        }
    }
}
