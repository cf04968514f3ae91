/*
 * Monitoring row for a job and its latest run, with status text, optional bot, automation, batch
 * and document details, last update time, item total and a derived display number.
 */
using System;

namespace BotService.Client.Contracts.RpaJob
{
    public class RpaJobMonitorDTO
    {
        public int JobId { get; set; }
        public int MaxRunNumber { get; set; }

        public Guid MaxRunId { get; set; }

        /// <summary>
        /// Joins the job id and latest run number with a dot, e.g. JobId 12 and MaxRunNumber 3 give
        /// "12.3"; recomputed on each read.
        /// </summary>
        public string JobNumber
        {
            get
            {
                return JobId.ToString() + "." + this.MaxRunNumber.ToString();
            }
        }

        public string Status { get; set; }
        public string CriticalLogMessage { get; set; }

        public Guid? BotId { get; set; }
        public string BotName { get; set; }
        public Guid? AutomationId { get; set; }
        public string AutomationName { get; set; }
        public Guid? BatchId { get; set; }
        public string BatchName { get; set; }
        public int? DocumentNumber { get; set; }
        public string ProcessName { get; set; }
        public DateTime? LastUpdateTime { get; set; }
        public string Runstamp { get; set; }
        public int TotalItems { get; set; }
    }
}
