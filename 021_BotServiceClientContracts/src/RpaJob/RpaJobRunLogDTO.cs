/*
 * One log entry for a run: numeric id, run Guid, message, level enum, a DateTime stamp and an
 * integer bot-local stamp.
 */
using System;

namespace BotService.Client.Contracts.RpaJob
{
    public class RpaJobRunLogDTO
    {
        public int LogId { get; set; }
        public Guid RunId { get; set; }
        public string Message { get; set; }
        public RpaJobRunLogLevel Level { get; set; }
        public DateTime TimeStamp { get; set; }
        public int BotLocalTimeStamp { get; set; }
    }
}
