using RenneVo.Common.ViewModel;
using RenneVo.Common;
using RenneVo.DMS.Image;

namespace TextScraperServiceForm
{
    /// <summary>
    /// Signature for handlers that receive the ControlScrapeVM raising the event.
    /// </summary>
    public delegate void ControlScrapeDelegate(ControlScrapeVM controlScrape);
}
