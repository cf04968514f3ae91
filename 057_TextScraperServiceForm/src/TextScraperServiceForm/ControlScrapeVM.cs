/*
 * Declares a callback type that takes a single ControlScrapeVM argument.
 */
using RenneVo.Common.ViewModel;
using RenneVo.Common;

namespace TextScraperServiceForm
{
    public delegate void ControlScrapeDelegate(ControlScrapeVM controlScrape);
}
