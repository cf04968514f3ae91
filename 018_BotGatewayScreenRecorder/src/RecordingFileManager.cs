using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BotGateway.ScreenRecorder
{
    /// <summary>
    /// Keeps the names of the recordings still to upload, one a line in a cache file, so that the
    /// uploads are queued again after a restart (JobUploader.StartUploadCacheVideo).
    /// </summary>
    public class RecordingFileManager
    {
        private static readonly RecordingFileManager _instance = new RecordingFileManager();
        private readonly object _lock = new object();

        public static RecordingFileManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Null when the cache file does not exist yet.
        /// </summary>
        public IEnumerable<string> GetCacheFiles(string cacheFile)
        {
            lock (_lock)
            {
                if (!File.Exists(cacheFile))
                {
                    return null;
                }
                return File.ReadAllLines(cacheFile).Where(l => l.Length > 0).ToList();
            }
        }

        public bool ContainsFile(string cacheFile, string name)
        {
            var files = GetCacheFiles(cacheFile);
            return files != null && files.Contains(name);
        }

        public void AddFileToCache(string cacheFile, string name)
        {
            lock (_lock)
            {
                if (!ContainsFile(cacheFile, name))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(cacheFile)));
                    File.AppendAllLines(cacheFile, new[] { name });
                }
            }
        }

        public void RemoveFileFromCache(string cacheFile, string name)
        {
            lock (_lock)
            {
                var files = GetCacheFiles(cacheFile);
                if (files != null)
                {
                    File.WriteAllLines(cacheFile, files.Where(f => f != name));
                }
            }
        }
    }
}
