/*
 * Copies each file from the DevSamples folder beside the executable into the dev asset folder once
 * per user, without overwriting files already there, then sets a registry flag so later calls
 * return at once.
 */
using System.IO;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.Commander {
    public static class DevSamplesManager {

        public static void Init() {
            if ((int)RxRegistry.CurrentUser.GetValue("DevSamplesCopied", 0) == 1) return;

            var devDir = AssetManager.Current.Provider.GetDevAssetFolderPath();
            if (!Directory.Exists(devDir)) Directory.CreateDirectory(devDir);
            // Any exception while copying is caught and ignored, so the flag below is still
            // written and the copy is not tried again.
            try{
                foreach (string sourcePath in Directory.GetFiles(Path.Combine(Application.StartupPath, "DevSamples"))) {
                    var fileName = Path.GetFileName(sourcePath);
                    var targetPath = Path.Combine(devDir, fileName);
                    if (!File.Exists(targetPath)) {
                        File.Copy(sourcePath, targetPath, false);
                    }
                }
            } catch {
            }

            RxRegistry.CurrentUser.SetValue("DevSamplesCopied", 1);
        }


    }
}
