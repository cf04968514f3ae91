/*
 * Settings that RecorderService.Initialize receives; the folder is kept as given and expanded on
 * each read.
 */
using System;

namespace BotGateway.ScreenRecorder.Service
{
    public class RecorderInformation
    {
        /// <summary>
        /// Parsed as a RecordingUploadOption name; unknown text falls back to Normal.
        /// </summary>
        public String RecordingUploadOption { get; set; }

        public String RecordingFileLocation { get; set; }
        /// <summary>
        /// Expands %NAME% variables on every read; a null or empty setting gives an empty string,
        /// which Initialize rejects.
        /// </summary>
        public String LocalRecordingFileLocation
        {
            get
            {
                if (!String.IsNullOrEmpty(RecordingFileLocation))
                {
                    return Environment.ExpandEnvironmentVariables(RecordingFileLocation);
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Size in GB; zero or less means no quota.
        /// </summary>
        public decimal RecordingStorageQuota { get; set; }

        public String AzureStorageConnectionstring { get; set; }

        public bool EnableScreenRecording { get; set; }
    }
}
