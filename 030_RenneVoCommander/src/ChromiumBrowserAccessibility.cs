using System;
using System.Runtime.InteropServices;

namespace RenneVo.Commander
{
    /// <summary>
    /// Switch for the accessibility tree of Chromium-based browsers, which the scanner reads. The browsers build that
    /// tree while the desktop reports a screen reader, so the Commander sets the desktop's screen-reader flag while it
    /// runs and clears it when it closes; a flag that was already set is left alone.
    /// </summary>
    public static class ChromiumBrowserAccessibility
    {
        private const uint SPI_GETSCREENREADER = 0x0046;
        private const uint SPI_SETSCREENREADER = 0x0047;
        private const uint SPIF_SENDCHANGE = 0x0002;

        [DllImport("user32.dll", EntryPoint = "SystemParametersInfoW")]
        private static extern bool SystemParametersInfo(uint action, uint param, ref bool value, uint winIni);

        [DllImport("user32.dll", EntryPoint = "SystemParametersInfoW")]
        private static extern bool SystemParametersInfo(uint action, uint param, IntPtr value, uint winIni);

        private static bool _switchedOn;

        public static void Init()
        {
            bool on = false;
            if (SystemParametersInfo(SPI_GETSCREENREADER, 0, ref on, 0) && !on)
                _switchedOn = SystemParametersInfo(SPI_SETSCREENREADER, 1, IntPtr.Zero, SPIF_SENDCHANGE);
        }

        public static void Stop()
        {
            if (!_switchedOn)
                return;
            _switchedOn = false;
            SystemParametersInfo(SPI_SETSCREENREADER, 0, IntPtr.Zero, SPIF_SENDCHANGE);
        }
    }
}
