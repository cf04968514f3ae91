/*
 * Describes one run of a job: ids, optional bot, run number, optional start and end times,
 * payload, status enum, critical log message and a run stamp string.
 */
using System;

namespace BotService.Client.Contracts.RpaJob
{
    public class RpaJobRunDTO
    {
        public Guid RunId { get; set; }
        public int JobId { get; set; }
        public Guid? BotID { get; set; }
        public string BotName { get; set; }
        public int RunNumber { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public string Payload { get; set; }
        public RpaJobStatus Status { get; set; }
        public string CriticalLogMessage { get; set; }
        public string Runstamp { get; set; }
    }
}
