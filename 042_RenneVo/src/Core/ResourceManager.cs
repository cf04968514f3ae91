using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace RenneVo.Core
{
    /// <summary>
    /// Reads files embedded in this assembly by their file name (for example "ConnectorTemplate.cs", "Confirm.jpg",
    /// "NoIcon.ico"), whatever folder they were embedded from.
    /// </summary>
    public static class ResourceManager
    {
        public static Stream GetStream(string name)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            foreach (string resource in assembly.GetManifestResourceNames())
            {
                if (resource.EndsWith("." + name, StringComparison.OrdinalIgnoreCase))
                    return assembly.GetManifestResourceStream(resource);
            }
            throw new FileNotFoundException("Resource not found: " + name, name);
        }

        public static Image GetImage(string name)
        {
            return Image.FromStream(GetStream(name));
        }

        public static Icon GetIcon(string name)
        {
            return new Icon(GetStream(name));
        }
    }
}
