using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace RenneVo.Core
{
    /// <summary>
    /// The shell's icon for a type of file.
    /// </summary>
    public static class IconHandler
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        private const uint SHGFI_ICON = 0x000000100;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SHGetFileInfo(string path, uint fileAttributes, ref SHFILEINFO info, uint size, uint flags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr icon);

        /// <summary>
        /// The icon of files with the extension (for example ".pdf"); throws when the shell has none.
        /// </summary>
        public static Icon IconFromExtension(string extension, IconSize size)
        {
            SHFILEINFO info = new SHFILEINFO();
            string name = "file" + (extension.StartsWith(".") ? extension : "." + extension);
            SHGetFileInfo(name, FILE_ATTRIBUTE_NORMAL, ref info, (uint)Marshal.SizeOf(info), SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | (uint)size);
            if (info.hIcon == IntPtr.Zero)
                throw new Exception("No icon for " + extension);
            Icon icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
            DestroyIcon(info.hIcon);
            return icon;
        }
    }
}
