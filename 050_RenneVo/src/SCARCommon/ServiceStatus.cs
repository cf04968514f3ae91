using System;

namespace RenneVo.SCARCommon
{
    /// <summary>
    /// Carries cache counts and limits, a total recognition count and a memory figure, and renders
    /// them as six labeled lines for display.
    /// </summary>
    public class ServiceStatus
    {
        public int CachedImageCount { get; set; }
        public int CachedScreenInfoCount { get; set; }
        public int TotalRecognizeCount { get; set; }
        public int MaxCachedImage { get; set; }
        public int MaxCachedScreenInfo { get; set; }
        public long UsingMemory { get; set; }
        public override string ToString()
        {
            // UsingMemory is divided by 1024 using integer division, which drops the remainder, so
            // 1,500,000 prints as "1,464Kb". Group separators follow the current culture.
            return string.Format("Cached Image Count: {0}\r\n" +
                    "Cached Screen Count: {1}\r\n" +
                    "Total Recognize Count: {2}\r\n" +
                    "Memory Used: {3:#,###0}Kb\r\n" +
                    "Max Cached Image: {4}\r\n" +
                    "Max Cached Screen: {5}",
                   CachedImageCount, CachedScreenInfoCount, TotalRecognizeCount,
                   UsingMemory / 1024, MaxCachedImage, MaxCachedScreenInfo);
        }

    }
}
