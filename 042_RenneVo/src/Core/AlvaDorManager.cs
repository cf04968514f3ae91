/*
 * Keeps the runtime asset folder in step with the automations assigned to the user by an
 * attended-bot client that is loaded through reflection, and handles that client's requests to
 * list and run actions. Init loads the client, stores its API key and runs one sync.
 * GetAutomations runs the same sync before it lists actions. A sync is IsAssetsChanged, followed
 * by UpdateAssets only when the check succeeds and reports changes. The check sanitizes and
 * validates names, marks local files with no server counterpart for removal and marks files whose
 * MD5 differs for download. UpdateAssets zips the folder, downloads and verifies in memory, then
 * deletes and writes, and prunes old backups.
 */
using EVVIVO.Apps.NativeClient.Contracts;
using EVVIVO.Apps.NativeClient.Contracts.AutomationClient;
using EVVIVO.Apps.NativeClient.Contracts.BaseClient;
using EVVIVO.Apps.NativeClient.Contracts.Host;
using Newtonsoft.Json;
using System.IO;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace RenneVo.Core
{

    public class AlvaDorAppsClientManager
    {
        /// <summary>
        /// Init sets this. Close, Logout, UpdateUserAutomationConsumption and the sync methods all
        /// call through it, so Init must run before any of them.
        /// </summary>
        private static IAttendedBotClient _attendedBotClient;

        /// <summary>
        /// Init assigns this before anything else because HandleCommanderRequest reaches the
        /// manager only through this property.
        /// </summary>
        public static AlvaDorAppsClientManager Current { get; set; }
        /// <summary>
        /// Init reads this from the client. ExecuteAfterSleep then stores it as the __AlvaDorAPIKey
        /// parameter of each action it starts.
        /// </summary>
        public static string ApiKey { get; set; }

        public static void Init()
        {
            Current = new AlvaDorAppsClientManager();

            var logger = new LoggerForNativeClient();
            var handleCommanderRequest = new HandleCommanderRequest();
            var domain = AssetManager.Current.Provider.AlvaDorDomain();
            // The client assembly is loaded from the AlvaDor AttendedBot subfolder of the
            // application folder and created by type name. It is then used only through the
            // IAttendedBotClient contract, so a missing file throws here.
            Assembly ClientDll = Assembly.LoadFile(Path.Combine(Application.StartupPath, @"AlvaDor AttendedBot\AttendedBot.Client.dll"));
            _attendedBotClient = (IAttendedBotClient)ClientDll.CreateInstance("AttendedBot.Client.AttendedBotClient");
            _attendedBotClient.Initialize(domain, handleCommanderRequest, logger);
            ApiKey = _attendedBotClient.GetApiKey();

            // The start-up sync failing or updating nothing does not undo the client setup above.
            // Failures are only shown to the user and Init returns.
            var updateAssetsStatus = Current.IsAssetsChanged();
            if (!updateAssetsStatus.Success)
            {
                SlideUpMessageBox.ShowMessageRight(updateAssetsStatus.ResponseMessage);
                return;
            }
            if (updateAssetsStatus.Success && updateAssetsStatus.IsAssetsChanged)
            {
                var result = Current.UpdateAssets(updateAssetsStatus);
                if (!result.Success)
                {
                    SlideUpMessageBox.ShowMessageRight(result.ResponseMessage);
                    return;
                }
            }
        }

        public static void Close()
        {
            _attendedBotClient.Close();
        }

        public static void Logout()
        {
            _attendedBotClient.Logout();
        }

        /// <summary>
        /// Success stays false until the last step. Any failed check replaces the partial result
        /// through SetFailure, which also empties both lists, so callers never act on a half-built
        /// change set.
        /// </summary>
        public IsAssetsChangedResponse IsAssetsChanged()
        {
            var isAssetsChangedResponse = new IsAssetsChangedResponse();

            var runtimeAssetPath = AssetManager.Current.Provider.GetRuntimeAssetFolderPath();

            var getAssignedAutomationResponse = _attendedBotClient.GetAssignedAutomationsForUser();
            if (!getAssignedAutomationResponse.Success.Value)
            {
                isAssetsChangedResponse.SetFailure("Failed to get Assigned Automations for User");
                return isAssetsChangedResponse;
            }
            // Sanitizing changes the server's objects in place, lowercasing names and stripping
            // directories. The duplicate, extension and hash checks that follow therefore all work
            // on bare lowercase names.
            var sanitizedAssignedAutomationInfos = SanitizeAssetFileNames(getAssignedAutomationResponse.Data);
            // Example: Report.action and sub\report.action both become report.action, so the whole
            // sync fails here.
            if (IsFilenamesDuplicated(sanitizedAssignedAutomationInfos))
            {
                isAssetsChangedResponse.SetFailure("Failed to downloaded updates assets, some configured assets have duplicated filenames. Please reupload assets with unique filenames");
                return isAssetsChangedResponse;
            }
            if (!IsFilenamesWhitelisted(sanitizedAssignedAutomationInfos))
            {
                isAssetsChangedResponse.SetFailure("Failed: Assets must be .action, .appspace, or .xmodel files");
                return isAssetsChangedResponse;
            }

            // These are full local paths. They are only deleted later by UpdateAssets.
            var filesToDelete = FindRemovedAssets(sanitizedAssignedAutomationInfos);
            if (filesToDelete.Count > 0)
            {
                isAssetsChangedResponse.SetAssetsRemoved(filesToDelete);
            }

            List<AssetData> assetsToUpdate;
            try
            {
                // Hashing opens each existing local file. An exception there, for example from a
                // file held open elsewhere, fails the whole check.
                assetsToUpdate = FindUpdatedAssets(sanitizedAssignedAutomationInfos);
                if (assetsToUpdate.Count > 0)
                {
                    isAssetsChangedResponse.SetAssetsToUpdate(assetsToUpdate);
                }
            }
            catch (Exception exc)
            {
                isAssetsChangedResponse.SetFailure("Failed to get file lock for hash comparison");
                return isAssetsChangedResponse;
            }
            // This line is also reached when nothing changed, so Success is true while
            // IsAssetsChanged stays false and no update runs.
            isAssetsChangedResponse.Success = true;
            return isAssetsChangedResponse;
        }

        /// <summary>
        /// The order keeps disk changes last: back up, download and verify every file into memory,
        /// delete removed files, then write the downloads. A failed download or hash mismatch
        /// returns before any asset file is touched. A failed delete or write returns with the
        /// folder partly changed, and the zip from BackupAssets holds the prior state.
        /// </summary>
        public DownloadAssetsResponse UpdateAssets(IsAssetsChangedResponse assetsChangedResponse)
        {
            var downloadAssetsResponse = new DownloadAssetsResponse();

            var runtimeAssetPath = AssetManager.Current.Provider.GetRuntimeAssetFolderPath();

            var downloadedFiles = new Dictionary<string, byte[]>(); //full file destination, contents
            //get files
            BackupAssets(runtimeAssetPath);
            foreach (var uf in assetsChangedResponse.AssetsToUpdate)
            {
                var destinationPath = Path.Combine(runtimeAssetPath, uf.FileName);

                var attendedAutomationResponse = _attendedBotClient.DownloadAttendedAutomationAsset(uf.AttendedAutomationId, uf.AssetId);
                if (!attendedAutomationResponse.Success.Value)
                {
                    downloadAssetsResponse.SetFailure("Failed to download file");
                    return downloadAssetsResponse;
                }
                //confirm contents
                if (!string.Equals(CalculateMd5InMemory(attendedAutomationResponse.Data), uf.AssetHash, StringComparison.CurrentCultureIgnoreCase))
                {
                    // The server hash is compared with a Base64 MD5 of the downloaded bytes, the
                    // same form CalculateMd5 gives for local files.
                    downloadAssetsResponse.SetFailure("Downloaded file did not match configured file from server");
                    return downloadAssetsResponse;
                }
                // Destination names were checked for uniqueness in IsAssetsChanged, so Add does
                // not meet a duplicate key.
                downloadedFiles.Add(destinationPath, attendedAutomationResponse.Data);
            }

            // These full paths come from FindRemovedAssets.
            foreach (var file in assetsChangedResponse.FilesToDelete)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception exc)
                {
                    downloadAssetsResponse.SetFailure("Could not delete existing file: " + file);
                    return downloadAssetsResponse;
                }
            }

            // Files are written only after every download has passed its hash check.
            foreach (var file in downloadedFiles)
            {
                try
                {
                    File.WriteAllBytes(file.Key, file.Value);
                }
                catch (Exception exc)
                {
                    downloadAssetsResponse.SetFailure("Could not write file to disk: " + file.Key);
                    return downloadAssetsResponse;
                }

            }

            // Pruning runs only after a full success, so a failed run keeps every earlier backup.
            ClearOlderBackups(runtimeAssetPath);

            downloadAssetsResponse.SetSuccess();
            return downloadAssetsResponse;
        }

        /// <summary>
        /// This passes the values straight to the client.
        /// </summary>
        public void UpdateUserAutomationConsumption(string commanderVersion, string userFingerprint, string actionRunCount)
        {
            _attendedBotClient.UpdateUserAutomationConsumption(commanderVersion, userFingerprint, actionRunCount);
        }




        /// <summary>
        /// Lists top-level files whose lowercase name ends with action, appspace or xmodel,
        /// matching trailing text rather than a dotted extension. It then drops each one whose name
        /// matches a configured asset ignoring case. Example: local a.action and b.xmodel against
        /// server a.action leaves only the full path of b.xmodel.
        /// </summary>
        private List<string> FindRemovedAssets(List<AttendedAutomationInfo> attendedAutomationInfos)
        {
            List<string> existingLocalFiles = Directory.GetFiles(
                    AssetManager.Current.Provider.GetRuntimeAssetFolderPath(),
                    "*.*",
                    SearchOption.TopDirectoryOnly)
                .Where(file => file.ToLower().EndsWith("action") || file.ToLower().EndsWith("appspace") || file.ToLower().EndsWith("xmodel")).ToList();

            foreach (var automation in attendedAutomationInfos)
            {
                foreach (var asset in automation.ConfiguredAssets)
                {
                    //find matches to automation data
                    existingLocalFiles.RemoveAll(existingFile => string.Equals(Path.GetFileName(existingFile), asset.FileName,
                        StringComparison.CurrentCultureIgnoreCase));
                }
            }
            return existingLocalFiles;
        }

        /// <summary>
        /// Each configured asset is looked up by bare name in the asset folder. An asset is
        /// returned with its automation's id when the local file is missing or its hash differs,
        /// since the download call needs both ids.
        /// </summary>
        private List<AssetData> FindUpdatedAssets(List<AttendedAutomationInfo> attendedAutomationInfos)
        {
            var updatedAssets = new List<AssetData>();
            var assetPath = AssetManager.Current.Provider.GetRuntimeAssetFolderPath();
            foreach (var automation in attendedAutomationInfos)
            {
                foreach (var asset in automation.ConfiguredAssets)
                {
                    var fileName = Path.GetFileName(asset.FileName);
                    var filePath = Path.Combine(assetPath, fileName);
                    if (CheckHashChange(asset.AssetHash, filePath))
                    {
                        updatedAssets.Add(ConvertToAssetData(asset, automation.AttendedAutomationId));
                    }
                }
            }
            return updatedAssets;
        }

        /// <summary>
        /// Distinct compares strings ordinally. Names that differ only in case are still caught
        /// because SanitizeAssetFileNames has already lowercased them.
        /// </summary>
        private bool IsFilenamesDuplicated(List<AttendedAutomationInfo> attendedAutomationInfos)
        {
            var allFileNames = new List<string>();
            foreach (var automation in attendedAutomationInfos)
            {
                foreach (var asset in automation.ConfiguredAssets)
                {
                    allFileNames.Add(Path.GetFileName(asset.FileName));
                }
            }

            if (allFileNames.Distinct().Count() != allFileNames.Count())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Extension comparisons are exact and case-sensitive, so they rely on the earlier
        /// lowercasing. The first asset with any other extension, or with none, fails the whole
        /// list.
        /// </summary>
        private bool IsFilenamesWhitelisted(List<AttendedAutomationInfo> attendedAutomationInfos)
        {
            foreach (var automation in attendedAutomationInfos)
            {
                foreach (var asset in automation.ConfiguredAssets)
                {
                    var extensionActions = Path.GetExtension(asset.FileName) == ".action";
                    var extensionAppSpace = Path.GetExtension(asset.FileName) == ".appspace";
                    var extensionXModel = Path.GetExtension(asset.FileName) == ".xmodel";

                    if (!extensionActions && !extensionAppSpace && !extensionXModel)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the same list it was given, after changing it in place.
        /// </summary>
        private List<AttendedAutomationInfo> SanitizeAssetFileNames(List<AttendedAutomationInfo> attendedAutomationInfos)
        {
            foreach (var automation in attendedAutomationInfos)
            {
                foreach (var asset in automation.ConfiguredAssets)
                {
                    asset.FileName = Path.GetFileName(asset.FileName.ToLower());
                }
            }
            return attendedAutomationInfos;
        }

        /// <summary>
        /// Returns true, meaning a download is needed, when the file is absent or its Base64 MD5
        /// differs from the server hash ignoring case. It returns false only on a match.
        /// </summary>
        private bool CheckHashChange(string serverHash, string localFilePath)
        {
            if (!File.Exists(localFilePath))
            {
                return true;
            }
            var localHash = CalculateMd5(localFilePath);
            if (string.Equals(localHash, serverHash, StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Zips every top-level file of the asset folder into a BackupAssets folder beside it. The
        /// archive is named by local time in yyyyMMddTHHmmss form, and FileMode.Create overwrites
        /// an archive made in the same second.
        /// </summary>
        private void BackupAssets(string assetPath)
        {
            var assetsParentPath = Directory.GetParent(assetPath).FullName;
            var backupFilePath = Path.Combine(assetsParentPath, "BackupAssets");
            Directory.CreateDirectory(backupFilePath);

            var zipFileName = DateTime.Now.ToString("yyyyMMddTHHmmss");
            using (var fs = new FileStream(Path.Combine(backupFilePath, zipFileName + ".zip"), FileMode.Create))
            using (var archive = new ZipArchive(fs, ZipArchiveMode.Create, true))
            {
                var filesToBackup = Directory.GetFiles(assetPath,
                                "*.*",
                                SearchOption.TopDirectoryOnly);

                foreach (var file in filesToBackup)
                {
                    var filename = Path.GetFileName(file);
                    var archiveFile = archive.CreateEntry(filename);
                    using (var fsFile = new FileStream(file, FileMode.Open, FileAccess.Read))
                    using (var streamFile = archiveFile.Open())
                        fsFile.CopyTo(streamFile);
                }
            }
        }

        /// <summary>
        /// Keeps the five files in BackupAssets with the newest creation time and deletes the rest,
        /// skipping any that cannot be deleted. Example: seven archives leave the five newest, and
        /// the two oldest are deleted.
        /// </summary>
        private void ClearOlderBackups(string assetPath)
        {
            var assetsParentPath = Directory.GetParent(assetPath).FullName;
            var backupFilePath = Path.Combine(assetsParentPath, "BackupAssets");

            Directory.GetFiles(backupFilePath,
                    "*.*",
                    SearchOption.TopDirectoryOnly).Select(f => new FileInfo(f))
                .OrderByDescending(f => f.CreationTime)
                .ToList()
                .Skip(5)
                .ToList()
                .ForEach(f =>
                {
                    try
                    {
                        f.Delete();
                    }
                    catch
                    {
                        //nothing
                    }
                });
        }

        /// <summary>
        /// Opening the file is where a lock held by another process throws. IsAssetsChanged reports
        /// that as a file-lock failure.
        /// </summary>
        private string CalculateMd5(string filePathName)
        {
            using (var stream = File.OpenRead(filePathName))
            using (var md5 = MD5.Create())
            {
                return Convert.ToBase64String(md5.ComputeHash(stream));
            }
        }

        private string CalculateMd5InMemory(byte[] fileBytes)
        {
            using (var md5 = MD5.Create())
            {
                return Convert.ToBase64String(md5.ComputeHash(fileBytes));
            }
        }

        /// <summary>
        /// AssetData carries the automation id that the download call needs next to the asset's own
        /// fields.
        /// </summary>
        private AssetData ConvertToAssetData(AssetMetaData assetMetaData, Guid attendedAutomationId)
        {
            return new AssetData
            {
                AttendedAutomationId = attendedAutomationId,
                FileName = assetMetaData.FileName,
                AssetHash = assetMetaData.AssetHash,
                AssetId = assetMetaData.AssetId
            };
        }
    }

    /// <summary>
    /// Init hands this object to the client. Its members run when the service asks for the action
    /// list or asks to start an action.
    /// </summary>
    public class HandleCommanderRequest : IHandleCommanderRequest
    {
        /// <summary>
        /// These hold the payload and key of the latest RunAutomation call until ExecuteAfterSleep
        /// reads them. A second call before then replaces both.
        /// </summary>
        private string _rawPayload;
        private string _actionKey;
        /// <summary>
        /// Syncs assets first so the list reflects the server. After a successful update,
        /// RebindAppspacesAndActions runs so the loop below sees the new files. Any sync failure is
        /// shown and returns an empty list.
        /// </summary>
        public GetAutomationsResponse GetAutomations()
        {
            var response = new GetAutomationsResponse
            {
                RegisteredAttendedAutomations = new List<RegisteredAttendedAutomation>()
            };
            var updateAssetsStatus = AlvaDorAppsClientManager.Current.IsAssetsChanged();
            if (!updateAssetsStatus.Success)
            {
                SlideUpMessageBox.ShowMessageRight(updateAssetsStatus.ResponseMessage);
                return response;
            }
            if (updateAssetsStatus.Success && updateAssetsStatus.IsAssetsChanged)
            {
                var result = AlvaDorAppsClientManager.Current.UpdateAssets(updateAssetsStatus);
                if (!result.Success)
                {
                    SlideUpMessageBox.ShowMessageRight(result.ResponseMessage);
                    return response;
                }
                AssetManager.RebindAppspacesAndActions();
            }

            // Only actions that have StartByAlvaDorButton set are offered to the service.
            foreach (var action in CommanderServiceManager.Current.ActionManager.Actions)
            {
                if (action.StartByAlvaDorButton != null)
                {
                    response.RegisteredAttendedAutomations.Add(new RegisteredAttendedAutomation()
                    {
                        AutomationKey = action.Key,
                        Caption = action.Caption
                    });
                }
            }
            return response;
        }

        /// <summary>
        /// True return value indicates the automation was triggered properly
        /// </summary>
        public bool RunAutomation(RunAutomationRequest runAutomationRequest)
        {
            // A run is refused while sleeping, because the action itself is started by scheduling
            // a sleep.
            if (CommanderServiceManager.Current.SleepManager.IsSleeping)
            {
                return false;
            }
            // Name/value pairs go into Index and the content type id into General. Dictionary.Add
            // throws if two pairs share a name. Serialized shape:
            // {"Index":{...},"General":{"ContentTypeId":"..."}}.
            var payload = new AlvaDorButtonPayload();
            foreach (var pair in runAutomationRequest.NameValuePairs)
            {
                payload.Index.Add(pair.Name, pair.Value);
            }
            payload.General.Add("ContentTypeId", runAutomationRequest.ContentTypeId.ToString());
            _rawPayload = JsonConvert.SerializeObject(payload);
            //wait for call stack to unwind
            _actionKey = runAutomationRequest.AutomationKey;
            // Sleep takes the handler to run later, so true here means only that the run was
            // scheduled, not that the action ran.
            CommanderServiceManager.Current.SleepManager.Sleep(ExecuteAfterSleep);
            return true;
        }

        /// <summary>
        /// Runs the stored action as a blocking run with the API key set as one of its parameters.
        /// The finally block revives the service with no reload whether the action is missing,
        /// finishes or throws.
        /// </summary>
        private void ExecuteAfterSleep(object sender, EventArgs e)
        {
            //find action by its key
            //(cannot run if no action configured)
            Action act = CommanderServiceManager.Current.ActionManager.GetAction(_actionKey);

            try
            {
            if (act != null)
            {
                //set parameter value with API key
                RenneVo.Core.Scripting.Actions.ActionParameterStorage.Current.SetValue(act.Key, "__AlvaDorAPIKey", AlvaDorAppsClientManager.ApiKey, true);

                var actionEngine = new ActionEngine(act);
                //build execution parameters (automatically terminates after execution, no reload)
                var actionExecutionParameters = new ActionEngine.ExecutionParameters();
                actionExecutionParameters.AppspaceCache = CommanderServiceManager.Current.AppspaceManager;
                actionExecutionParameters.AutoStart = true;
                actionExecutionParameters.AutoClose = true;
                actionExecutionParameters.HideActionWindow = act.HideActionWindow;
                actionExecutionParameters.SkipActionSounds = act.SkipActionSounds;
                actionExecutionParameters.Blocking = true;
                actionEngine.ExecuteByAlvaDorButton(act, actionExecutionParameters, _rawPayload);
            }
            }
            finally
            {
            //revive COMMANDER
            CommanderServiceManager.Current.SleepManager.Revive(null, SleepingStateManager.ReloadTypes.None);
            }
        }
        /// <summary>
        /// The serialized form of this object is the raw payload that ExecuteByAlvaDorButton
        /// receives.
        /// </summary>
        public class AlvaDorButtonPayload
        {
            public AlvaDorButtonPayload()
            {
                Index = new Dictionary<string, string>();
                General = new Dictionary<string, string>();
            }
            public Dictionary<string, string> Index { get; set; }
            public Dictionary<string, string> General { get; set; }
        }
    }

    /// <summary>
    /// Success becomes true through either setter or the last step of IsAssetsChanged.
    /// IsAssetsChanged is true only when a setter ran.
    /// </summary>
    public class IsAssetsChangedResponse
    {
        public IsAssetsChangedResponse()
        {
            Success = false;
            IsAssetsChanged = false;
            FilesToDelete = new List<string>();
            AssetsToUpdate = new List<AssetData>();
        }

        public bool Success { get; set; }

        public string ResponseMessage { get; set; }

        public bool IsAssetsChanged { get; set; }

        public List<string> FilesToDelete { get; set; }

        public List<AssetData> AssetsToUpdate { get; set; }

        /// <summary>
        /// Both setters mark the response as a success with changes. A later SetFailure is what
        /// undoes that.
        /// </summary>
        public void SetAssetsRemoved(List<string> filesToDelete)
        {
            Success = true;
            IsAssetsChanged = true;
            FilesToDelete = filesToDelete;
        }

        public void SetAssetsToUpdate(List<AssetData> assetsToUpdate)
        {
            Success = true;
            IsAssetsChanged = true;
            AssetsToUpdate = assetsToUpdate;
        }

        /// <summary>
        /// Empties both lists so that no delete or download work survives a failure.
        /// </summary>
        public void SetFailure(string message)
        {
            Success = false;
            ResponseMessage = message;
            IsAssetsChanged = false;
            FilesToDelete = new List<string>();
            AssetsToUpdate = new List<AssetData>();
        }
    }

    /// <summary>
    /// Success defaults to false until SetSuccess is called.
    /// </summary>
    public class DownloadAssetsResponse
    {
        public bool Success { get; set; }

        public string ResponseMessage { get; set; }

        public void SetFailure(string message)
        {
            Success = false;
            ResponseMessage = message;
        }

        public void SetSuccess()
        {
            Success = true;
            ResponseMessage = "";
        }
    }

    public class AttendedAutomationData
    {
        public Guid AttendedAutomationId { get; set; }
        
        public string DisplayName { get; set; }

        public List<AssetData> ConfiguredAssets { get; set; }
    }

    /// <summary>
    /// Describes one file to download: the automation and asset ids for the client call, the
    /// sanitized file name and the expected Base64 MD5.
    /// </summary>
    public class AssetData
    {
        public Guid AttendedAutomationId { get; set; }
        public Guid AssetId { get; set; }
        public string FileName { get; set; }
        public string AssetHash { get; set; }
    }

    /// <summary>
    /// Each log level is forwarded to the matching Always* method of the application logger.
    /// </summary>
    public class LoggerForNativeClient : ILogger
    {
        public void LogDebug(string message)
        {
            RenneVo.Logging.Logger.AlwaysLogDebug(message);
        }

        public void LogError(string message)
        {
            RenneVo.Logging.Logger.AlwaysLogError(message);
        }

        public void LogInfo(string message)
        {
            RenneVo.Logging.Logger.AlwaysLogInfo(message);
        }

        public void LogVerbose(string message)
        {
            RenneVo.Logging.Logger.AlwaysLogVerbose(message);
        }
    }
}
