// Stand-in for the GDI text-output hook engine of the text scraper (it caught the text that other
// programs draw while their windows repaint). Hooking text drawing in other processes is the
// Windows desktop, a host these machines lack: installing the hook always fails and the service
// reports "failed in installing hook", the answer its clients already handle.
using System;
using System.Collections.Generic;
using System.Drawing;
using RenneVo.Common;

namespace RenneVo.DMS.Service.Plugins.TextScraper
{
    public class TextOutHook : IDisposable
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
}
