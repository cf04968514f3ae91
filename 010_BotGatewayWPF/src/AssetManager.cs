using BotGateway.Host.Dispatch.Contracts.ClientFactory;
using BotService.Client.Contracts.Automation;
using BotService.Client.Contracts.AttendedAutomation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BotService.Contracts;
using System.IO;
using Microsoft.Extensions.Logging;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Linq;
namespace BotGateway.WPF
{
    /// <summary>
    /// Provides methods for checking and downloading assets such as automation workflows from the server.
    /// </summary>
    public static class AssetManager
    {
        #region Fields

        /// <summary>
        /// The client used to communicate with the server.
        /// </summary>
        private static BotGatewayHostClientServices _botGatewayHostClientServices;

        /// <summary>
        /// The Id of the local bot.
        /// </summary>
        private static Guid _botId;

        /// <summary>
        /// The logger.
        /// </summary>
        private static ILogger _logger;

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the asset manager and makes sure the asset and backup directories exist.
        /// </summary>
        public static void Init(BotGatewayHostClientServices botGatewayHostClientServices, Guid botId, ILogger logger)
        {
            _botGatewayHostClientServices = botGatewayHostClientServices;
            _botId = botId;
            _logger = logger;
            Directory.CreateDirectory(_installFolderPath);
            Directory.CreateDirectory(_backupFolderPath);
        }

        /// <summary>
        /// Resets the cached data.
        /// This will cause a full comparison of the assets to be made the next time the check is run.
        /// </summary>
        public static void ResetLocalCache()
        {
            LastAssignedAutomations = new List<AutomationDTO>();
            LastLocalFileStates = new List<CachedLocalFileState>();
        }

        /// <summary>
        /// Asynchronously performs a fast check to see if the assigned assets or the asset files at the local path have changed.
        /// </summary>
        public static async Task<IsAssetsChangedResponse> IsAssetsChanged()
        {
            IsAssetsChangedResponse response = new IsAssetsChangedResponse();

            // Make server API call : Get the local assignment asset data
            var assetsResult = await _botGatewayHostClientServices.Services.RpaJobManagementService.GetAssignedAutomationsForBotAsync(_botId);
            if (!assetsResult.Success)
            {
                response.SetFailure("Failed to get Assigned Automations for User");
                return response;
            }

            // Sanitize server assets file names for comparison
            List<AutomationDTO> serverAutomations = SanitizeAssetFileNames(assetsResult.Value);

            // Local states are captured before the cache is replaced, so the quick check always
            // compares this run against the previous run, never against itself.
            List<CachedLocalFileState> localFileStates = Directory.GetFiles(_installFolderPath).Select(filePath => new CachedLocalFileState() { FilePath = filePath, LastModifiedTime = File.GetLastWriteTimeUtc(filePath) }).ToList();

            // After ResetLocalCache both cached lists are empty, so any non-empty server list or
            // asset folder counts as a change.
            bool isAnythingChanged = IsAnythingChangedQuickCheck(serverAutomations, localFileStates);
            // The cache is updated here, and a later validation failure resets it, so the next
            // call runs the full comparison again.
            LastAssignedAutomations = serverAutomations;
            LastLocalFileStates = localFileStates;

            // If nothing has changed since the last check, success.
            if (!isAnythingChanged)
            {
                response.Success = true;
                return response;
            }

            // Duplicate names would map two assets to one local path, and the later download would
            // also throw when adding the same key to the dictionary in UpdateAssets.
            if (IsFilenamesDuplicated(serverAutomations))
            {
                ResetLocalCache();
                response.SetFailure("Failed to downloaded updates assets, some configured assets have duplicated filenames. Please reupload assets with unique filenames");
                return response;
            }

            // Check if the asset file names have a supported extension
            if (!IsFilenamesWhitelisted(serverAutomations))
            {
                ResetLocalCache();
                response.SetFailure("Failed: Assets must be .block, .action, .appspace, or .xmodel files");
                return response;
            }

            //Find Imported assets which are no longer registered with any automation
            List<string> filesToDelete = FindRemovedAssets(serverAutomations);
            // SetAssetsRemoved and SetAssetsToUpdate each mark the response changed, so
            // IsAssetsChanged stays false only when both lists are empty.
            if (filesToDelete.Count > 0)
            {
                response.SetAssetsRemoved(filesToDelete);
            }

            // Get updated assets
            try
            {
                // Hashing opens every configured local file; a file held open by another process
                // makes OpenRead throw, which is reported as a lock failure.
                var assetsToUpdate = FindUpdatedAssets(serverAutomations);
                if (assetsToUpdate.Count > 0)
                {
                    response.SetAssetsToUpdate(assetsToUpdate);
                }
            }
            catch (System.Exception ex)
            {
                ResetLocalCache();
                response.SetFailure("Failed to get file lock for hash comparison");
                return response;
            }

            response.Success = true;

            return response;
        }

        /// <summary>
        /// Asynchronously backs up the current assets, downloads the changed assets, verifies them by hash and writes them to disk.
        /// </summary>
        public static async Task<DownloadAssetsResponse> UpdateAssets(IsAssetsChangedResponse assetsChangedResponse)
        {
            DownloadAssetsResponse response = new DownloadAssetsResponse();
            // The next check runs the full comparison, whether or not this update completes.
            ResetLocalCache();
            Dictionary<string, byte[]> fileByteArrayList = new Dictionary<string, byte[]>();

            // Backup the existing assets
            BackupAssets(_installFolderPath);

            Random r = new Random();
            // For each asset, download the new file, verify its integrity via it's hash, and save it to the temorary files list
            foreach (var assetToUpdate in assetsChangedResponse.AssetsToUpdate)
            {
                // A random pause of 0, 1 or 2 seconds (Next's upper bound is exclusive) spreads
                // the downloads of one update over time.
                await Task.Delay(TimeSpan.FromSeconds(r.Next(0, 3)));
                _logger.LogInformation("Updating Asset " + assetToUpdate.FileName);

                var localFilePath = Path.Combine(_installFolderPath, assetToUpdate.FileName);
                // Request Asset Stream from Server
                var downloadResponse = await _botGatewayHostClientServices.Services.RpaJobManagementService.DownloadAssetAsync(assetToUpdate.AutomationId, assetToUpdate.AssetId);
                if (!downloadResponse.Success)
                {
                    response.SetFailure("Failed to get file stream");
                    return response;
                }

                var streamToken = downloadResponse.Value.StreamToken;

                // Save the file to the assets directory
                byte[] fileBytes = new byte[0];


                // All files are held in memory and only written after every download has passed
                // its hash check, so a failed or corrupt download leaves the asset folder
                // untouched.
                try
                {
                    fileBytes = await _botGatewayHostClientServices.Services.StreamService.GetRemoteStreamBytesAsync(streamToken.StreamId, 0, streamToken.Length);
                }
                catch (Exception ex)
                {
                    response.SetFailure("Failed to download file " + ex.ToString());
                    return response;
                }

                _logger.LogInformation("Stream Length " + fileBytes.Length.ToString());

                // Ensure that the static asset downloaded whole by checking hash
                bool isDownloadedFileCorrupt = !string.Equals(CalculateMd5InMemory(fileBytes), assetToUpdate.AssetHash, StringComparison.CurrentCultureIgnoreCase);
                if (isDownloadedFileCorrupt)
                {
                    response.SetFailure("Downloaded file hash did not match configured file from server");
                    return response;
                }

                fileByteArrayList.Add(localFilePath, fileBytes);
            }

            // Deletes run before writes, so a name that is both removed and re-added ends up with
            // the new content.
            foreach (var file in assetsChangedResponse.FilesToDelete)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    response.SetFailure("Could not delete existing file: " + file);
                    return response;
                }
            }

            foreach (var file in fileByteArrayList)
            {
                try
                {
                    File.WriteAllBytes(file.Key, file.Value);
                }
                catch (Exception ex)
                {
                    response.SetFailure("Could not write file to disk: " + file.Key);
                    return response;
                }
            }

            // Pruning runs only after a fully successful update; an early return leaves all
            // backups in place, so the folder can then hold more than five.
            ClearOlderBackups(_installFolderPath);

            response.SetSuccess();
            return response;
        }

        /// <summary>
        /// Returns full paths of local asset files that no configured asset claims; names compare
        /// without regard to case, matching the lower-cased server names.
        /// </summary>
        public static List<string> FindRemovedAssets(List<AutomationDTO> automationInfos)
        {
            // Only find .action, .appspace, .xmodel and .block files for comparison
            List<string> filesToDelete = Directory.GetFiles(_installFolderPath, "*.*", SearchOption.TopDirectoryOnly).Where(file => file.ToLower().EndsWith("action") || file.ToLower().EndsWith("appspace") || file.ToLower().EndsWith("xmodel") || file.ToLower().EndsWith("block")).ToList();

            foreach (var automation in automationInfos)
            {
                foreach (var asset in automation.ConfiguredAssets)
                {
                    // Remove each expected asset from files to be deleted
                    filesToDelete.RemoveAll(existingFile => string.Equals(Path.GetFileName(existingFile), asset.FileName, StringComparison.CurrentCultureIgnoreCase));
                }
            }

            return filesToDelete;
        }

        /// <summary>
        /// An asset is listed when its local file is missing or its MD5 differs from the server
        /// hash.
        /// </summary>
        public static List<AssetData> FindUpdatedAssets(List<AutomationDTO> automationInfos)
        {
            List<AssetData> result = new List<AssetData>();
            foreach (var automation in automationInfos)
            {
                foreach (var asset in automation.ConfiguredAssets)
                {
                    // GetFileName strips any folder part, so an asset can never be written outside
                    // the install folder.
                    var filename = Path.GetFileName(asset.FileName);
                    var tempFilePath = Path.Combine(_installFolderPath, filename);
                    var hashHasChanged = CheckHashChange(asset.AssetHash, tempFilePath);
                    if (hashHasChanged)
                        result.Add(ConvertToAssetData(asset, automation.AutomationId));
                }
            }

            return result;
        }

        /// <summary>
        /// Compares the bare file names of all configured assets across every automation; Distinct
        /// uses ordinal comparison, but the names are already lower-cased by
        /// SanitizeAssetFileNames.
        /// </summary>
        public static bool IsFilenamesDuplicated(List<AutomationDTO> automationInfos)
        {
            List<string> fileNames = new List<string>();
            foreach (var automationInfo in automationInfos)
            {
                foreach (var asset in automationInfo.ConfiguredAssets)
                {
                    fileNames.Add(Path.GetFileName(asset.FileName));
                }
            }
            int uniqueCount = fileNames.Distinct().Count();
            int totalCount = fileNames.Count();

            if (uniqueCount != totalCount)
                return true;

            return false;
        }

        /// <summary>
        /// Returns true if every asset file is an .action, .appspace, .xmodel or .block file.
        /// </summary>
        public static bool IsFilenamesWhitelisted(List<AutomationDTO> automationInfos)
        {
            foreach (var automationInfo in automationInfos)
            {
                foreach (var asset in automationInfo.ConfiguredAssets)
                {
                    // The comparison is case-sensitive; it passes for upper-case names only
                    // because SanitizeAssetFileNames lower-cases them first.
                    bool isAction = Path.GetExtension(asset.FileName) == ".action";
                    bool isAppspace = Path.GetExtension(asset.FileName) == ".appspace";
                    bool isXmodel = Path.GetExtension(asset.FileName) == ".xmodel";
                    bool isBlock = Path.GetExtension(asset.FileName) == ".block";
                    if (!(isAction || isAppspace || isXmodel || isBlock))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sanitizes the asset file names for local file name comparisons
        /// </summary>
        public static List<AutomationDTO> SanitizeAssetFileNames(List<AutomationDTO> automationInfos)
        {
            foreach (var automation in automationInfos)
            {
                foreach (var asset in automation.ConfiguredAssets)
                {
                    // This mutates the DTOs in place, and the same objects are then kept as
                    // LastAssignedAutomations; "Dir\A.Block" becomes "a.block".
                    asset.FileName = Path.GetFileName(asset.FileName.ToLower());
                }
            }

            return automationInfos;
        }

        /// <summary>
        /// Returns true if the assigned assets or the local asset files changed relative to the state cached by the previous check.
        /// </summary>
        public static bool IsAnythingChangedQuickCheck(List<AutomationDTO> newAssignedAutomations, List<CachedLocalFileState> newLocalFileStates)
        {
            // Cheap count comparisons come first so most changes are found without matching items
            // one by one.
            if (newLocalFileStates.Count != LastLocalFileStates.Count)
                return true;

            int newAssetCount = 0;
            int lastAssetCount = 0;
            foreach (var automation in newAssignedAutomations)
            {
                newAssetCount += automation.ConfiguredAssets.Count;
            }
            foreach (var automation in LastAssignedAutomations)
            {
                lastAssetCount += automation.ConfiguredAssets.Count;
            }

            if (newAssetCount != lastAssetCount)
                return true;

            // Only new items are matched against old ones; a removed item always also changes one
            // of the counts checked above, so it cannot slip through here unless another item was
            // added in its place, which then fails the lookup.
            foreach (var newAutomation in newAssignedAutomations)
            {
                var lastAutomation = LastAssignedAutomations.Find(oldAutomation => oldAutomation.AutomationId == newAutomation.AutomationId);
                if (lastAutomation is null)
                    return true;

                foreach (var newAsset in newAutomation.ConfiguredAssets)
                {
                    var lastAsset = lastAutomation.ConfiguredAssets.Find(oldAsset => oldAsset.AssetId == newAsset.AssetId);
                    // File names here are already lower-cased by SanitizeAssetFileNames, so a
                    // case-only rename on the server does not count as a change.
                    if (lastAsset is null || lastAsset.AssetHash != newAsset.AssetHash || lastAsset.FileName != newAsset.FileName)
                        return true;
                }
            }

            foreach (var newFileState in newLocalFileStates)
            {
                // Paths come from Directory.GetFiles on the same folder each time, so exact string
                // equality is enough to match entries.
                var lastFileState = LastLocalFileStates.Find(oldState => oldState.FilePath == newFileState.FilePath);
                // Last write time is used instead of a hash to keep the check fast; a file edited
                // without changing its write time is not detected.
                if (lastFileState == null || lastFileState.LastModifiedTime != newFileState.LastModifiedTime)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Calculates the MD5 hash of a file at the specified path and compares it to the serverHash.
        /// </summary>
        /// <param name="serverHash">The hash to compare against.</param>
        /// <param name="localFilePath">The path for which to generate and compare the hash.</param>
        /// <returns>True if the hash has changed or the file doesn't exist, otherwise false.</returns>
        public static bool CheckHashChange(string serverHash, string localFilePath)
        {
            // If file doesn't exist, definitely hash has changed
            if (!File.Exists(localFilePath))
            {
                return true;
            }

            // Otherwise, check if hashes are the same
            if (string.Equals(CalculateMd5(localFilePath), serverHash, StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            // If they aren't the same, then the hash has changed
            return true;
        }

        /// <summary>
        /// Compresses all files from a assetPath into a zip file in the backup folder named after the current date and time
        /// </summary>
        public static void BackupAssets(string assetPath)
        {
            // The name has one-second resolution, so two backups in the same second share a file
            // and FileMode.Create overwrites the earlier one.
            var fileName = DateTime.Now.ToString("yyyyMMddTHHmmss");
            using (var file = new FileStream(Path.Combine(_backupFolderPath, fileName + ".zip"), System.IO.FileMode.Create))
            using (var zipArchive = new ZipArchive(file, ZipArchiveMode.Create, true))
                foreach (var existingFilePath in Directory.GetFiles(assetPath, "*.*", SearchOption.TopDirectoryOnly))
                {
                    var fileInArchiveName = Path.GetFileName(existingFilePath);
                    var entry = zipArchive.CreateEntry(fileInArchiveName);
                    // Opened read-only with the default share mode, so a file another process is
                    // writing to makes the backup throw.
                    using (var originalFileStream = new FileStream(existingFilePath, System.IO.FileMode.Open, FileAccess.Read))
                    using (var zipEntryStream = entry.Open())
                        originalFileStream.CopyTo(zipEntryStream);

                }
        }

        /// <summary>
        /// Prunes the backup folder to the 5 newest files. The oldest files are deleted.
        /// </summary>
        public static void ClearOlderBackups(string assetPath)
        {
            // Sorted by creation time, newest first; everything after the fifth is deleted, and a
            // delete that fails is ignored so pruning never fails the update.
            Directory.GetFiles(_backupFolderPath, "*.*", SearchOption.TopDirectoryOnly)
                    .Select(f => new System.IO.FileInfo(f))
                    .OrderByDescending(f => f.CreationTime)
                    .ToList()
                    .Skip(5)
                    .ToList()
                    .ForEach(f => { try { f.Delete(); } catch { } });
        }

        /// <summary>
        /// Calculates the MD5 hash of a file stream.
        /// </summary>
        /// <param name="filePathName"></param>
        /// <returns>The MD5 string hash calculation of the file.</returns>
        public static string CalculateMd5(string filePathName)
        {
            // Hashing streams from disk, so large files are not loaded into memory here.
            using (var stream = System.IO.File.OpenRead(filePathName))
            using (var md5 = MD5.Create())
                return Convert.ToBase64String(md5.ComputeHash(stream));
        }

        /// <summary>
        /// Calculates the MD5 hash of a file byte array in memory.
        /// </summary>
        /// <param name="fileBytes"></param>
        /// <returns>The MD5 string hash calculation of the file bytes.</returns>
        public static string CalculateMd5InMemory(byte[] fileBytes)
        {
            using (var md5 = MD5.Create())
                return Convert.ToBase64String(md5.ComputeHash(fileBytes));
        }

        public static AssetData ConvertToAssetData(AssetMetadataDTO assetMetaData, Guid automationId)
        {
            return new AssetData() { AutomationId = automationId, FileName = assetMetaData.FileName, AssetHash = assetMetaData.AssetHash, AssetId = assetMetaData.AssetId };
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// The path to the directory where assets are stored.
        /// </summary>
        private static string _installFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"AlvaDor\Commander\Assets");

        /// <summary>
        /// The path to the directory where backups of assets are saved.
        /// Only the 5 newest backups are kept, deleting in order of oldest first.
        /// </summary>
        private static string _backupFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"AlvaDor\Commander\BackupAssets");

        /// <summary>
        /// The last list of information about assigned automations from the server.
        /// </summary>
        private static List<AutomationDTO> LastAssignedAutomations = new List<AutomationDTO>();

        /// <summary>
        /// The last observed states of the local asset files.
        /// </summary>
        private static List<CachedLocalFileState> LastLocalFileStates = new List<CachedLocalFileState>();
        #endregion //Fields
    }

    /// <summary>
    /// IsAssetsChangedResponse is returned after checking to see if assets have changed
    /// </summary>
    public class IsAssetsChangedResponse
    {
        public IsAssetsChangedResponse()
        {
            this.Success = false;
            this.IsAssetsChanged = false;
            this.FilesToDelete = new List<string>();
            this.AssetsToUpdate = new List<AssetData>();
        }
        /// <summary>
        /// If the response was successful or not
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// If the response was a failure this should include useful debugging text
        /// </summary>
        public string ResponseMessage { get; set; }
        /// <summary>
        /// Indicates whether assets have changed
        /// </summary>
        public bool IsAssetsChanged { get; set; }
        /// <summary>
        /// Contains list of file paths to files to delete
        /// </summary>
        public System.Collections.Generic.List<string> FilesToDelete { get; set; }
        /// <summary>
        /// Contains a list of assets to update
        /// </summary>
        public System.Collections.Generic.List<AssetData> AssetsToUpdate { get; set; }

        /// <summary>
        /// Sets this response to success and sets the files to delete.
        /// </summary>
        /// <param name="filesToDelete">A list of files to be deleted on this update.</param>
        public void SetAssetsRemoved(List<string> filesToDelete)
        {
            // Success is set here as well; a later SetFailure clears it along with both lists.
            this.Success = true;
            this.IsAssetsChanged = true;
            this.FilesToDelete = filesToDelete;
        }

        ///<summary>
        ///Sets this response to success and set the files to Update.
        ///</summary>
        ///<param name="assetsToUpdate">A list of assets to be updated on this update.</param>
        public void SetAssetsToUpdate(List<AssetData> assetsToUpdate)
        {
            this.Success = true;
            this.IsAssetsChanged = true;
            this.AssetsToUpdate = assetsToUpdate;
        }

        /// <summary>
        /// Sets this response to Failed with a message.
        /// </summary>
        /// <param name="message"></param>
        public void SetFailure(string message)
        {
            // Both lists are reset so a failed response never carries partial work to
            // UpdateAssets.
            this.Success = false;
            this.ResponseMessage = message;
            this.IsAssetsChanged = false;
            this.FilesToDelete = new List<string>();
            this.AssetsToUpdate = new List<AssetData>();
        }
    }

    /// <summary>
    /// DownloadAssetsResponse is returned after the local cache has been updated.
    /// </summary>
    public class DownloadAssetsResponse
    {
        /// <summary>
        /// If the response was successful or not
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// If the response was a failure, this should include useful debugging text.
        /// </summary>
        public string ResponseMessage { get; set; }

        /// <summary>
        /// Sets this response to Failed with a message.
        /// </summary>
        /// <param name="message"></param>
        public void SetFailure(string message)
        {
            this.Success = false;
            this.ResponseMessage = message;
        }

        /// <summary>
        /// Sets this response as a success.
        /// </summary>
        public void SetSuccess()
        {
            this.Success = true;
            this.ResponseMessage = "";
        }
    }

    public class AssetData
    {
        public Guid AutomationId { get; set; }
        public Guid AssetId { get; set; }
        public string FileName { get; set; }
        public string AssetHash { get; set; }
    }

    public class CachedLocalFileState
    {
        public string FilePath { get; set; }
        public DateTime LastModifiedTime { get; set; }
    }
}
