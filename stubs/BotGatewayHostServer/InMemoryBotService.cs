// Stand-in for the cloud's bot service back ends (bot, automation and RPA job configuration), kept in
// memory: only the members the host dispatch server calls do work, the rest throw NotImplementedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BotService.Client.Contracts;
using BotService.Client.Contracts.AttendedAutomation;
using BotService.Client.Contracts.Automation;
using BotService.Client.Contracts.Bot;
using BotService.Client.Contracts.Monitor;
using BotService.Client.Contracts.RpaJob;
using BotService.Contracts;

namespace BotGatewayHostServer
{
    public class InMemoryBotService : IBotConfigurationService, IRpaJobManagementService, IAutomationConfigurationService, ICreateService
    {
        public class Job
        {
            public int JobId;
            public Guid AutomationId;
            public int Priority;
            public string Payload;
            public RpaJobStatus Status = RpaJobStatus.Queued;
            public Guid? RunId;
            /// <summary>How often the job was started; each run gets the next number.</summary>
            public int Runs;
            public string Runstamp;
            public List<string> Logs = new List<string>();
        }

        public List<BotDTO> Bots { get; } = new List<BotDTO>();
        public List<AutomationDTO> Automations { get; } = new List<AutomationDTO>();
        public List<Job> Jobs { get; } = new List<Job>();
        /// <summary>Asset contents by asset id.</summary>
        public Dictionary<Guid, byte[]> Assets { get; } = new Dictionary<Guid, byte[]>();
        /// <summary>Container address with its access token, as the recorder's uploader takes it; no blob service runs here.</summary>
        public string UploadConnectionString { get; set; } = "http://127.0.0.1:10000/devstoreaccount1/recordings?sv=2018-03-28&sr=c&sp=rw&sig=stand-in";
        public string BotTableSasUrl { get; set; } = "http://127.0.0.1:10002/devstoreaccount1/bots";

        public int AddTwoNums(int a, int b) { return a + b; }

        public Task<OperationResult<List<BotDTO>>> GetBots() { lock (this) return Task.FromResult(OperationResult.SucceededWithValue(Bots.ToList())); }

        public Task<OperationResult<List<BotDTO>>> GetCachedBots() { return GetBots(); }

        public Task<OperationResult> UpdateBot(UpdateBotRequestDTO data)
        {
            lock (this)
            {
                var bot = Bots.Find(b => b.BotId == data.BotId);
                if (bot == null) return Task.FromResult(Failed("Unknown bot " + data.BotId));
                bot.DisplayName = data.DisplayName ?? bot.DisplayName;
                bot.MachineName = data.MachineName ?? bot.MachineName;
                bot.ClientVersion = data.ClientVersion ?? bot.ClientVersion;
                bot.LastConnected = data.LastConnected ?? bot.LastConnected;
                bot.MaintenanceMode = data.MaintenanceMode ?? bot.MaintenanceMode;
                bot.VncPassword = data.VncPassword ?? bot.VncPassword;
                return Task.FromResult(OperationResult.Succeeded());
            }
        }

        public Task<OperationResult<BotRelayListenerConnectionDTO>> GetBotRelayListenerConnectionDTO(Guid botId)
        {
            lock (this)
            {
                if (!Bots.Any(b => b.BotId == botId)) return Task.FromResult(OperationResult.Failed<BotRelayListenerConnectionDTO>(Messages("Unknown bot " + botId)));
                return Task.FromResult(OperationResult.SucceededWithValue(new BotRelayListenerConnectionDTO { Namespace = "loopback", RelayName = botId.ToString(), ListenerKey = botId.ToString("N") }));
            }
        }

        public Task<OperationResult<BotGatewayUploadConnStringDTO>> GetBotGatewayStorageAccountUploadConnectionString()
        {
            return Task.FromResult(OperationResult.SucceededWithValue(new BotGatewayUploadConnStringDTO { UploadOnlyConnectionString = UploadConnectionString }));
        }

        public Task<OperationResult<BotTableSasUrlDTO>> GetBotTableSasUrl()
        {
            return Task.FromResult(OperationResult.SucceededWithValue(new BotTableSasUrlDTO { BotTableSasUrl = BotTableSasUrl }));
        }

        public Task<OperationResult<List<AutomationDTO>>> GetCachedAutomations() { lock (this) return Task.FromResult(OperationResult.SucceededWithValue(Automations.ToList())); }

        public Task<OperationResult<DownloadAssetStreamResponseDTO>> DownloadAsset(DownloadAssetRequestDTO request)
        {
            lock (this)
            {
                if (!Assets.TryGetValue(request.AssetId, out var bytes)) return Task.FromResult(OperationResult.Failed<DownloadAssetStreamResponseDTO>(Messages("Unknown asset " + request.AssetId)));
                return Task.FromResult(OperationResult.SucceededWithValue(new DownloadAssetStreamResponseDTO { Stream = new MemoryStream(bytes) }));
            }
        }

        public Task<OperationResult> CreateRpaJob(Guid? workQueueItemId, Guid automationId, int priority, string payload, string batchName, int? documentNumber, string processName, List<FolderTokenDTO> jobstampTemplate)
        {
            lock (this)
            {
                Jobs.Add(new Job { JobId = Jobs.Count + 1, AutomationId = automationId, Priority = priority, Payload = payload });
                return Task.FromResult(OperationResult.Succeeded());
            }
        }

        /// <summary>Starts the queued job of the highest priority among the given automations.</summary>
        public Task<OperationResult<GetNextRpaJobResponse>> GetNextRpaJob(Guid botId, List<Guid> automationIds)
        {
            lock (this)
            {
                var job = Jobs.Where(j => j.Status == RpaJobStatus.Queued && automationIds.Contains(j.AutomationId)).OrderByDescending(j => j.Priority).FirstOrDefault();
                if (job == null) return Task.FromResult(OperationResult.Failed<GetNextRpaJobResponse>(Messages("No job queued")));
                job.Status = RpaJobStatus.Running;
                job.RunId = Guid.NewGuid();
                return Task.FromResult(OperationResult.SucceededWithValue(new GetNextRpaJobResponse { JobId = job.JobId, RunId = job.RunId.Value, RunNumber = ++job.Runs, Payload = job.Payload, AutomationId = job.AutomationId }));
            }
        }

        public Task<OperationResult> CreateRpaJobRunLog(Guid runId, string message, RpaJobRunLogLevel level, int botLocalTimeStamp)
        {
            lock (this)
            {
                var job = Jobs.Find(j => j.RunId == runId);
                if (job == null) return Task.FromResult(Failed("Unknown run " + runId));
                job.Logs.Add($"{level}: {message}");
                return Task.FromResult(OperationResult.Succeeded());
            }
        }

        public Task<OperationResult> UpdateRunstamp(Guid runId, string runstamp)
        {
            lock (this)
            {
                var job = Jobs.Find(j => j.RunId == runId);
                if (job == null) return Task.FromResult(Failed("Unknown run " + runId));
                job.Runstamp = runstamp;
                return Task.FromResult(OperationResult.Succeeded());
            }
        }

        public Task<OperationResult> FinishRpaJob(int jobId, RpaJobStatus status)
        {
            lock (this)
            {
                var job = Jobs.Find(j => j.JobId == jobId);
                if (job == null) return Task.FromResult(Failed("Unknown job " + jobId));
                job.Status = status;
                return Task.FromResult(OperationResult.Succeeded());
            }
        }

        private static MessageList Messages(string message)
        {
            var ml = new MessageList();
            ml.Add("Error", message);
            return ml;
        }

        private static OperationResult Failed(string message) { return OperationResult.Failed(Messages(message)); }

        public Task<OperationResult<AddBotResponseDTO>> AddBot(AddBotRequestDTO data) { throw new NotImplementedException(); }
        public Task<OperationResult> RemoveBot(Guid botId) { throw new NotImplementedException(); }
        public Task<OperationResult<BotRelaySenderConnectionDTO>> GetBotRelaySenderConnectionDTO(Guid botId) { throw new NotImplementedException(); }
        public Task<OperationResult> RemoveOldRpaJobs(int daysToRetain) { throw new NotImplementedException(); }
        public Task<OperationResult> RerunRpaJob(int jobId, string payload, List<FolderTokenDTO> jobstampTemplate) { throw new NotImplementedException(); }
        public Task<OperationResult> CancelRpaJob(int jobId) { throw new NotImplementedException(); }
        public Task<OperationResult> HoldRpaJob(int jobId) { throw new NotImplementedException(); }
        public Task<OperationResult> ReleaseRpaJob(int jobId) { throw new NotImplementedException(); }
        public Task<OperationResult<RpaJobMonitorDTO>> GetRpaJob(int jobId, List<BotDTO> botsCache, List<AutomationDTO> automationsCache) { throw new NotImplementedException(); }
        public Task<OperationResult<List<RpaJobMonitorDTO>>> GetRpaJobs(string jobNumber, RpaJobStatus? status, string criticalLogMessage, string automationName, string botName, string processName, DateTime? lastUpdatetime, string runstamp, int pageSize, int pageNumber, RpaMonitorOrderBy orderBy, RpaMonitorOrderDirection direction, List<BotDTO> botsCache, List<AutomationDTO> automationsCache, Guid? workQueueItemId) { throw new NotImplementedException(); }
        public Task<OperationResult<RpaJobRunDTO>> GetRpaJobRun(Guid runId, List<BotDTO> botsCache) { throw new NotImplementedException(); }
        public Task<OperationResult<List<RpaJobRunDTO>>> GetRpaJobRuns(int jobId, List<BotDTO> botsCache) { throw new NotImplementedException(); }
        public Task<OperationResult<List<RpaJobRunLogDTO>>> GetRpaJobRunLogs(Guid runId) { throw new NotImplementedException(); }
        public Task<OperationResult<RpaJobRunVideoSasUrlDTO>> GetRpaJobRunVideoSasUrl(Guid runId) { throw new NotImplementedException(); }
        public Task<OperationResult<List<AutomationDTO>>> GetAutomations() { throw new NotImplementedException(); }
        public Task<OperationResult<List<AttendedAutomationDTO>>> GetAttendedAutomations() { throw new NotImplementedException(); }
        public Task<OperationResult<AutomationDTO>> AddAutomation(AddAutomationRequestDTO data) { throw new NotImplementedException(); }
        public Task<OperationResult<AttendedAutomationDTO>> AddAttendedAutomation(AddAttendedAutomationRequestDTO data) { throw new NotImplementedException(); }
        public Task<OperationResult> RemoveAutomation(Guid automationId) { throw new NotImplementedException(); }
        public Task<OperationResult> RemoveAttendedAutomation(Guid automationId) { throw new NotImplementedException(); }
        public Task<OperationResult> UpdateAutomation(UpdateAutomationRequestDTO data) { throw new NotImplementedException(); }
        public Task<OperationResult> UpdateAttendedAutomation(UpdateAttendedAutomationRequestDTO data) { throw new NotImplementedException(); }
        public Task<OperationResult> UploadSpecDocument(UploadSpecStreamRequestDTO request) { throw new NotImplementedException(); }
        public Task<OperationResult<DownloadSpecStreamDTO>> DownloadSpecDocument(DownloadSpecDocumentRequestDTO request) { throw new NotImplementedException(); }
        public Task<OperationResult> RemoveSpecDocument(RemoveSpecDocumentRequestDTO request) { throw new NotImplementedException(); }
        public Task<OperationResult<UploadAssetResponseDTO>> UploadAsset(UploadAssetStreamRequestDTO request) { throw new NotImplementedException(); }
    }
}
