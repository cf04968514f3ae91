/*
 * Serves RPA job operations to bots through the dispatch layer. Job creation, next-job fetching,
 * run logs, runstamps and completion go to the bot service's job management service, while
 * automation lookups come from a cached automation list. Creating a job and fetching the next one
 * first resolve automations from that cache. Asset downloads register the downloaded stream with
 * the stream management service so callers can read it by token. Methods wrapped in try/catch turn
 * any exception into a failed OperationResult carrying the full exception text; the plain
 * forwarders pass results and exceptions through as they are.
 */
using BotGateway.Host.Dispatch.Contracts;
using BotService.Client.Contracts;
using BotService.Client.Contracts.AttendedAutomation;
using BotService.Client.Contracts.Automation;
using BotService.Client.Contracts.Bot;
using BotService.Client.Contracts.RpaJob;
using BotService.Contracts;
using DRAROLIO.Communication.Exchange;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BotGateway.Host.Dispatch.Server
{
    public class RpaJobManagementService : BotGateway.Host.Dispatch.Contracts.IRpaJobManagementService
    {
        private readonly BotService.Contracts.IRpaJobManagementService _rpaJobManagementService;
        private readonly BotService.Contracts.IBotConfigurationService _botConfigurationService;
        private readonly BotService.Contracts.IAutomationConfigurationService _automationConfigurationService;
        private readonly BotService.Client.Contracts.IStreamManagementService _streamManagementService;

        public RpaJobManagementService(
            BotService.Contracts.IRpaJobManagementService rpaJobManagementService,
            BotService.Contracts.IBotConfigurationService botConfigurationService,
            BotService.Contracts.IAutomationConfigurationService automationConfigurationService,
            BotService.Client.Contracts.IStreamManagementService streamManagementService
        )
        {
            _rpaJobManagementService = rpaJobManagementService;
            _botConfigurationService = botConfigurationService;
            _automationConfigurationService = automationConfigurationService;
            _streamManagementService = streamManagementService;
        }

        /// <summary>
        /// Computed locally without calling any injected service.
        /// </summary>
        public int AddTwoNums(int a, int b)
        {
            return a + b;
        }

        public async Task<OperationResult> CreateRpaJob(Guid automationId, string payload)
        {
            try
            {
                // If no cached automation has this id, Find returns null and the property access
                // below throws; the catch turns that into a failed result.
                var automation = (await GetCachedAutomations()).Find(x => x.AutomationId == automationId);
                // Only the automation id, the automation's priority, the payload and its jobstamp
                // template are supplied; every other argument is null.
                return await _rpaJobManagementService.CreateRpaJob(
                    null,
                    automationId,
                    automation.Priority,
                    payload,
                    null,
                    null,
                    null,
                    automation.JobstampTemplate
                );
            }
            catch (Exception ex)
            {
                var errors = new MessageList();
                errors.Add("Error Creating RPA Job", "An error occurred when trying to Create RPA Job");
                // Includes the full exception text, stack trace included, in the returned
                // messages.
                errors.Add("Exception", ex.ToString());
                return OperationResult.Failed(errors);
            }
        }

        public async Task<OperationResult> CreateRpaJobRunLog(Guid runId, string message, RpaJobRunLogLevel level, int botLocalTimeStamp)
        {
            // Plain forwarder with no try/catch, so exceptions from the job service reach the
            // caller unchanged.
            return await _rpaJobManagementService.CreateRpaJobRunLog(runId, message, level, botLocalTimeStamp);
        }

        public async Task<OperationResult> UpdateRunstamp(Guid runId, string runstamp)
        {
            return await _rpaJobManagementService.UpdateRunstamp(runId, runstamp);
        }

        public async Task<OperationResult<GetNextRpaJobResponse>> GetNextRpaJob(Guid botId)
        {
            try
            {
                // Keeps automations whose BotIds contain this bot. For example, with automation A
                // on bots 1 and 2 and automation B on bot 3, bot 1 gets [A].
                var automations = (await GetCachedAutomations()).FindAll(x => x.BotIds.Contains(botId));
                // No assigned automations is treated as an error, so the job service is never
                // asked with an empty id list.
                if(automations.Count == 0)
                {
                    throw new Exception("No Automations Configured for botId: " + botId);
                }
                var automationIds = automations.Select(x => x.AutomationId).ToList();
                // The job service picks the next job only among the given automation ids for this
                // bot.
                return await _rpaJobManagementService.GetNextRpaJob(botId, automationIds);
            }
            catch (Exception ex)
            {
                var errors = new MessageList();
                errors.Add("Error getting next RPA Job", "An error occurred when trying to get Next RPA Job");
                errors.Add("Exception", ex.ToString());
                return OperationResult.Failed<GetNextRpaJobResponse>(errors);
            }
        }

        public async Task<OperationResult<List<AutomationDTO>>> GetAssignedAutomationsForBot(Guid botId)
        {
            try
            {
                // Unlike GetNextRpaJob, an empty match here is a success with an empty list.
                var automations = (await GetCachedAutomations()).FindAll(x => x.BotIds.Contains(botId));
                return new OperationResult<List<AutomationDTO>>
                {
                    Value = automations,
                    Success = true
                };
            }
            catch (Exception ex)
            {
                var errors = new MessageList();
                errors.Add("Error getting Assigned Automations for Bot", "An error occurred when getting Assigned Automations for Bot " + botId);
                errors.Add("Exception", ex.ToString());
                return OperationResult.Failed<List<AutomationDTO>>(errors);
            }
        }

        public async Task<OperationResult<DownloadAssetResponseDTO>> DownloadAsset(Guid automationId, Guid assetId)
        {
            try
            {
                // The asset type is always EXE, whichever asset id is requested.
                var req = new DownloadAssetRequestDTO
                {
                    AssetId = assetId,
                    AutomationId = automationId,
                    AssetType = AssetType.EXE
                };
                var assetStream = await _automationConfigurationService.DownloadAsset(req);
                // Registers the downloaded stream with empty metadata and a generic binary MIME
                // type. The returned token is how the client later reads the bytes, for example
                // through the stream service's chunk reads.
                var strToken = _streamManagementService.AddStream(assetStream.Value.Stream, new Dictionary<string,string>(), "application/octet-stream");

                return OperationResult.SucceededWithValue<DownloadAssetResponseDTO>(new DownloadAssetResponseDTO
                {
                    StreamToken = strToken
                });
            }
            catch (Exception ex)
            {
                var errors = new MessageList();
                errors.Add("Error getting Asset", "An error occurred when getting Asset " + assetId);
                errors.Add("Exception", ex.ToString());
                return OperationResult.Failed<DownloadAssetResponseDTO>(errors);
            }
        }

        public async Task<OperationResult> FinishRpaJob(int jobId, RpaJobStatus status)
        {
            // Forwards completion by job id with no try/catch, so exceptions propagate.
            return await _rpaJobManagementService.FinishRpaJob(jobId, status);
        }

        /// <summary>
        /// Unwraps the cached automation result and throws when it reports failure, so callers'
        /// catch blocks produce a failed OperationResult instead of working on a missing list.
        /// </summary>
        private async Task<List<AutomationDTO>> GetCachedAutomations()
        {
            var res = await _automationConfigurationService.GetCachedAutomations();
            if(!res.Success)
            {
                throw new Exception("Could not get Automations Cache");
            }
            return res.Value;
        }

        private async Task<List<BotDTO>> GetCachedBots()
        {
            var res = await _botConfigurationService.GetCachedBots();
            if (!res.Success)
            {
                throw new Exception("Could not get Bots Cache");
            }
            return res.Value;
        }
    }
}
