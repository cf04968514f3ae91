/*
 * Declares a contract with one synchronous member taking two ints and returning an int.
 */
using BotService.Client.Contracts;
using BotService.Client.Contracts.Bot;

namespace BotService.Contracts
{
    public interface ICreateService
    {
        int AddTwoNums(int a, int b);
        
    }
}
