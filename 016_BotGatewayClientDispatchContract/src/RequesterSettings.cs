/*
 * Requester defaults: a 12-second response wait, stored as 12000 ms, and a
 * LogIfRequestTakesLongerThanS of 30.
 */
using DRAROLIO.Communication.Contracts.Exchange;
using System;

namespace BotGateway.Client.Dispatch.Contracts
{
    public class RequesterSettings : IRequesterSettings
    {
        public int WaitForResponseTimeoutMS { get; set; } = (int)TimeSpan.FromSeconds(12).TotalMilliseconds;
        public long LogIfRequestTakesLongerThanS { get; set; } = 30;
    }
}
