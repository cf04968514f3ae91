/*
 * Per-instance settings whose defaults name no client, set no request timeout, and put the
 * slow-request logging threshold at 30 seconds.
 */
using DRAROLIO.Communication.Contracts.Exchange;
using System;

namespace DRAROLIO.Communication.Exchange
{
    public class ConsumerServiceInstanceSettings : IConsumerServiceInstanceSettings
    {
        public Guid? ClientId { get; set; } = null;
        public TimeSpan? TimeoutRequestAfter { get; set; } = null;
        public TimeSpan? LogIfRequestTakesLongerThan { get; set; } = TimeSpan.FromSeconds(30);
    }
}
