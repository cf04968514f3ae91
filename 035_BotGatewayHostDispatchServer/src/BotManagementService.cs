/*
 * Gives the dispatch layer bot-level operations by forwarding calls to an injected bot
 * configuration service and returning its results unchanged. The maintenance-mode lookup is the
 * exception: it loads the full bot list, searches it by id and builds its own result. No state is
 * shared beyond the injected service.
 */
using BotGateway.Host.Dispatch.Contracts;
using BotService.Client.Contracts.Bot;
using BotService.Contracts;
using BotService.Contracts.Service;
using System;
using System.Threading.Tasks;

namespace BotGateway.Host.Dispatch.Server
{
    public class BotManagementService : IBotManagementService
    {
        private readonly BotService.Contracts.IBotConfigurationService _botConfigurationService;

        public BotManagementService(BotService.Contracts.IBotConfigurationService botConfigurationService)
        {
            _botConfigurationService = botConfigurationService;
        }

        /// <summary>
        /// Computed locally; the configuration service is not involved.
        /// </summary>
        public int AddTwoNums(int a, int b)
        {
            return a + b;
        }

        public async Task<OperationResult<bool>> GetMaintenanceMode(Guid botId)
        { 
            // Searches the whole bot list linearly, and Find returns null when no bot has this id.
            var bot = (await _botConfigurationService.GetBots()).Value.Find(x => x.BotId == botId);
            // An unknown bot gives Success false with Value false, so callers must check Success
            // to tell "not in maintenance" from "no such bot". A found bot with MaintenanceMode
            // true gives Value true and Success true.
            return new OperationResult<bool>
            {
                Value = bot?.MaintenanceMode ?? false,
                Success = bot != null
            };
        }

        public async Task<OperationResult> UpdateGatewayInfo(UpdateBotRequestDTO request)
        {
            return await _botConfigurationService.UpdateBot(request);
        }

        public async Task<OperationResult<BotRelayListenerConnectionDTO>> GetBotRelayListenerConnectionDTO(Guid botId)
        {
            return await _botConfigurationService.GetBotRelayListenerConnectionDTO(botId);
        }

        public async Task<OperationResult<BotGatewayUploadConnStringDTO>> GetBotGatewayStorageAccountUploadConnectionString()
        {
            return await _botConfigurationService.GetBotGatewayStorageAccountUploadConnectionString();
        }

        public async Task<OperationResult<BotTableSasUrlDTO>> GetBotTableSasUrl()
        {
            return await _botConfigurationService.GetBotTableSasUrl();
        }
    }
}
