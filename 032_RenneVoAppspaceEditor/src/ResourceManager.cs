using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace RenneVo.AppspaceEditor
{
    /// <summary>
    /// Contains functions for easy accesss to display and sound resources used by the application.
    /// </summary>
    public class ResourceManager
    {
        #region Data Access Methods
        /// <summary>
        /// Gets an image from a resource embedded inside the Exec assembly.
        /// </summary>
        /// <param name="name">The name of the image to get.</param>
        /// <returns>The Image matching the specified name.</returns>
        public static Image GetImage(string name)
        {
            // GetImage and GetBitmap share entries, so a name first loaded by either one is
            // returned from the cache by the other.
            if(_resourceHash.Contains(name))
            {
                return (Image)_resourceHash[name];
            }
            Assembly a = Assembly.GetExecutingAssembly();
            string qualifiedName = string.Format("RenneVo.AppspaceEditor.Resources.{0}", name);
            // The resource stream is left open because the Image reads from it for as long as the
            // image lives.
            Image image = Image.FromStream(a.GetManifestResourceStream(qualifiedName));
            _resourceHash.Add(name, image);
            return image;
        }

        /// <summary>
        /// Gets an bitmap from a resource embedded inside the Exec assembly.
        /// </summary>
        /// <param name="name">The name of the bitmap to get.</param>
        /// <returns>The Bitmap matching the specified name.</returns>
        public static Bitmap GetBitmap(string name)
        {
            if(_resourceHash.Contains(name))
            {
                return (Bitmap)_resourceHash[name];
            }
            Assembly a = Assembly.GetExecutingAssembly();
            string qualifiedName = string.Format("RenneVo.AppspaceEditor.Resources.{0}", name);
            // The cast holds only for formats that Image.FromStream decodes to a Bitmap.
            Bitmap bitmap = (Bitmap)Image.FromStream(a.GetManifestResourceStream(qualifiedName));
            _resourceHash.Add(name, bitmap);
            return bitmap;
        }

        /// <summary>
        /// Gets an icon from a resource embedded inside the Exec assembly.
        /// </summary>
        /// <param name="name">The name of the icon to get.</param>
        /// <returns>The Icon matching the specified name.</returns>
        public static Icon GetIcon(string name)
        {
            if(_resourceHash.Contains(name))
            {
                return (Icon)_resourceHash[name];
            }
            Assembly a = Assembly.GetExecutingAssembly();
            string qualifiedName = string.Format("RenneVo.AppspaceEditor.Resources.{0}", name);
            Icon icon = new Icon(a.GetManifestResourceStream(qualifiedName));
            _resourceHash.Add(name, icon);
            return icon;
        }

        /// <summary>
        /// Gets a sound from a resource embedded inside the Exec assembly.
        /// </summary>
        /// <param name="name">The name of the sound to get.</param>
        /// <returns>The byte array matching the specified name.</returns>
        public static byte[] GetWav(string name)
        {
            if(_resourceHash.Contains(name))
            {
                return (byte[])_resourceHash[name];
            }
            Assembly a = Assembly.GetExecutingAssembly();
            string qualifiedName = string.Format("RenneVo.AppspaceEditor.Resources.{0}", name);
            Stream wavStream = a.GetManifestResourceStream(qualifiedName);

            // A missing resource returns null and is not cached, so each later call looks it up
            // again.
            if (wavStream == null)
                return null;

            // The whole resource is copied into memory, so the cached array holds the complete
            // sound file.
            byte[] wavBits = new byte[wavStream.Length];
            wavStream.Read(wavBits, 0, (int)wavStream.Length);
            _resourceHash.Add(name, wavBits);
            return wavBits;
        }

        /// <summary>
        /// Gets an stream from a resource embedded inside the Exec assembly.
        /// </summary>
        /// <param name="name">The name of the resource to get.</param>
        /// <returns>The Stream matching the specified name.</returns>
        public static Stream GetStream(string name)
        {
            // Nothing is cached here, and each call returns a new stream that the caller must
            // close.
            Assembly a = Assembly.GetExecutingAssembly();
            string qualifiedName = string.Format("RenneVo.AppspaceEditor.Resources.{0}", name);
            return a.GetManifestResourceStream(qualifiedName);
        }
        #endregion

        /// <summary>
        /// One cache serves every getter and is keyed by the bare name, so a name must always be
        /// requested as the same kind of item; a cached Icon fetched through GetImage fails the
        /// cast. Cached objects are shared, so callers must not dispose them.
        /// </summary>
        private static Hashtable _resourceHash = new Hashtable();
    }
}
