using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RenneVo.Core
{
    /// <summary>
    /// This class allows the ImageSearch method to work even if the RenneVo.Imaging DLL is not present (due to OpenCv licsense restrictions).
    /// The RenneVo.Imaging DLL must be present at runtime in order to be used by this class.
    /// </summary>
    public class ImageSearchProxy
    {
        /// <summary>
        /// Null until first checked. After that the result is cached for the life of the process.
        /// </summary>
        private static bool? _isInstalled;

        /// <summary>
        /// Throws if the imaging assembly is absent. IsInstalled is checked first, so the Imaging
        /// type is only referenced once the file is known to exist.
        /// </summary>
        public static Rectangle[] FindImage(Bitmap image, Bitmap templateImage, Rectangle searchZone, float similarityThreshold, TimeSpan timeout)
        {
            if (IsInstalled)
            {
                return Imaging.ImageSearch.FindImage(image, templateImage, searchZone, similarityThreshold, timeout);
            }
            else
            {
                throw new Exception("RenneVo.Imaging is not installed due to license restrictions.");
            }
        }

        public static bool IsInstalled
        {
            get
            {
                if (_isInstalled == null)
                {
                    // Only the startup folder is checked. A copy of the assembly anywhere else is
                    // not detected.
                    string path = System.Windows.Forms.Application.StartupPath + "\\RenneVo.Imaging.dll";
                    _isInstalled = File.Exists(path);
                }
                return _isInstalled.Value;
            }
        }
    }
}
