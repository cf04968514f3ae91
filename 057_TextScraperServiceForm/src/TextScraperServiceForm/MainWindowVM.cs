using RenneVo.Common.Logger;
using System;
using System.Collections.ObjectModel;
using TextScraperForm;

namespace TextScraperServiceForm
{
    public class LogData
    {
        public string Message { get; set; }

        public MessageType Type { get; set; }
    }

    public class MainWindowVM
    {
        public ObservableCollection<BlockData> BlockCollection { get; set; }

        public ObservableCollection<LogData> LogCollection { get; set; }

        /// <summary>
        /// Null or empty means accessibility scrapes with no control-type filter.
        /// </summary>
        public string[] ControlTypes { get; set; }

        /// <summary>
        /// Both collections are created here because the window binds to them as soon as it sets
        /// the DataContext.
        /// </summary>
        public MainWindowVM()
        {
            BlockCollection = new ObservableCollection<BlockData>();
            LogCollection = new ObservableCollection<LogData>();
        }
    }
}
