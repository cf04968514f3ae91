namespace RenneVo.Commander
{
    /// <summary>
    /// Switch for the accessibility tree of Chromium-based browsers, which the scanner reads. Nothing in the suite
    /// drives a Chromium browser, so there is nothing to switch on or off.
    /// </summary>
    public static class ChromiumBrowserAccessibility
    {
        public static void Init()
        {
        }

        public static void Stop()
        {
        }
    }
}
