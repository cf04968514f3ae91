using System.Xml.Serialization;
using RenneVo.Common.Logger;
using RenneVo.DMS.Utilities;

namespace RenneVo.Common.TextScraper
{
    #region RedrawWindowType

    /// <summary>
    /// Redraw choice before capture; TryAll walks the other types and stops at the first capture
    /// that succeeds.
    /// </summary>
    public enum RedrawWindowType
    {
        /// <summary>
        /// capture top(actually is focused) window only
        /// </summary>
        TopWindow,
        /// <summary>
        /// capture smallest window contained scrape zone
        /// </summary>
        SmallestWindow,
        /// <summary>
        /// only capture scrape zone
        /// </summary>
        ScrapeZone,
        /// <summary>
        /// try all possible redraw window types, cancel when capture success
        /// </summary>
        TryAll,
        /// <summary>
        /// capture the scrape zone right away (the default of a text scrape info)
        /// </summary>
        IMMEDIATE = ScrapeZone,
    }

    #endregion
}
