using System.Drawing;

namespace RenneVo.XModelEditor.Properties
{
    /// <summary>
    /// The editor's window icon, embedded from the Resources folder.
    /// </summary>
    internal static class Resources
    {
        internal static Icon XModel_32 => Load("XModel_32");

        private static Icon Load(string name)
        {
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("RenneVo.XModelEditor.Resources." + name + ".ico"))
            {
                return new Icon(stream);
            }
        }
    }
}
