using System;

namespace DRAROLIO.Communication.Contracts.Exchange
{
    /// <summary>
    /// Per call settings of a consumer service: the client to send to (null for any), and the
    /// timeout and slow-call logging that override the requester's defaults.
    /// </summary>
    public interface IConsumerServiceInstanceSettings
    {
        Guid? ClientId { get; set; }
        TimeSpan? TimeoutRequestAfter { get; set; }
        TimeSpan? LogIfRequestTakesLongerThan { get; set; }
    }
}
