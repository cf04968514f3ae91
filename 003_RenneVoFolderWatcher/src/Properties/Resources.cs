using System.Drawing;

namespace RenneVo.FolderWatcher.Properties
{
    /// <summary>
    /// The tray icons of the watcher, embedded from the Resources folder.
    /// </summary>
    internal static class Resources
    {
        internal static Icon ImporterLit => Load("ImporterLit");
        internal static Icon ImporterUnlit => Load("ImporterUnlit");
        internal static Icon ImporterGray => Load("ImporterGray");
        internal static Icon ImporterError => Load("ImporterError");

        private static Icon Load(string name)
        {
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("RenneVo.FolderWatcher.Resources." + name + ".ico"))
            {
                return new Icon(stream);
            }
        }
    }
}
