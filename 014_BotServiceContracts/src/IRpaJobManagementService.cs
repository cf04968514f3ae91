/*
 * Declares the system-wide contract for the lifecycle of RPA jobs: creating, rerunning,
 * cancelling, holding, releasing and finishing them, handing the next job to a bot, recording run
 * logs and runstamps, pruning old jobs, and querying jobs, runs, logs and run video SAS URLs. Jobs
 * are addressed by an int id, while single runs use a Guid, so the log, runstamp and video calls
 * need the run's Guid rather than the job id.
 */
using BotService.Client.Contracts;
using BotService.Client.Contracts.Automation;
using BotService.Client.Contracts.Bot;
using BotService.Client.Contracts.Monitor;
using BotService.Client.Contracts.RpaJob;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BotService.Contracts
{
    /// <summary>
    /// System wide job management
    /// </summary>
    public interface IRpaJobManagementService
    {
        int AddTwoNums(int a, int b);
        /// <summary>
        /// The work queue item and document number are nullable, so a job can be created without
        /// them; jobstampTemplate is the same FolderTokenDTO list that
        /// RunstampUtilities.BuildRunstamp combines with a payload.
        /// </summary>
        Task<OperationResult> CreateRpaJob(Guid? workQueueItemId, Guid automationId, int priority, string payload, string batchName, int? documentNumber, string processName, List<FolderTokenDTO> jobstampTemplate);
        
        Task<OperationResult> RemoveOldRpaJobs(int daysToRetain);

        Task<OperationResult> CreateRpaJobRunLog(Guid runId, string message, BotService.Client.Contracts.RpaJob.RpaJobRunLogLevel level, int botLocalTimeStamp);

        Task<OperationResult> UpdateRunstamp(Guid runId, string runstamp);

        Task<OperationResult> RerunRpaJob(int jobId, string payload, List<FolderTokenDTO> jobstampTemplate);

        Task<OperationResult> CancelRpaJob(int jobId);

        Task<OperationResult> FinishRpaJob(int jobId, RpaJobStatus status);

        Task<OperationResult> HoldRpaJob(int jobId);

        Task<OperationResult> ReleaseRpaJob(int jobId);

        Task<OperationResult<RpaJobMonitorDTO>> GetRpaJob(int jobId, List<BotDTO> botsCache, List<AutomationDTO> automationsCache);
        
        /// <summary>
        /// Nullable filters may be left unset, paging is set by pageSize and pageNumber, and the
        /// bot and automation lists come from the caller.
        /// </summary>
        Task<OperationResult<List<RpaJobMonitorDTO>>> GetRpaJobs(string jobNumber, RpaJobStatus? status, string criticalLogMessage, string automationName, string botName, string processName, DateTime? lastUpdatetime, string runstamp, int pageSize, int pageNumber, RpaMonitorOrderBy orderBy, RpaMonitorOrderDirection direction, List<BotDTO> botsCache, List<AutomationDTO> automationsCache, Guid? workQueueItemId);
        
        Task<OperationResult<RpaJobRunDTO>> GetRpaJobRun(Guid runId, List<BotDTO> botsCache);
        
        Task<OperationResult<List<RpaJobRunDTO>>> GetRpaJobRuns(int jobId, List<BotDTO> botsCache);
        
        Task<OperationResult<GetNextRpaJobResponse>> GetNextRpaJob(Guid botId, List<Guid> automationIds);
        
        Task<OperationResult<List<RpaJobRunLogDTO>>> GetRpaJobRunLogs(Guid runId);
        
        Task<OperationResult<RpaJobRunVideoSasUrlDTO>> GetRpaJobRunVideoSasUrl(Guid runId);
    }
}
