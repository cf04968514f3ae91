// Stand-in for the GDI text-output hook engine of the text scraper (it caught the text that other
// programs draw while their windows repaint). That engine is not part of this repository, so
// installing the hook always fails and the service reports "failed in installing hook", the
// answer its clients already handle.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using RenneVo.Common;

namespace RenneVo.DMS.Service.Plugins.TextScraper
{
    internal class TextOutHook : IDisposable
    {
        /// <summary>
        /// Starts collecting the text drawn inside screenCoordinate; false when the hook cannot be
        /// set.
        /// </summary>
        public bool Install(Rectangle screenCoordinate)
        {
            return false;
        }

        /// <summary>
        /// Text drawn since Install, one block per text-output call, in screen coordinates.
        /// </summary>
        public List<Block> GetBlocks()
        {
            return new List<Block>();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// user32 calls that make the windows under the scrape zone repaint.
    /// </summary>
    internal static class RedrawNative
    {
        public const uint RDW_INVALIDATE = 0x0001;
        public const uint RDW_ERASE = 0x0004;
        public const uint RDW_ALLCHILDREN = 0x0080;
        public const uint RDW_UPDATENOW = 0x0100;
        public const uint GA_ROOT = 2;

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetAncestor(IntPtr hwnd, uint flags);

        [DllImport("user32.dll")]
        public static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags);

        [DllImport("user32.dll")]
        public static extern bool RedrawWindow(IntPtr hWnd, ref RECT lprcUpdate, IntPtr hrgnUpdate, uint flags);
    }
}
