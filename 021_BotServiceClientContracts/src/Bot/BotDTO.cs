/*
 * Flat data holder for one bot: its Guid, display and machine names, client version, maintenance
 * flag, optional last connection time, two status enums, a VNC password and an optional current
 * run Guid.
 */
using System;

namespace BotService.Client.Contracts.Bot
{
    public class BotDTO
    {
        public Guid BotId { get; set; }
        public string DisplayName { get; set; }
        public string MachineName { get; set; }
        public string ClientVersion { get; set; }
        public bool MaintenanceMode { get; set; }
        public DateTime? LastConnected { get; set; }
        public BotStatus Status { get; set; }
        public BotProcessingStatus ProcessingStatus { get; set; }
        public string VncPassword { get; set; }
        public Guid? CurrentRunId { get; set; }
    }
}
