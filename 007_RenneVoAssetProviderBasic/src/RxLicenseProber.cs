using System.IO;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.AssetProviderBasic
{
    /// <summary>
    /// Finds the user's licence file and lets it count only when its signature verifies.
    /// </summary>
    public static class RxLicenseProber
    {
        private static string GetLicensePath()
        {
            return Path.Combine(Application.UserAppDataPath, "RenneVo.License.rxlic");
        }

        /// <summary>
        /// Null when the file is missing or not valid.
        /// </summary>
        public static RxLicense ProbeForLicense()
        {
            string path = GetLicensePath();
            if (!File.Exists(path)) return null;

            RxLicense license = RxLicense.Open(path);
            return license.IsValid() ? license : null;
        }

        /// <summary>
        /// Asks for a licence file; a valid one is copied to the user's folder. Null when cancelled
        /// or not valid.
        /// </summary>
        public static RxLicense PromptForLicense()
        {
            OpenFileDialog f = new OpenFileDialog();
            f.Filter = "License files (*.rxlic)|*.rxlic|All files (*.*)|*.*";
            f.Title = "Select License File";
            if (f.ShowDialog() != DialogResult.OK) return null;

            RxLicense license = RxLicense.Open(f.FileName);
            if (!license.IsValid())
            {
                MessageBox.Show(license.ErrorMessage, "License Error");
                return null;
            }

            File.Copy(f.FileName, GetLicensePath(), true);
            return license;
        }
    }
}
