/*
 * Declares the contract for managing bot definitions and for handing out per-bot relay sender and
 * listener connection details, a gateway storage upload connection string and a table SAS URL.
 * Relay lookups are keyed by the bot's Guid, while the storage and table calls take no arguments;
 * all asynchronous members wrap their outcome in OperationResult.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BotService.Client.Contracts;
using BotService.Client.Contracts.Bot;

namespace BotService.Contracts
{
    public interface IBotConfigurationService
    {
        int AddTwoNums(int a, int b);
        Task<OperationResult<List<BotDTO>>> GetBots();
        Task<OperationResult<List<BotDTO>>> GetCachedBots();
        Task<OperationResult<AddBotResponseDTO>> AddBot(AddBotRequestDTO data);
        Task<OperationResult> RemoveBot(Guid botId);
        Task<OperationResult> UpdateBot(UpdateBotRequestDTO data);
        Task<OperationResult<BotRelaySenderConnectionDTO>> GetBotRelaySenderConnectionDTO(Guid botId);
        Task<OperationResult<BotRelayListenerConnectionDTO>> GetBotRelayListenerConnectionDTO(Guid botId);
        Task<OperationResult<BotGatewayUploadConnStringDTO>> GetBotGatewayStorageAccountUploadConnectionString();

        Task<OperationResult<BotTableSasUrlDTO>> GetBotTableSasUrl();


    }
}
