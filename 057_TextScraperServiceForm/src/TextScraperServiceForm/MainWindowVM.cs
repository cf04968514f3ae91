/*
 * Holds the two observable lists the window binds to: blocks from the last scrape and log lines.
 */
using RenneVo.Common.Logger;
using System;
using System.Collections.ObjectModel;
using TextScraperForm;

namespace TextScraperServiceForm
{
    public partial class MainWindowVM
    {
        public ObservableCollection<BlockData> BlockCollection { get; set; }

        public ObservableCollection<LogData> LogCollection { get; set; }
    }
}
