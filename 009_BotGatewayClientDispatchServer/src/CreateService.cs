/*
 * Returns the sum of two integers and flips IsMaintenanceModeOn on each call, so two calls restore
 * the flag's original value.
 */
using BotGateway.Client.Dispatch.Contracts;

namespace BotGateway.Client.Dispatch.Server
{
    public class CreateService : ICreateService
    {
        public bool IsMaintenanceModeOn { get; set; }

        public int AddTwoNums(int a, int b)
        {
            IsMaintenanceModeOn = !IsMaintenanceModeOn;
            return a + b;
        }

    }


}
