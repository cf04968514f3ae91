using System.IO;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.AssetProviderBasic
{
    /// <summary>
    /// Finds the configuration file the installation's CONFIGURATION parameter asks for and puts
    /// it at the per-user config path. Returns null when no configuration is available.
    /// </summary>
    public static class ConfigProber
    {
        public static string ProbeForConfigFilePath()
        {
            InstallData installData = InstallData.Current;
            if (installData == null) return null;

            string path = CommanderOptions.DefaultConfigPath;

            if (installData.ConfigShared)
            {
                string shared = installData.ConfigURL;
                if (installData.ConfigSharedWithPrompt)
                {
                    shared = SharedConfigPrompterForm.Prompt(installData.ConfigURL);
                }
                if (string.IsNullOrEmpty(shared) || !File.Exists(shared)) return null;

                File.Copy(shared, path, true);
                return path;
            }

            // CreateNew starts the user afresh on the first run of an installation only.
            bool createNew = (installData.ConfigPrivateCreateNew && installData.FirstRun) || !File.Exists(path);
            if (!createNew && installData.ConfigPrivatePrompt)
            {
                createNew = MessageBox.Show("An existing configuration was found. Use it?", "Configuration", MessageBoxButtons.YesNo) == DialogResult.No;
            }

            if (createNew)
            {
                Serializers.ConfigSerializer.SerializeToFile(new ConfigDataCollection(), path);
            }
            return path;
        }
    }
}
