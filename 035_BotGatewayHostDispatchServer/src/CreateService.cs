/*
 * Adapts the dispatch-layer create contract to the bot service's create service by delegating its
 * single operation to the injected instance instead of computing it here.
 */
using BotGateway.Host.Dispatch.Contracts;

namespace BotGateway.Host.Dispatch.Server
{
    public class CreateService : ICreateService
    {
        private readonly BotService.Contracts.ICreateService _createService;

        public CreateService(BotService.Contracts.ICreateService createService)
        {
            _createService = createService;
        }

        public int AddTwoNums(int a, int b)
        {
            return _createService.AddTwoNums(a, b);
        }
    }
}
