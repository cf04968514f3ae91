/*
 * Edits tables and streams of an open installer database: it replaces Binary and Icon data,
 * rewrites a Directory row's DefaultDir, puts a file's text into a dialog Control, rebuilds the
 * Upgrade table and adds new files. Adding files first checks each directory for names already
 * present, then deletes those entries or rejects the call. It then creates a component per
 * directory key linked to the feature and copies each file into a temp folder. Next it adds File
 * rows numbered after the highest existing sequence, packs the folder into a cabinet, and
 * registers that cabinet as a new Media row plus an embedded stream. The constructor deletes and
 * recreates the temp folder, and Dispose deletes it.
 */
using Microsoft.Deployment.Compression.Cab;
using Microsoft.Deployment.WindowsInstaller;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RenneVo.PackageEditor.MSI
{
    public class TransformAction : SharedBase
    {
        /// <summary>
        /// Static, so every instance in one process shares the folder. For example, process 4120
        /// uses %TEMP%\MsiTransform-4120.
        /// </summary>
        private static string _tempDirectory = Path.Combine(Environment.GetEnvironmentVariable("TEMP"), String.Format("MsiTransform-{0}", System.Diagnostics.Process.GetCurrentProcess().Id));

        #region " Binary Methods "
        // Allows a consumer to set a binary key in the installer
        // to point to a different file than originally set
        public void ImportBinary(string binaryKey, Stream stream)
        {
            // Passing a null path sends the private overload down its stream branch.
            this.ImportBinary(binaryKey, null, stream);
        }

        public void ImportBinary(string binaryKey, string filePath)
        {
            this.ImportBinary(binaryKey, filePath, null);
        }

        /// <summary>
        /// Expects exactly one of filePath and stream to be non-null; if both are given, the file
        /// path is used.
        /// </summary>
        private void ImportBinary(string binaryKey, string filePath, Stream stream)
        {
            this.LogInfo("Updating Binary Data for BinaryKey {0} with contents of file {1}", binaryKey, filePath);

            using (View view = this._database.OpenView("SELECT * FROM `Binary` WHERE `Binary`.`Name` = ?"))
            {
                view.Execute(new Record(binaryKey));

                // When no Binary row has this name, Fetch returns null and the SetStream call
                // fails.
                using (Record r = view.Fetch())
                {
                    // Ok, so we have a record and are ready to update the data

                    // Null indicated we got a stream
                    // DOnt' try to be tricky and use it as a parameter as it will
                    // fail Msi.dll checks --you know, type safety. Really it prefers the two
                    // so do what it expects.
                    if (filePath != null)
                    {
                        r.SetStream("Data", filePath);
                    }
                    else
                    {
                        r.SetStream("Data", stream);
                    }

                    view.Update(r);
                }
            }
        }
        #endregion

        #region " Directory Methods "
        /// <summary>
        /// Names longer than 8 characters become the first six characters, "~1|", and then the full
        /// name. For example, "ApplicationData" becomes "Applic~1|ApplicationData". Empty names and
        /// names containing a backslash are rejected after that conversion.
        /// </summary>
        public void UpdateDirectory(string directoryKey, string directoryName)
        {
            // Name must comply with 8.3 standard
            if (directoryName.Length > 8)
            {
                directoryName = String.Concat(directoryName.Remove(6), "~1|", directoryName);
            }

            if (directoryName.Length.Equals(0) || directoryName.Contains("\\"))
            {
                throw new TransformationException("Invalid directory name");
            }

            this.LogInfo("Updating directory table key {0} to {1}", directoryKey, directoryName);

            using (View directoryView = this._database.OpenView("SELECT * FROM `Directory` WHERE `Directory`.`Directory` = ?"))
            {
                directoryView.Execute(new Record(directoryKey));

                using (Record record = directoryView.Fetch())
                {
                    // Replaces the whole DefaultDir value of the matched row.
                    record.SetString("DefaultDir", directoryName);
                    directoryView.Update(record);
                }
            }
        }
        #endregion

        #region " Dialog Methods "
        public void UpdateEULA(string filePath)
        {
            // Targets the Memo control on the LicenseAgreement dialog.
            this.UpdateRTF("LicenseAgreement", "Memo", filePath);
        }

        // If you didn't want to use the binary table, you can simulate
        // a file on disk by simply setting a property change
        // individual properites can be looked at by dumping MSI as a log file
        // then modifying /setProperty options. Once you got it right, do it here
        public void UpdateRTF(string dialogName, string controlName, string filePath)
        {
            this.LogInfo("Simulating inserting RTF data from {0} into row {1} : {2}", filePath, dialogName, controlName);

            using (View view = this._database.OpenView("SELECT * FROM `Control` WHERE `Control`.`Dialog_` = ? AND `Control`.`Control` = ?"))
            {
                view.Execute(new Record(dialogName, controlName));

                using (Record record = view.Fetch())
                {
                    // The file's raw content, including any RTF markup, becomes the control's Text
                    // value.
                    record.SetString("Text", File.ReadAllText(filePath));
                    view.Update(record);
                }
            }
        }
        #endregion
        #region " File Methods "
        public void AddFiles(string featureName, Dictionary<string, List<string>> installerFiles)
        {
            this.AddFilesInternal(featureName, installerFiles, false);
        }

        public void AddFiles(string featureName, Dictionary<string, List<string>> installerFiles, bool supersede)
        {
            this.AddFilesInternal(featureName, installerFiles, supersede);
        }

        /// <summary>
        /// Runs the duplicate check before any write. When supersede is false, SupersedeFiles
        /// deletes nothing, so a rejected call leaves the database unchanged.
        /// </summary>
        private void AddFilesInternal(string featureName, Dictionary<string, List<string>> installerFiles, bool supersede)
        {
            if (!this.SupersedeFiles(installerFiles, supersede))
            {
                throw new TransformationException("Duplicate Files Detected. Remove them or request that they supersede the original files.");
            }

            // The highest DiskId plus one names the cabinet. For example, disks 1 and 2 give
            // Data3.cab. AddMedia recomputes the same number because no Media row is added in
            // between, so the Media row and the stream name match this file.
            int mediaPackID = this.GetLastMediaDiskID();
            mediaPackID = mediaPackID + 1;

            string cabTempPath = Path.Combine(TransformAction._tempDirectory, String.Format("Data{0}.cab", mediaPackID));
            var cabInfo = new CabInfo(cabTempPath);

            foreach (string directoryKey in installerFiles.Keys)
            {
                // Each directory key gets one new component, and every file listed under that key
                // goes into it.
                string componentKey = this.CreateComponent(featureName, directoryKey);

                foreach (string newFile in installerFiles[directoryKey])
                {
                    List<string> fileKeys = new List<string>();

                    // Copying to file{n} before CreateFile matters: CreateFile recomputes the same
                    // n, because the copy does not touch the database. That makes the cabinet
                    // entry name equal to the File key. For example, a highest sequence of 40
                    // gives file41 both ways.
                    int nextFileSequence = this.GetLastFileSequence() + 1;
                    string newFileToCopy = Path.Combine(TransformAction._tempDirectory + @"\files", String.Format("file{0}", nextFileSequence));

                    File.Copy(newFile, newFileToCopy);
                    fileKeys.Add(newFileToCopy);

                    CreateFile(componentKey, newFile);
                }
            }

            // Packs every file in the files folder, so the cabinet's entry names are the file{n}
            // copy names.
            cabInfo.Pack(_tempDirectory + @"\files");
            // Runs after all File rows exist, so the Media row's LastSequence covers the new
            // files.
            this.AddMedia(cabTempPath);
        }

        /// <summary>
        /// Compares the lower-cased name of each new file with the existing names in its target
        /// directory. On a match, the existing row is deleted when supersede is true; otherwise an
        /// error is logged and the scan continues, so every duplicate is reported before returning
        /// false.
        /// </summary>
        private bool SupersedeFiles(Dictionary<string, List<string>> installerFiles, bool supersede)
        {
            bool success = true;

            // Do we have work to supersede duplicate files
            foreach (string directoryKey in installerFiles.Keys)
            {
                Dictionary<string, string> files = GetFilesForDirectory(directoryKey);

                foreach (string file in installerFiles[directoryKey])
                {
                    if (files.Keys.Contains(new FileInfo(file).Name.ToLower()))
                    {
                        if (supersede)
                        {
                            SupersedeFile(files[new FileInfo(file).Name.ToLower()]);
                        }
                        else
                        {
                            LogError(String.Format("Duplicate File Detected {0} and supersede not requested", file));
                            success = false;
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Refuses to delete a file that is some component's KeyPath. Any other file loses only its
        /// File row.
        /// </summary>
        private void SupersedeFile(string fileKey)
        {
            string componentKey = String.Empty;
            // For a file that is no component's key path, ExecuteScalar returns null and ToString
            // throws; the catch leaves componentKey empty and so allows the delete.
            try
            {
                // Cannot delete key files, an exception will be thrown.
                componentKey = this._database.ExecuteScalar("SELECT `Component`.`KeyPath` FROM `Component` WHERE `Component`.`KeyPath` = ?", new Record(fileKey)).ToString();
            }
            catch (Exception) { }

            if (String.IsNullOrEmpty(componentKey))
            {
                this._database.Execute("DELETE FROM `File` WHERE `File`.`File` = ?", new Record(fileKey));
            }
            else
            {
                throw new TransformationException(String.Format("Cannot supersede key file '{0}'", fileKey));
            }
        }

        private Dictionary<string, string> GetFilesForDirectory(string directoryKey)
        {
            // Case insensitive dictionary since file names are case insensitive
            Dictionary<string, string> files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            // Joins File to Component so that only files whose component installs into this
            // directory are returned, mapped from name to File key.
            using (View view = this._database.OpenView("SELECT `File`.`FileName`, `File`.`File` FROM `Component`, `File` WHERE `Component`.`Component` = `File`.`Component_` AND `Component`.`Directory_` = ?"))
            {
                view.Execute(new Record(directoryKey));

                foreach (Record result in view)
                {
                    // Use the lowercase for compares in the dictionaries
                    // Since case isn't stable across installers
                    files.Add(result[1].ToString().Split('|').Last().ToLower(), result[2].ToString());
                }
            }

            return files;
        }

        /// <summary>
        /// The ComponentId is a braced upper-case GUID, and the key is "comp" followed by 32 hex
        /// digits. KeyPath is left empty.
        /// </summary>
        private string CreateComponent(string featureName, string directoryKey)
        {
            string componentID = Transformer.GenerateGuid();

            string componentKey = "comp" + Guid.NewGuid().ToString().Replace("-", "");
            this._database.Execute("INSERT INTO `Component` (`Component`, `ComponentId`, `Directory_`, `Attributes`, `Condition`, `KeyPath`) VALUES (?, ?, ?, ?, ?, ?)", new Record(componentKey, componentID, directoryKey, 8, "", ""));
            this._database.Execute("INSERT INTO `FeatureComponents` (`Feature_`, `Component_`) VALUES (?, ?)", new Record(featureName, componentKey));

            return componentKey;
        }

        /// <summary>
        /// Names longer than 12 characters get the sequence number as their short-name part. For
        /// example, "MyLongLibrary.dll" at sequence 41 becomes "41|MyLongLibrary.dll". The row key
        /// file{n} matches the cabinet entry.
        /// </summary>
        private void CreateFile(string component, string filePath)
        {
            int nextFileSequence = this.GetLastFileSequence() + 1;
            FileInfo nextFileInformation = new FileInfo(filePath);
            string nextFileName = nextFileInformation.Name;

            if (nextFileInformation.Name.Length > 12)
            {
                nextFileName = String.Concat(nextFileSequence, "|", nextFileName);
            }

            this._database.Execute(@"INSERT INTO `File` (`File`, `Component_`, `FileName`, `FileSize`, `Version`, `Language`, `Attributes`, `Sequence`) VALUES (?, ?, ?, ?, ?, ?, ?, ? )", new Record(String.Format("file{0}", nextFileSequence), component, nextFileName, (int)nextFileInformation.Length, "", "", 16384, nextFileSequence));
        }

        private int GetLastMediaDiskID()
        {
            // Max on an empty result throws, so a package with no Media rows cannot take new
            // files.
            return this._database.ExecuteIntegerQuery("SELECT `DiskId` FROM `Media`").Max();
        }

        /// <summary>
        /// Takes the larger of the highest File sequence and the highest Media LastSequence. For
        /// example, 40 and 45 give 45, so the next file gets 46. An empty File or Media table makes
        /// Max throw.
        /// </summary>
        private int GetLastFileSequence()
        {
            int lastFileSequence = this._database.ExecuteIntegerQuery("SELECT `Sequence` FROM `File`").Max();
            int lastDiskSequence = this._database.ExecuteIntegerQuery("SELECT `LastSequence` FROM `Media`").Max();

            return Math.Max(lastDiskSequence, lastFileSequence);
        }

        /// <summary>
        /// The Cabinet value starts with '#' to refer to a cabinet stored in the package's _Streams
        /// table. That stream is inserted below under the same name without the '#'.
        /// </summary>
        private void AddMedia(string mediaPath)
        {
            int diskID = this.GetLastMediaDiskID() + 1;
            int lastSequence = this.GetLastFileSequence();

            this._database.Execute("INSERT INTO `Media` (`DiskId`,`LastSequence`,`DiskPrompt`,`Cabinet`,`VolumeLabel`,`Source`) VALUES ({0}, {1}, '{2}', '{3}', '{4}', '{5}')",
                diskID, lastSequence, diskID.ToString(), String.Format("#Data{0}.cab", diskID), String.Format("DISK{0}", diskID), String.Empty);

            using (View mediaView = this._database.OpenView("Select * FROM `_Streams`"))
            {
                mediaView.Execute();

                using (Record record = new Record(2))
                {
                    // The stream name must equal the Cabinet column value minus its '#', or the
                    // Media row points at nothing.
                    record.SetString(1, String.Format("Data{0}.cab", diskID));
                    record.SetStream(2, mediaPath);

                    mediaView.Insert(record);
                    mediaView.Close();
                }
            }
        }
        #endregion
        #region " Icon Methods "
        public void ImportIcon(string iconKey, string filePath)
        {
            this.LogInfo("Updating Icon for IconKey {0} with contents of file {1}", iconKey, filePath);

            using (View view = this._database.OpenView("SELECT * FROM `Icon` WHERE `Icon`.`Name` = ?"))
            {
                view.Execute(new Record(iconKey));

                // As in ImportBinary, a missing Icon row makes Fetch return null and the update
                // fail.
                using (Record r = view.Fetch())
                {
                    r.SetStream("Data", filePath);
                    view.Update(r);
                }
            }
        }
        #endregion
        /// <summary>
        /// Clears any folder left over from earlier runs, then creates the files subfolder that
        /// AddFilesInternal copies into and packs.
        /// </summary>
        public TransformAction(Database database, ILogger logger)
        {
            this._database = database;
            this._logger = logger;

            DeleteTempDirectory();

            // Create a temporary directory
            Directory.CreateDirectory(Path.Combine(TransformAction._tempDirectory, "files"));
        }

        #region " Cleanup "
        /// <summary>
        /// Hides rather than overrides the base method, so it runs only when called through a
        /// TransformAction reference, as Transformer.Dispose does.
        /// </summary>
        public new void Dispose()
        {
            DeleteTempDirectory();
        }

        private void DeleteTempDirectory()
        {
            if (Directory.Exists(TransformAction._tempDirectory))
            {
                Directory.Delete(TransformAction._tempDirectory, true);
            }
        }
        #endregion
        /// <summary>
        /// Deletes every Upgrade row, then writes two rows for the given upgrade code. The first
        /// has ProductVersion as VersionMax and the second has it as VersionMin. For example,
        /// version 2.1.0 yields one row up to 2.1.0 and one from 2.1.0.
        /// </summary>
        public void UpdateUpgradeTable(string UpgradeCode, string ProductVersion)
        {
            this._database.Execute("DELETE FROM `Upgrade`");
            this._database.Execute("INSERT INTO `Upgrade` (`UpgradeCode`, `VersionMin`, `VersionMax`, `Language`, `Attributes`, `Remove`, `ActionProperty`) VALUES (?, ?, ?, ?, ?, ?, ?)", new Record(UpgradeCode, "", ProductVersion, "1033", 769, "", "ISACTIONPRO1"));
            this._database.Execute("INSERT INTO `Upgrade` (`UpgradeCode`, `VersionMin`, `VersionMax`, `Language`, `Attributes`, `Remove`, `ActionProperty`) VALUES (?, ?, ?, ?, ?, ?, ?)", new Record(UpgradeCode, ProductVersion, "", "", 2, "", "ISFOUNDNEWERPRODUCTVERSION"));
        }
    }
}
