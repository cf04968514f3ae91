using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using RenneVo.Core;
using static RenneVo.Core.Serializers;
using RenneVo.PackageEditor.MSI;
using System.Text.RegularExpressions;

namespace RenneVo.PackageEditor
{
    public class Package
    {
        public static bool IsLicensedSeedCreator { get; set; }

        #region Build Time
        public static string CurrentConfigLocation { get; set; }

        public bool RequiresAssetTransformation { get; set; }

        #region public bool IsFileContainedInDirectory(...)
        /// <summary>
        /// Walks up from the file's own directory through each parent and compares full paths
        /// ignoring case, so nested folders count: for dir C:\A, file C:\A\B\x.txt checks C:\A\B,
        /// then C:\A, and returns true. Reaching the root without a match returns false.
        /// </summary>
        public bool IsFileContainedInDirectory(string file, string dir)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(dir);
            FileInfo fileInfo = new FileInfo(file);
            DirectoryInfo thisFileparent = fileInfo.Directory;

            do
            {
                if (string.Compare(thisFileparent.FullName, dirInfo.FullName, StringComparison.InvariantCultureIgnoreCase) == 0) return true;
                thisFileparent = thisFileparent.Parent;

            } while (thisFileparent != null);

            return false;
        }
        #endregion

        #region public static string DevAssetsFolder
        /// <summary>
        /// Per-user folder under the Personal special folder; each read creates it when missing, so
        /// callers can write into it at once.
        /// </summary>
        public static string DevAssetsFolder
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "RenneVo Development Assets");

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
        }
        #endregion

        #region public string ConvertToGlobal(string file)
        /// <summary>
        /// Keeps only the file name after the prefix, so the stored name does not depend on where
        /// the user's folders are. The packages folder is tested before the assets folder; null or
        /// empty input comes back as is, and any other path is kept unchanged.
        /// </summary>
        public string ConvertToGlobal(string file)
        {
            if (string.IsNullOrEmpty(file)) return file;

            if (IsFileContainedInDirectory(file, PackagesFolder)) return "packagefolder://" + Path.GetFileName(file);
            if (IsFileContainedInDirectory(file, DevAssetsFolder)) return "assetfolder://" + Path.GetFileName(file);

            return file;
        }
        #endregion

        #region public string ConvertFromGlobal(string file)
        public string ConvertFromGlobal(string file)
        {
            if (file == null) return null;

            if (file.StartsWith("packagefolder://")) return Path.Combine(PackagesFolder, file.Substring(16));
            if (file.StartsWith("assetfolder://")) return Path.Combine(DevAssetsFolder, file.Substring(14));

            return file;
        }
        #endregion

        #region public void ConvertAllToGlobal()
        /// <summary>
        /// Rewrites the path-like properties in place; Save calls it just before serializing.
        /// </summary>
        public void ConvertAllToGlobal()
        {
            for(int i = 0; i < AssetFiles.Length; i++) AssetFiles[i] = ConvertToGlobal(AssetFiles[i]);
            EULAFileName = ConvertToGlobal(EULAFileName);
            IconFileName = ConvertToGlobal(IconFileName);
            LicenseFileName = ConvertToGlobal(LicenseFileName);
            for (int i = 0; i < OEMFiles.Length; i++) OEMFiles[i] = ConvertToGlobal(OEMFiles[i]);
            for (int i = 0; i < SPLFiles.Length; i++) SPLFiles[i] = ConvertToGlobal(SPLFiles[i]);

            SeedValue = ConvertToGlobal(SeedValue);
            SignatureFileName = ConvertToGlobal(SignatureFileName);
        }
        #endregion
        #region public void ConvertAllFromGlobal()
        /// <summary>
        /// Reverse pass, run by Open after loading and by Save after serializing, so the in-memory
        /// package keeps full paths.
        /// </summary>
        public void ConvertAllFromGlobal()
        {
            for (int i = 0; i < AssetFiles.Length; i++) AssetFiles[i] = ConvertFromGlobal(AssetFiles[i]);
            ConfigValue = ConvertFromGlobal(ConfigValue);
            EULAFileName = ConvertFromGlobal(EULAFileName);
            IconFileName = ConvertFromGlobal(IconFileName);
            LicenseFileName = ConvertFromGlobal(LicenseFileName);
            for (int i = 0; i < OEMFiles.Length; i++) OEMFiles[i] = ConvertFromGlobal(OEMFiles[i]);
            for (int i = 0; i < SPLFiles.Length; i++) SPLFiles[i] = ConvertFromGlobal(SPLFiles[i]);

            SeedValue = ConvertFromGlobal(SeedValue);
            SignatureFileName = ConvertFromGlobal(SignatureFileName);
        }
        #endregion
        #region public static string[] GetAssetFiles(string configFile)
        public static string[] GetAssetFiles(string configFile)
        {
            try
            {
                ConfigSerializer.DeserializeFromFile(configFile);
                return new string[0];
            }
            catch (Exception)
            {
                return new string[0];
            }
        }
        #endregion

        /// <summary>
        /// Only appears in the Seed Version log line during Build.
        /// </summary>
        public string SeedSource { get; set; }

        public SeedTypes SeedType { get; set; }

        public enum ConfigTypes { None, URL, Prompter, LocalFile, Current }

        /// <summary>
        /// A public field rather than a property; XmlSerializer still writes it. Build uses it to
        /// choose how CONFIGURATION is set or which config file is shipped.
        /// </summary>
        public ConfigTypes ConfigType;

        public string SeedValue { get; set; }

        public string UpgradeCode { get; set; }

        public string ProductCode { get; set; }

        public string PackageCode { get; set; }

        public string IconFileName { get; set; }

        public string EULAFileName { get; set; }

        public string ConfigValue { get; set; }

        /// <summary>
        /// Only this encrypted form is written to XML; SignaturePassword is ignored by the
        /// serializer and goes through Crypto with the "SignPW" argument on every get and set.
        /// </summary>
        public string SignaturePasswordEncrypted { get; set; }
        [XmlIgnore]
        public string SignaturePassword
        {
            get
            {
                return Crypto.DecryptData("SignPW", SignaturePasswordEncrypted);
            }
            set
            {
                SignaturePasswordEncrypted = Crypto.EncryptData("SignPW", value);
            }
        }
        #endregion

        #region staticPackage Helpers
        public static string PackagesFolder
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "RenneVo Packages");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
        }

        /// <summary>
        /// Any error while listing, such as an unreadable folder, yields an empty array instead of
        /// an exception.
        /// </summary>
        public static string[] PackageList
        {
            get
            {
                try
                {
                    return Directory.GetFiles(PackagesFolder, "*.rxpackage");
                }
                catch
                {
                    return new string[0];
                }
            }
        }
        #endregion

        public string ProductName { get; set; }

        public string SeedVersion { get; set; }

        public string Publisher { get; set; }

        public string PublisherURL { get; set; }

        /// <summary>
        /// The array properties start empty, so the Length loops in the conversion methods and in
        /// Build run zero times for a new package.
        /// </summary>
        private string[] _assetFiles = new string[0];
        public string[] AssetFiles { get { return _assetFiles; } set { _assetFiles = value; } }

        public string LicenseActivationCode { get; set; }

        public string Licensee { get; set; }

        private string[] _oemFiles = new string[0];
        public string[] OEMFiles { get { return _oemFiles; } set { _oemFiles = value; } }

        private string[] _splFiles = new string[0];
        public string[] SPLFiles { get { return _splFiles; } set { _splFiles = value; } }

        public string SignatureFileName { get; set; }

        /// <summary>
        /// Path of the seed MSI that Build copies; not saved to XML.
        /// </summary>
        [XmlIgnore]
        public string SeedTempFileName { get; set; }

        /// <summary>
        /// Not saved; Save clears it after a successful write.
        /// </summary>
        [XmlIgnore]
        public bool IsAddMode { get; set; }

        /// <summary>
        /// Decides in Build whether product name, publisher, directories and version come from this
        /// package or are derived from the seed.
        /// </summary>
        public bool IsSeedMode { get; set; }

        /// <summary>
        /// Not saved to XML; names the .manifest, .msi and .rxpackage outputs and fills the Package
        /// property.
        /// </summary>
        [XmlIgnore]
        public string PackageName { get; set; }

        /// <summary>
        /// Logger that discards every message; Build gives it to the first Transformer, which is
        /// opened only to read the seed version.
        /// </summary>
        public class NullLogger : ILogger
        {
            public void LogStatusMessage(MessageType MessageType, string Message)
            {
            }
        }

        #region public bool Build(ILogger logger)
        /// <summary>
        /// Returns true on success; any exception is logged with its message and FAILED, and the
        /// method returns false instead of throwing.
        /// </summary>
        public bool Build(ILogger logger)
        {
            try
            {
                // Both Transformers open this temp copy, not the seed file.
                string file = Path.GetTempFileName();
                File.Copy(SeedTempFileName, file, true);
                logger.LogStatusMessage(MessageType.Information, "Build Started...");

                // This first pass only logs the seed's product version, and it is disposed before
                // the second Transformer opens the same file.
                using (Transformer seed = new Transformer(file, new NullLogger()))
                {
                    logger.LogStatusMessage(MessageType.Information, string.Format("Seed Version = {0}, {1}", seed.Properties.ProductVersion, SeedSource));
                }

                using (Transformer transformer = new Transformer(file, logger))
                {
                    logger.LogStatusMessage(MessageType.Information, "Changing properties...");
                    transformer.Properties["LEGACYPACKAGEMODE"] = "true";

                    // Seed mode rebrands the product: name, shortcut caption, publisher and the
                    // named install directories take this package's values.
                    if (IsSeedMode)
                    {
                        transformer.Properties.ProductName = PackageName;
                        transformer.Shortcut.ShortcutCaption = this.ProductName;
                        
                        transformer.Properties.Publisher = this.Publisher;
                        transformer.Properties.PublisherURL = this.PublisherURL;
                        transformer.Actions.UpdateDirectory("RENNEVO_DESKTOP_INTEGRATION1", this.Publisher);
                        transformer.Actions.UpdateDirectory("newfolder1", this.Publisher);

                        transformer.Actions.UpdateDirectory("INSTALLDIR", this.ProductName);
                        transformer.Properties["Package"] = PackageName + " Package";
                    }
                    else
                    {
                        transformer.Properties["Package"] = PackageName;
                    }

                    if (IsSeedMode)
                    {
                        // Seed mode puts the counter in thousands: SeedVersion 3.1 with counter 2
                        // gives 3.1.2000.
                        transformer.Properties.ProductVersion = SeedVersion + "." + (PackageBuildCounter * 1000).ToString();
                        transformer.Properties.Subject = this.ProductName + " v" + transformer.Properties.ProductVersion;
                    }
                    else
                    {
                        // Recorded before ProductVersion is replaced below, so Seed keeps the
                        // seed's original name and version.
                        transformer.Properties["Seed"] = transformer.Properties.ProductName + " v" + transformer.Properties.ProductVersion;

                        // Keeps major.minor and raises the build part. With PackageBuildCounter 4,
                        // version 2.5.3000 has build 3000, a multiple of 1000, and becomes
                        // 2.5.3004. Version 2.5.3017 leaves a remainder, so the build resets to
                        // 50000 and gives 2.5.50004. A version the pattern can't match leaves
                        // group 2 empty, so int.Parse throws and Build returns false.
                        Match match = Regex.Match(transformer.Properties.ProductVersion, @"^(\d{1,3}\.\d{1,3}).(\d{1,5})");
                        int buildpart = int.Parse(match.Groups[2].Value);
                        if (buildpart % 1000 > 0)
                        {
                            buildpart = 50000;
                        }
                        string majorMinor = match.Groups[1].Value;
                        transformer.Properties.ProductVersion = (majorMinor + "." + (buildpart + PackageBuildCounter));
                        transformer.Properties.Subject = transformer.Properties.ProductName + " v" + transformer.Properties.ProductVersion;
                    }

                    
                    transformer.Properties.UpgradeCode = UpgradeCode;
                    // Runs after the version is final, so the upgrade table gets the new
                    // ProductVersion.
                    transformer.Actions.UpdateUpgradeTable(transformer.Properties.UpgradeCode, transformer.Properties.ProductVersion);
                    // Package and product codes are new on every build, while the upgrade code
                    // comes from the package.
                    transformer.Properties.PackageCode = Transformer.GenerateGuid();
                    transformer.Properties.ProductCode = Transformer.GenerateGuid();
                    // Both images come from resources embedded in this assembly.
                    transformer.Actions.ImportBinary("WelcomeImage", Assembly.GetExecutingAssembly().GetManifestResourceStream("RenneVo.PackageEditor.welcome.jpg"));
                    transformer.Actions.ImportBinary("BannerImage", Assembly.GetExecutingAssembly().GetManifestResourceStream("RenneVo.PackageEditor.banner.jpg"));

                    if (!string.IsNullOrEmpty(IconFileName))
                    {
                        transformer.Actions.ImportIcon("ARPPRODUCTICON.exe", IconFileName);
                        transformer.Actions.ImportIcon("CommanderIcon", IconFileName);
                    }

                    // Files are grouped under the directory keys ASSETS, INSTALLDIR and TESSDATA,
                    // then added in one AddFiles call.
                    Dictionary<string, List<string>> filesByDir = new Dictionary<string, List<string>>();
                    List<string> assetFiles = new List<string>();
                    List<string> installFiles = new List<string>();
                    List<string> tessFiles = new List<string>();
                    
                    if (AssetFiles.Length > 0)
                    {
                        foreach (string file1 in AssetFiles)
                        {
                            assetFiles.Add(file1);
                        }
                    }

                    if (OEMFiles.Length > 0)
                    {
                        foreach (string file1 in OEMFiles)
                        {
                            // OEM files whose names end in traineddata, in any letter case, go to
                            // TESSDATA; all others go to INSTALLDIR.
                            if (file1.EndsWith("traineddata", StringComparison.CurrentCultureIgnoreCase))
                            {
                                tessFiles.Add(file1);
                            }
                            else
                            {
                                installFiles.Add(file1);
                            }
                        }
                    }

                    // The package itself is saved as a manifest in the temp folder and shipped in
                    // INSTALLDIR; Save writes prefixed names but leaves this object's full paths
                    // in place afterwards.
                    string manifestFileName = Path.Combine(Path.GetTempPath(), PackageName + ".manifest");
                    this.Save(manifestFileName);
                    installFiles.Add(manifestFileName);

                    if (SPLFiles.Length > 0)
                    {
                        foreach (string file1 in SPLFiles)
                        {
                            installFiles.Add(file1);
                        }
                    }

                    // Licensee takes precedence over a license file: licensee Lab1 with code 9876
                    // gives LICENSE=Activate:Lab1|9876. A license file that exists is shipped as
                    // RenneVo.License.rxlic; with that file, or with no license data at all,
                    // LICENSE is UseIfFound.
                    if(!string.IsNullOrEmpty(Licensee))
                    {
                        string s = "Activate:LICENSEE|CODE";
                        s = s.Replace("LICENSEE",Licensee);
                        s = s.Replace("CODE", LicenseActivationCode);
                        transformer.Properties["LICENSE"] = s;
                    }
                    else if(!string.IsNullOrEmpty(LicenseFileName) && File.Exists(LicenseFileName))
                    {
                        string s = Path.Combine(Path.GetTempPath(), "RenneVo.License.rxlic");
                        File.Copy(LicenseFileName, s, true);
                        installFiles.Add(s);
                        transformer.Properties["LICENSE"] = "UseIfFound";
                    }
                    else
                    {
                        transformer.Properties["LICENSE"] = "UseIfFound";
                    }

                    // URL and Prompter put ConfigValue into CONFIGURATION as Shared:... or
                    // SharedWithPrompt:.... LocalFile and Current ship a copy named
                    // RenneVo.Config.xml in INSTALLDIR and leave CONFIGURATION unset here, and
                    // None gives Private:CreateNew.
                    if (ConfigType == ConfigTypes.URL)
                    {
                        string s = "Shared:URL";
                        s =  s.Replace("URL", this.ConfigValue);
                        transformer.Properties["CONFIGURATION"] = s;
                    }
                    else if (ConfigType == ConfigTypes.Prompter)
                    {
                        string s = "SharedWithPrompt:URL";
                        s = s.Replace("URL", this.ConfigValue);
                        transformer.Properties["CONFIGURATION"] = s;
                    }
                    else if (ConfigType == ConfigTypes.LocalFile)
                    {
                        string s = Path.Combine(Path.GetTempPath(),"RenneVo.Config.xml");
                        File.Copy(ConfigValue, s, true);
                        installFiles.Add(s);
                    }
                    else if (ConfigType == ConfigTypes.Current)
                    {
                        // Copies from the static CurrentConfigLocation, which must be set before
                        // Build runs.
                        string temp = Path.Combine(Path.GetTempPath(), "RenneVo.Config.xml");
                        File.Copy(Package.CurrentConfigLocation, temp, true);
                        installFiles.Add(temp);
                    }
                    else
                    {
                        transformer.Properties["CONFIGURATION"] = "Private:CreateNew";
                    }


                    if (!string.IsNullOrEmpty(EULAFileName))
                    {
                        transformer.Actions.UpdateEULA(EULAFileName);
                    }

                    filesByDir.Add("ASSETS", assetFiles);
                    filesByDir.Add("INSTALLDIR", installFiles);
                    filesByDir.Add("TESSDATA", tessFiles);
                    transformer.Actions.AddFiles("AlwaysInstall", filesByDir, true);


                }
                logger.LogStatusMessage(MessageType.Information, "MSI build complete");
                // The finished temp MSI and the saved package land side by side in the packages
                // folder, named after PackageName and overwriting earlier builds.
                File.Copy(file, Path.Combine(PackagesFolder, PackageName + ".msi"), true);
                logger.LogStatusMessage(MessageType.Information, "RXPackage file saved");
                this.Save(Path.Combine(PackagesFolder, PackageName + ".rxpackage"));
                logger.LogStatusMessage(MessageType.Error, "***********");
                logger.LogStatusMessage(MessageType.Error, "Success");
                return true;
            }
            catch (Exception ex)
            {
                logger.LogStatusMessage(MessageType.Error, ex.Message);
                logger.LogStatusMessage(MessageType.Error, "***********");
                logger.LogStatusMessage(MessageType.Error, "FAILED");
                return false;
            }
        }
        #endregion
        #region public delegate void BuildProgressHandler(string message);
        public delegate void BuildProgressHandler(string message);
        #endregion

        private int _packageBuildCounter = 0;
        /// <summary>
        /// Build adds this to the build part of the version, or multiplies it by 1000 in seed mode.
        /// </summary>
        public int PackageBuildCounter
        {
            get { return _packageBuildCounter; }
            set { _packageBuildCounter = value; }
        }


        public string LicenseFileName { get; set; }

        #region public void Save(string targetFileName)
        /// <summary>
        /// The finally block restores full paths even if serialization throws, so the object never
        /// keeps prefixed names; IsAddMode is cleared only after a successful write.
        /// </summary>
        public void Save(string targetFileName)
        {
            try
            {
                ConvertAllToGlobal();
                this.SerializeToFile(targetFileName);
                this.IsAddMode = false;
            }
            finally
            {
                ConvertAllFromGlobal();
            }
        }
        #endregion
        #region public static Package Open(string fileName)
        /// <summary>
        /// Prefixed names in the file become full paths under this user's folders.
        /// </summary>
        public static Package Open(string fileName)
        {
            Package package = DeserializeFromFile(fileName);
            package.ConvertAllFromGlobal();
            return package;
        }
        #endregion
        #region public static Package CreatePackage(string packageName)
        public static Package CreatePackage(string packageName)
        {
            return null;
        }
        #endregion
        #region public enum SeedTypes { Production, Version, Local }
        public enum SeedTypes { Production, Version, Local }
        #endregion

        #region public void SerializeToFile(string fileName)
        public void SerializeToFile(string fileName)
        {
            string xml = this.SerializeToString();
            File.WriteAllText(fileName, xml);
        }
        #endregion
        #region public string SerializeToString()
        /// <summary>
        /// Serializes the runtime type; failures are rethrown as a plain Exception whose message
        /// holds the original exception text, and the writer is closed either way.
        /// </summary>
        public string SerializeToString()
        {
            StringWriter writer = new StringWriter();
            XmlSerializer serializer = new XmlSerializer(this.GetType());

            try
            {
                serializer.Serialize(writer, this);
                return writer.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("Extension Manager exception - unable to serialize " + this.GetType() + ".  Exception reported: " + ex);
            }
            finally
            {
                writer.Close();
            }
        }
        #endregion
        #region public static Package DeserializeFromFile(string fileName)
        public static Package DeserializeFromFile(string fileName)
        {
            string xml = System.IO.File.ReadAllText(fileName);
            return DeserializeFromString(xml);
        }
        #endregion
        #region public static Package DeserializeFromString(string xml)
        /// <summary>
        /// Mirrors SerializeToString: any parse error becomes a plain Exception carrying the
        /// original text, and the reader is closed in finally if it was created.
        /// </summary>
        public static Package DeserializeFromString(string xml)
        {
            StringReader stringReader = null;

            try
            {
                stringReader = new StringReader(xml);
                XmlSerializer serializer = new XmlSerializer(typeof(Package));
                return (Package)serializer.Deserialize(stringReader);
            }
            catch (Exception ex)
            {
                throw new Exception("Serization Manager exception - unable to serialize " + typeof(Package) + ".  Exception reported: " + ex);
            }
            finally
            {
                if (stringReader != null)
                {
                    stringReader.Close();
                }
            }
        }
        #endregion
    }
}
