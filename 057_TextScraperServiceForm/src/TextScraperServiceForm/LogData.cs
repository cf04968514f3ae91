using System;
using RenneVo.Common;
using System.Drawing;

namespace TextScraperServiceForm
{
    /// <summary>
    /// The instance. In essence the data of the current scrape.
    /// </summary>
    public class LogData
    {
        /// <summary>
        /// Gets or sets the No (The number of scrape).
        /// </summary>
        /// <value>
        /// The no.
        /// </value>
        public int No { get; set; }
        /// <summary>
        /// Gets or sets the type of the Message.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public RenneVo.Common.Logger.MessageType Type { get; set; }
        /// <summary>
        /// Gets or sets the location of Form.
        /// </summary>
        /// <value>
        /// The location.
        /// </value>
        public Rectangle Location { get; set; }
        /// <summary>
        /// Gets or sets the Message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public String Message { get; set; }
    }
}
