/*
 * Records the screen on request and queues each finished recording for upload over a WCF contract.
 * Initialize must succeed before the recording and upload calls do anything; until then they
 * return false or 0. Initialize builds two JobUploader queues over the same recording folder: a
 * normal one sized and throttled by RecordingUploadOption, and a priority one. StartRecording and
 * StopRecording drive one shared ScreenCapture. A stopped recording is either uploaded through the
 * normal queue or written to its cache file, and GetUploadInfo reads progress from both queues and
 * both cache files. Every method except Ping and Shutdown holds one lock around the shared
 * settings, current file name and uploaders.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Timers;
using System.Windows;
using BotGateway.ScreenRecorder.Service;
using BotGateway.Services.Logger;

namespace BotGateway.ScreenRecorder
{
    /// <summary>
    /// Every operation reports success as a bool, except GetUploadInfo, which returns a percentage.
    /// </summary>
    [ServiceContract]
    public interface IRecorderService
    {
        [OperationContract]
        bool Initialize(BotGateway.ScreenRecorder.Service.RecorderInformation info);

        [OperationContract]
        bool StartRecording(String fileName);

        /// <summary>
        /// jobSuccess is only written to the log; isRestartBot sends the file to the upload cache
        /// instead of uploading it.
        /// </summary>
        [OperationContract]
        bool StopRecording(bool jobSuccess, bool isRestartBot);

        [OperationContract]
        bool UploadToPriorityQueue(String fileName);

        [OperationContract]
        bool Ping();

        [OperationContract]
        bool Shutdown();

        [OperationContract]
        Int32 GetUploadInfo(String fileName);
    }

    /// <summary>
    /// One instance serves every caller, so the recording and the upload queues outlive the
    /// gateway's reconnects. A recording is the file &lt;RecordingFileLocation&gt;\&lt;name&gt;.mp4; when it
    /// stops it is queued for upload to the blob container of AzureStorageConnectionstring.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RecorderService : IRecorderService
    {
        /// <summary>
        /// Both cache files live in the recording folder, one for each queue. GetUploadInfo reads
        /// them to tell whether a recording is still waiting.
        /// </summary>
        public const string UploadCacheFileName = "UploadCache.txt";
        public const string PriorityUploadCacheFileName = "PriorityUploadCache.txt";

        /// <summary>
        /// StartRecording calls StopRecording while it already holds this lock. That works because
        /// C# locks are reentrant on the same thread.
        /// </summary>
        private readonly object _lock = new object();
        private readonly ScreenCapture _capture = new ScreenCapture();
        /// <summary>
        /// Null until the first Initialize with a usable folder; each later valid Initialize
        /// replaces it.
        /// </summary>
        private RecorderInformation _info;
        /// <summary>
        /// Both uploaders are created once and never replaced, so a later Initialize changes
        /// neither their folder nor their thread count and throttle.
        /// </summary>
        private JobUploader _uploader;
        private JobUploader _priorityUploader;
        /// <summary>
        /// Name of the recording in progress, without ".mp4"; null when nothing is recording.
        /// </summary>
        private string _currentFileName;

        /// <summary>
        /// The first call sets up the two upload queues; the recordings left in their caches (by a
        /// former run, or while there was no blob container) are queued once a container is known.
        /// Later calls (the gateway resends the settings on reconnect) replace the settings.
        /// </summary>
        public bool Initialize(RecorderInformation info)
        {
            lock (_lock)
            {
                // LocalRecordingFileLocation is empty when RecordingFileLocation is unset. On
                // rejection the earlier settings stay in place.
                if (info == null || String.IsNullOrEmpty(info.LocalRecordingFileLocation))
                {
                    return false;
                }
                // Read before _info is replaced. The caches start only when the settings go from
                // no connection string to one, so a reconnect that resends the same string does
                // not start them twice.
                var couldUpload = _info != null && !String.IsNullOrEmpty(_info.AzureStorageConnectionstring);
                _info = info;
                if (_uploader == null)
                {
                    var folder = info.LocalRecordingFileLocation;
                    RecordingUploadOption option;
                    // If parsing fails, for example on null or unknown text, option keeps the
                    // default Normal, which gives 2 threads and no throttle.
                    Enum.TryParse(info.RecordingUploadOption, out option);
                    _uploader = new JobUploader(GetUploadThreads(option), GetThrottle(option), folder, Path.Combine(folder, UploadCacheFileName));
                    // The priority queue always gets the SpeedUpHigh thread count of 8 and no
                    // throttle, whatever option was chosen.
                    _priorityUploader = new JobUploader(GetUploadThreads(RecordingUploadOption.SpeedUpHigh), ThrottleOptions.None, folder, Path.Combine(folder, PriorityUploadCacheFileName));
                }
                if (!couldUpload && !String.IsNullOrEmpty(info.AzureStorageConnectionstring))
                {
                    _priorityUploader.StartUploadCacheVideo(info.AzureStorageConnectionstring);
                    _uploader.StartUploadCacheVideo(info.AzureStorageConnectionstring);
                }
                LogFactory.Current.TraceInfo($"Recorder initialized, folder: {info.LocalRecordingFileLocation}, recording enabled: {info.EnableScreenRecording}");
                return true;
            }
        }

        public bool StartRecording(String fileName)
        {
            lock (_lock)
            {
                if (_info == null || !_info.EnableScreenRecording)
                {
                    return false;
                }
                // A recording still running is stopped as a failed job, not a restart. It is
                // therefore uploaded, or cached when there is no connection string, before the new
                // one begins.
                if (_currentFileName != null)
                {
                    StopRecording(false, false);
                }
                try
                {
                    // Space is freed before the new file exists, so it is never a deletion
                    // candidate. A failing delete also aborts the start through the catch.
                    FreeStorageQuota();
                    _capture.Start(Path.Combine(_info.LocalRecordingFileLocation, fileName + ".mp4"));
                }
                catch (Exception ex)
                {
                    LogFactory.Current.TraceError("Unable to start recording: " + ex);
                    return false;
                }
                // Set only after the capture has started, so a failed start leaves no current
                // recording.
                _currentFileName = fileName;
                SetStatus(true);
                return true;
            }
        }

        /// <summary>
        /// A recording stopped for a reboot is only put in the upload cache; the next start of the
        /// recorder queues it.
        /// </summary>
        public bool StopRecording(bool jobSuccess, bool isRestartBot)
        {
            lock (_lock)
            {
                if (_currentFileName == null)
                {
                    return false;
                }
                var fileName = _currentFileName;
                // Cleared before the capture is stopped, so even if Stop throws, the service no
                // longer counts a recording as running.
                _currentFileName = null;
                _capture.Stop();
                SetStatus(false);
                LogFactory.Current.TraceInfo($"Recording {fileName} stopped, job success: {jobSuccess}, restart: {isRestartBot}");

                // _info cannot be null here, because _currentFileName is only set by
                // StartRecording after it checks _info.
                if (isRestartBot || String.IsNullOrEmpty(_info.AzureStorageConnectionstring))
                {
                    _uploader.AddFileToCache(fileName);
                    return true;
                }
                return _uploader.UploadFile(_info.AzureStorageConnectionstring, fileName);
            }
        }

        public bool UploadToPriorityQueue(String fileName)
        {
            lock (_lock)
            {
                // _priorityUploader is assigned after _info in Initialize. Testing it first
                // therefore keeps _info from being read while null.
                if (_priorityUploader == null || String.IsNullOrEmpty(_info.AzureStorageConnectionstring))
                {
                    return false;
                }
                return _priorityUploader.UploadFile(_info.AzureStorageConnectionstring, fileName);
            }
        }

        public bool Ping()
        {
            return true;
        }

        /// <summary>
        /// A recording still running is kept for upload after the next start; then the program
        /// exits.
        /// </summary>
        public bool Shutdown()
        {
            // Takes the lock through StopRecording; its false result when nothing is recording is
            // ignored.
            StopRecording(false, true);
            try
            {
                // When no WPF App is running the exit throws; the error is logged and Shutdown
                // still returns true.
                ExitApplication();
            }
            catch (Exception ex)
            {
                LogFactory.Current.TraceDebug("Recorder exit: " + ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Percent of the upload under way; 100 once the file has left the upload caches, 0 while it
        /// waits or when there is no such recording.
        /// </summary>
        public Int32 GetUploadInfo(String fileName)
        {
            lock (_lock)
            {
                if (_info == null)
                {
                    return 0;
                }
                // The priority queue is checked first. Both uploaders exist whenever _info is set.
                foreach (var uploader in new[] { _priorityUploader, _uploader })
                {
                    if (uploader.CurrentUploadingFileName == fileName)
                    {
                        return (int)uploader.PercentComplete;
                    }
                }
                var folder = _info.LocalRecordingFileLocation;
                // A file that is queued but not currently uploading returns 0, and so does one
                // deleted by FreeStorageQuota. A file present on disk and in neither cache returns
                // 100.
                if (RecordingFileManager.Instance.ContainsFile(Path.Combine(folder, UploadCacheFileName), fileName) ||
                    RecordingFileManager.Instance.ContainsFile(Path.Combine(folder, PriorityUploadCacheFileName), fileName) ||
                    !File.Exists(Path.Combine(folder, fileName + ".mp4")))
                {
                    return 0;
                }
                return 100;
            }
        }

        /// <summary>
        /// RecordingStorageQuota is in GB; the oldest recordings are deleted until the folder fits.
        /// </summary>
        private void FreeStorageQuota()
        {
            // A quota of zero or less turns deletion off.
            if (_info.RecordingStorageQuota <= 0 || !Directory.Exists(_info.LocalRecordingFileLocation))
            {
                return;
            }
            // Decimal arithmetic allows fractions; for example, 1.5 gives 1,610,612,736 bytes.
            var quota = (long)(_info.RecordingStorageQuota * 1024 * 1024 * 1024);
            // Only .mp4 files count, oldest last write first, so the cache text files are never
            // deleted.
            var files = new DirectoryInfo(_info.LocalRecordingFileLocation).GetFiles("*.mp4").OrderBy(f => f.LastWriteTimeUtc).ToList();
            var total = files.Sum(f => f.Length);
            foreach (var file in files)
            {
                // Example: quota 1 GB with files of 0.6, 0.5 and 0.4 GB, oldest first. The total
                // is 1.5 GB, so the 0.6 GB file is deleted, leaving 0.9 GB, and the loop stops.
                if (total <= quota)
                {
                    break;
                }
                total -= file.Length;
                file.Delete();
                LogFactory.Current.TraceInfo($"Recording {file.Name} deleted, storage quota reached.");
            }
        }

        /// <summary>
        /// Normal and any unlisted value give 2 threads.
        /// </summary>
        private static int GetUploadThreads(RecordingUploadOption option)
        {
            switch (option)
            {
                case RecordingUploadOption.SpeedUpLow: return 4;
                case RecordingUploadOption.SpeedUpHigh: return 8;
                case RecordingUploadOption.SlowDownLow:
                case RecordingUploadOption.SlowDownHigh: return 1;
                default: return 2;
            }
        }

        /// <summary>
        /// Only the two SlowDown options throttle uploads.
        /// </summary>
        private static ThrottleOptions GetThrottle(RecordingUploadOption option)
        {
            switch (option)
            {
                case RecordingUploadOption.SlowDownLow: return ThrottleOptions.Low;
                case RecordingUploadOption.SlowDownHigh: return ThrottleOptions.High;
                default: return ThrottleOptions.None;
            }
        }

        /// <summary>
        /// The tray icon is the WPF App's; a service hosted without it (tests) logs instead.
        /// </summary>
        private static void SetStatus(bool isRecording)
        {
            try
            {
                UpdateTrayIcon(isRecording);
            }
            catch (Exception ex)
            {
                LogFactory.Current.TraceDebug("Tray icon not updated: " + ex.Message);
            }
        }

        private static void UpdateTrayIcon(bool isRecording)
        {
            App.UpdateStatus(isRecording);
        }

        /// <summary>
        /// If Application.Current is null or not an App, this throws; Shutdown catches and logs it.
        /// </summary>
        private static void ExitApplication()
        {
            ((App)Application.Current).RunAction(() => Application.Current.Shutdown());
        }
    }

    /// <summary>
    /// Parsed by name from RecorderInformation.RecordingUploadOption; Normal is the fallback.
    /// </summary>
    public enum RecordingUploadOption
    {
        Normal,
        SpeedUpLow,
        SpeedUpHigh,
        SlowDownLow,
        SlowDownHigh
    }

    public enum ThrottleOptions
    {
        None, Low, High
    }
}
