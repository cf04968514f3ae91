/*
 * Summary row for one bot with settable id, names, status text, maintenance flag and item total,
 * plus a read-only On/Off text derived from the flag.
 */
using System;

namespace BotService.Client.Contracts.Bot
{
    public class BotMonitorDTO
    {
        public Guid BotId { get; set; }
        public string BotName { get; set; }
        public string MachineName { get; set; }
        public string Status { get; set; }
        public bool MaintenanceMode { get; set; }
        /// <summary>
        /// Computed on each read and never stored, e.g. MaintenanceMode true gives "On" and false
        /// gives "Off".
        /// </summary>
        public string MaintenanceModeString
        {
            get
            {
                return MaintenanceMode == true ? "On" : "Off";
            }
        }
        public int TotalItems { get; set; }
    }
}
