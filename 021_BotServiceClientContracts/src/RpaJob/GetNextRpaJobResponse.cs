/*
 * Data holder for one job run: run Guid, job and run numbers, payload string, batch name,
 * automation Guid and optional batch Guid.
 */
using System;

namespace BotService.Client.Contracts.RpaJob
{
    public class GetNextRpaJobResponse
    {
        public Guid RunId { get; set; }
        public int JobId { get; set; }
        public int RunNumber { get; set; }
        public string Payload { get; set; }
        public string BatchName { get; set; }
        public Guid AutomationId { get; set; }
        public Guid? BatchId { get; set; }
    }
}
